using UnityEngine;

public class GameOverUI : BaseUI
{

    // Start is called before the first frame update
    void Start()
    {
        // Audio keeps playing for two seconds so the game-over sound can finish before everything
        // is muted.
        Invoke("PauseSound",2);
    }

    void PauseSound()
    {
        AudioListener.pause = true;
        AudioListener.volume = 0;
    }
}
