/*
 * Fills a pop-up's title, message and button text. Its back button plays the click sound, asks the
 * UI manager for the game-over pop-up, destroys this pop-up and restores the normal time scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopUp_ : MonoBehaviour {

    public Text title;
    public Text msg;
    public Text btnText;
    public GameObject backBtn;

    UIManager uiManager;
    VehicleSelection vehicleSelection;

    private SoundController soundController;

    void Start () {
        uiManager = FindObjectOfType<UIManager>();
        vehicleSelection = FindObjectOfType<VehicleSelection>();
        soundController = FindObjectOfType<SoundController>();
    }
    /// <summary>
    /// Only sets text and does not use the fields that Start fills in, so it can be called right
    /// after the pop-up is created.
    /// </summary>
    public void InitPopUp(string setTitle, string setMsg, string setBtnText)
    {
        this.title.text = setTitle;
        this.msg.text = setMsg;
        this.btnText.text = setBtnText;
    }

    public void BackButtonCLicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // Looks up the manager again instead of relying on the value cached in Start.
        uiManager = FindObjectOfType<UIManager>();
        if (uiManager != null)
        {
            uiManager.DelayPopUpShow("GameOver",0);
            print("game over ");
        }

        Destroy(gameObject);
        Time.timeScale = 1;

    }

}
