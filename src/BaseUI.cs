/*
 * Button handlers for in-game menus. Each plays a click sound, tells the ads singleton when it
 * exists, and restores normal play state before it reloads the current scene, loads the main menu
 * or just hides the panel. Start caches the sound controller by searching the scene, and each
 * handler skips the sound if none was found. Every handler resets Time.timeScale to 1 and clears
 * the AudioListener pause and volume that pause and game-over panels set.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaseUI : MonoBehaviour
{

    private SoundController soundController;
    private UIManager uiManager;

    // Start is called before the first frame update
    void Start()
    {
         soundController = FindObjectOfType<SoundController>();
         uiManager = FindObjectOfType<UIManager>();
    }

    public void Replay()
    {
        if(soundController!=null)
        {
            soundController.ButtonSoundPlay();
        }

        if(AdsManager.Instance)
        {
            AdsManager.Instance.OnReplayButton();
        }

        // Reloads the scene by its build index, so the level restarts from its initial state; the
        // audio and time resets after this line still run in the same call.
        Application.LoadLevel(Application.loadedLevel);
        AudioListener.pause = false;
        AudioListener.volume = 1;
        Time.timeScale = 1;
    }

    public void Home()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnHomeButton();
            AdsManager.Instance.SetEvent("HomeButton");
        }

        Time.timeScale = 1;
        // Next does the same as Home here: it increments this counter and loads the main menu
        // rather than another level.
        Constants.removeAdsCheck++;
        Application.LoadLevel("MainMenu");
        
        AudioListener.pause = false;
        AudioListener.volume = 1;
    }

    public void Next()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnNextButton();
            AdsManager.Instance.SetEvent("NextButton");
        }

        Time.timeScale = 1;
        Constants.removeAdsCheck++;
        Application.LoadLevel("MainMenu");
        
        AudioListener.pause = false;
        AudioListener.volume = 1;
    }

    public void Resume()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        Time.timeScale = 1;
        gameObject.SetActive(false);
        AudioListener.pause = false;
        AudioListener.volume = 1;
    }

}
