/*
 * Keeps one persistent audio player across scene loads and offers a method per game sound. The
 * first instance survives loads and a static flag makes later copies destroy themselves. Music
 * methods swap the clip on the shared AudioSource and play it when music is on. Effects use
 * PlayOneShot when sound is on, so they layer over the music instead of replacing it. Level
 * complete and game over follow the music setting, not the sound one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundController : MonoBehaviour
{
    /// <summary>
    /// Static, so it stays true across scene loads for the life of the app.
    /// </summary>
    static bool objCreated = false;

    public AudioClip menu_music_clip;
    public AudioClip ingame_music_clip;
    public AudioClip btn_sound_clip;
    public AudioClip level_complete;
    public AudioClip game_over;

    public AudioClip greenRing;
    public AudioClip carCrash;
    public AudioClip starsCollect;
    public AudioClip alert_Sound;
    public AudioClip Type_Writer_Sound;
    public AudioClip door_Open_Sound;
    public AudioClip door_Close_Sound;
    public AudioClip level_Selection_Sound;

    public AudioClip player_Hit_Sound;
    public AudioClip pickUp_Sound;
    public AudioClip handsup_Sound;
    public AudioClip[] objective_Sound;
    public AudioClip dog_bark;
    public AudioClip horn;

    private void Awake()
    {
        // Runs for every copy, so each load of a scene holding this object sets time scale back to
        // 1 before the copy check.
        Time.timeScale = 1;
        if (!objCreated)
        {
            DontDestroyOnLoad(this.gameObject);
            objCreated = true;
        }
        else
        {
            // Later copies from scene reloads are removed at once, so only the first instance plays
            // sound and no Start in the same frame can find a copy.
            DestroyImmediate(this.gameObject);
        }
    }

    public void MenuMusicPlay()
    {
        if (Constants.isMusicOn())
        {
            // Swapping the clip and calling Play restarts music from its beginning.
            gameObject.GetComponent<AudioSource>().clip = menu_music_clip;
            GetComponent<AudioSource>().Play();
            print("menu music");
        }
    }

    public void IngameMusicPlay()
    {
        if (Constants.isMusicOn())
        {
            gameObject.GetComponent<AudioSource>().clip = ingame_music_clip;
            GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Plays menu music when the setting is on and stops the source otherwise; the options screen
    /// calls it after saving a new music value.
    /// </summary>
    public void StopMusicCheck()
    {
        if (Constants.isMusicOn())
        {
            MenuMusicPlay();
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }
    }

    /// <summary>
    /// Stops regardless of settings; LevelManager calls it so music is silent during the objective
    /// briefing.
    /// </summary>
    public void StopMusic()
    {     
        GetComponent<AudioSource>().Stop();        
    }

    public void ButtonSoundPlay()
    {
        if (Constants.isSoundOn())
        {
            // PlayOneShot mixes the effect over the current clip without changing it.
            GetComponent<AudioSource>().PlayOneShot(btn_sound_clip, 1f);
        }
    }  

    public void StarsSoundPlay()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(starsCollect, 1f);
        }
    }

    public void GreenRingSoundPlay()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(greenRing, 1f);
        }
    }

    public void CarCrashSoundPlay()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(carCrash, 1f);
        }
    }

    public void LevelCompleteSound()
    {
        if (Constants.isMusicOn())
        {
            // Gated by the music setting; the clip is also stored on the source, so a later Play
            // on it would play this sound.
            gameObject.GetComponent<AudioSource>().clip = level_complete;
            GetComponent<AudioSource>().PlayOneShot(level_complete);
        }
    }

    public void GameOverSound()
    {
        if (Constants.isMusicOn())
        {
            gameObject.GetComponent<AudioSource>().clip = game_over;
            GetComponent<AudioSource>().PlayOneShot(game_over);
        }
    }

    public void HornSound()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(horn, 1f);
        }
    }

    public void TypeWriterSound()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(Type_Writer_Sound, 1f);
        }
    }

    public void DoorOpenSound()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(door_Open_Sound, 1f);
        }
    }

    public void DoorCloseSound()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(door_Close_Sound, 1f);
        }
    }

    public void LevelSelectionSound()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(level_Selection_Sound, 1f);
        }
    }

    public void PlayerHitSound()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(player_Hit_Sound, 1f);
        }
    }
    public void HandsupSound()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(handsup_Sound, 1f);
        }
    }
    public void PickUpSound()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(pickUp_Sound, 1f);
        }
    }


    public void LevelObjectiveSound(int i)
    {
        if (Constants.isSoundOn())
        {
            print("Objective Sound Play"+i);
            // i is the level number minus one as passed by LevelManager, so objective_Sound needs
            // a clip for every level index that reaches here.
            GetComponent<AudioSource>().PlayOneShot(objective_Sound[i], 1f);
        }
    }

    public void AlertSound()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(alert_Sound, 1f);
        }
    }
    public void Dog_barking()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(dog_bark, 1f);
        }
    }
}
