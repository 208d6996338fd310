using UnityEngine;

public static partial class Scenes
{
    static void Gameplay(int mode)
    {
        Services();
    }
}
