/*
 * Runs the game as a text console: each input line's first word picks an action, and that action
 * runs the engine frames it needs through Engine. The show command prints a text picture of the
 * screen. Commands share state only through the engine's scene and objects, PlayerPrefs (written
 * back to the file after every line) and soundsShown. LoadPrefs comes before the first scene so
 * that the Splash scripts can read saved progress. Register must come before LoadScene, which
 * looks scenes up by name.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using CnControls;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: loads the saved progress, registers the scenes, loads Splash, then reads one command
// a line until the end of input, saving the progress after each (Quit > Yes ends the program at once).
public static class Program
{
    const string PrefsFile = "playerprefs.txt";
    /// <summary>
    /// How many entries of Engine.Played show has already printed. For example, with 5 clips played
    /// and 3 already shown, show lists the 4th and 5th and then stores 5.
    /// </summary>
    static int soundsShown;

    public static void Main()
    {
        Engine.LoadPrefs(PrefsFile);
        Scenes.Register();
        Engine.LoadScene("Splash");
        // LoadScene sends only Awake and OnEnable. This frame delivers the Start messages and a
        // first Update before the first command is read.
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries keeps runs of spaces from making empty words. A blank line gives
            // no words and runs nothing, though the prefs are still saved.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0) Run(words[0], words.Skip(1).ToArray());
            Engine.SavePrefs(PrefsFile);
        }
    }

    static void Run(string command, string[] args)
    {
        // Object and key names may contain spaces, so every word after the command is joined back
        // with single spaces. For example, "click Play Again" taps the object named "Play Again".
        string name = string.Join(" ", args);
        switch (command)
        {
            case "click":
                if (!Engine.Click(name)) Console.WriteLine("no button " + name);
                break;
            case "hold":
                if (!Engine.Hold(name)) Console.WriteLine("no button " + name);
                break;
            case "release":
                if (!Engine.Release(name)) Console.WriteLine("no button " + name);
                break;
            case "move":
                // The stub's GetAxis drops every stored axis while no stick is on screen, so
                // values set now would be lost. The values stay set until changed, and move runs
                // no frame itself, so a wait is needed for anything to move.
                if (UnityEngine.Object.FindObjectOfType<SimpleJoystick>() == null)
                {
                    Console.WriteLine("no joystick on screen");
                    break;
                }
                CnInputManager.SetAxis("Horizontal", Number(args[0]));
                CnInputManager.SetAxis("Vertical", Number(args[1]));
                break;
            case "drag":
                Engine.Drag(Number(args[0]));
                break;
            case "key":
                // Matching ignores case, so "key escape" finds KeyCode.Escape.
                if (Enum.TryParse(name, true, out KeyCode key)) Engine.PressKey(key);
                else Console.WriteLine("no key " + name);
                break;
            case "wait":
                Engine.Wait(Number(args[0]));
                break;
            case "show":
                Console.Write(Show());
                break;
            default:
                Console.WriteLine("commands: click NAME, hold NAME, release NAME, move X Y, drag DX, key K, wait S, show");
                break;
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" read as one half whatever the machine's locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>The screen: the scene, each active object with a text, a button, a fill or a
    /// material, each with animator parameters set or moved by a NavMeshAgent or path mover, the
    /// sounds played since the last call and, in gameplay, the player's position.</summary>
    static string Show()
    {
        var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
        // Hierarchy yields parents before their children, so the printed lines follow the scene
        // tree.
        foreach (GameObject go in Engine.Hierarchy().Where(o => o.activeInHierarchy))
        {
            string line = "";
            Text text = go.GetComponent<Text>();
            TextMesh mesh = go.GetComponent<TextMesh>();
            Button button = go.GetComponent<Button>();
            Image image = go.GetComponent<Image>();
            MeshRenderer renderer = go.GetComponent<MeshRenderer>();
            if (text != null && text.enabled) line += " \"" + text.text.Replace("\n", " / ") + "\"";
            if (mesh != null) line += " \"" + mesh.text + "\"";
            if (button != null && button.enabled) line += button.interactable ? " [button]" : " [disabled]";
            if (image != null && image.enabled && image.type == Image.Type.Filled) line += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
            // A sprite name is only added to a line that already shows something, so an image with
            // a sprite and nothing else prints no line.
            if (line != "" && image != null && image.sprite != null) line += " (" + image.sprite.name + ")";
            if (renderer != null) line += " material " + string.Join(" ", renderer.sharedMaterials.Where(m => m != null).Select(m => m.name + (m.mainTexture != null ? "/" + m.mainTexture.name : "")));
            // An object can print two lines: this one, under its bare name, for what is visible,
            // and a second one, prefixed by its parent's name, for animator state and position.
            if (line != "") screen.Append(go.name + ":" + line + "\n");
            Animator animator = go.GetComponent<Animator>();
            string parameters = animator != null ? Engine.Parameters(animator) : "";
            string state = parameters != "" ? " animator " + parameters : "";
            if (go.GetComponent<NavMeshAgent>() != null || go.GetComponent<PathMover>() != null) state += " at " + go.transform.position;
            if (state != "") screen.Append((go.transform.parent != null ? go.transform.parent.name + "/" : "") + go.name + ":" + state + "\n");
        }
        // Only the clips played since the previous show are listed. The list is empty when none
        // were played.
        screen.Append("sounds: " + string.Join(", ", Engine.Played.Skip(soundsShown)) + "\n");
        soundsShown = Engine.Played.Count;
        // Only an active object tagged Player counts, so the player's line disappears outside
        // gameplay scenes.
        GameObject player = Engine.Hierarchy().FirstOrDefault(o => o.tag == "Player" && o.activeInHierarchy);
        if (player != null) screen.Append("player at " + player.transform.position + "\n");
        return screen.ToString();
    }
}
