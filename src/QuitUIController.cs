/*
 * Handles the quit dialog: yes plays the button sound and kills the current process, no plays the
 * sound and frees unused assets.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;
public class QuitUIController : MonoBehaviour
{
    SoundController soundController;

    // Use this for initialization
    void Start () {
        soundController = FindObjectOfType<SoundController>();
    }

    public void YesPressed()
    {
        soundController.ButtonSoundPlay();
        Process.GetCurrentProcess().Kill();
    }
    public void NoPressed()
    {
        soundController.ButtonSoundPlay();
        Resources.UnloadUnusedAssets();
    }
}
