/*
 * Drives the options screen: the music and sound toggles and the choice between tilt and button
 * vehicle controls. Start syncs each image with the stored setting; each click flips the setting
 * through Constants, updates the image and plays the button sound. The sound controller is looked
 * up in Start, and every click handler calls it.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsUIController : MonoBehaviour
{
    public Sprite btnOn_Img;
    public Sprite btnOff_Img;
    public Image music_Img;
    public Image sound_Img;
    SoundController soundController;


    public Sprite checkboxOn;
    public Sprite checkboxOff;
    public Image tilt_Img;
    public Image button_Img;

    void Start ()
    {
        setBtns();

        soundController = FindObjectOfType<SoundController>();

        VehicleControlsUpdateUI();
    }
    
    void setBtns()
    {
        //Music Buttons Initialize
        if (!PlayerPrefs.HasKey("music"))
        {
            PlayerPrefs.SetInt("music", 0);
            music_Img.sprite = btnOn_Img;
        }
        else
        {           
            if (!Constants.isMusicOn())
            {
                music_Img.sprite = btnOff_Img;
            }
            else
            {
                music_Img.sprite = btnOn_Img;
            }
        }

        // Sound Button Initialize
        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 0);
            sound_Img.sprite = btnOn_Img;
        }
        else
        {
            if (!Constants.isSoundOn())
            {
                sound_Img.sprite = btnOff_Img;
            }
            else
            {
                sound_Img.sprite = btnOn_Img;
            }
        }
    }

    //BUTTON EVENTS
    public void MusicClicked()
    {
        // Turning music off saves 1 before calling StopMusicCheck, so that method sees music off
        // and stops the source; turning it on starts menu music.
        if (Constants.isMusicOn())
        {
            music_Img.sprite = btnOff_Img;
            Constants.setMusic(1);
            soundController.StopMusicCheck();
        }
        else
        {
            music_Img.sprite = btnOn_Img;
            Constants.setMusic(0);
            soundController.MenuMusicPlay();
        }
        soundController.ButtonSoundPlay();
    }

    public void SoundClicked()
    {
        if (Constants.isSoundOn())
        {
            sound_Img.sprite = btnOff_Img;
            Constants.setSound(1);
        }
        else
        {
            sound_Img.sprite = btnOn_Img;
            Constants.setSound(0);
        }
        // The click sound is played after the new value is saved, so switching sound off gives no
        // click and switching it on does.
        soundController.ButtonSoundPlay();
    }

    public void BackPressed()
    {
        soundController.ButtonSoundPlay();
        // Frees assets that nothing references any more.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Any stored control other than "tilt" shows the buttons option as chosen.
    /// </summary>
    void VehicleControlsUpdateUI(){
        if(Constants.GetVehicleControl()=="tilt"){
            tilt_Img.sprite=checkboxOn;
            button_Img.sprite=checkboxOff;
        }
        else{
            tilt_Img.sprite=checkboxOff;
            button_Img.sprite=checkboxOn;
        }
    }
    /// <summary>
    /// Any argument other than "tilt" selects and stores "buttons".
    /// </summary>
    public void CheckBoxClicked(string control){
        if(control=="tilt"){
            tilt_Img.sprite=checkboxOn;
            button_Img.sprite=checkboxOff;
            Constants.SetVehicleControl("tilt");
        }
        else{
            tilt_Img.sprite=checkboxOff;
            button_Img.sprite=checkboxOn;
            Constants.SetVehicleControl("buttons");
        }
        soundController.ButtonSoundPlay();
    }
}
