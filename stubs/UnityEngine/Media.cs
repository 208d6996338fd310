// Stand-in for the engine's media and rendering: named blank placeholders for clips, sprites,
// materials and textures; audio sources that record each clip played; the Animator's named
// parameters; cameras, mesh renderers and 3D text.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Media and rendering types that carry only names and fields, with audio plays logged by clip
    /// name in Engine.Played instead of being heard.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Material(string name, Texture mainTexture = null) { this.name = name; this.mainTexture = mainTexture; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop is called, whereas Unity clears it when a
            // non-looping clip finishes.
            isPlaying = clip != null;
            if (clip != null) Engine.Played.Add(clip.name);
        }

        public void Stop() { isPlaying = false; }
        /// <summary>
        /// volumeScale is ignored here, whereas Unity scales the one-shot's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { PlayClipAtPoint(clip, Vector3.zero); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { if (clip != null) Engine.Played.Add(clip.name); }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        /// <summary>
        /// The trigger stays true here, whereas Unity clears a trigger once a transition consumes
        /// it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
    }

    public class Camera : Behaviour
    {
        // The active, enabled camera tagged MainCamera.
        public static Camera main
        {
            get { return Engine.objects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
    }

    public class MeshRenderer : Component
    {
        Material[] shared = new Material[1];
        bool instanced;

        public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = (Material[])value.Clone(); } }

        // Reading the renderer's own materials gives it copies of the shared ones, once.
        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    shared = shared.Select(m => m == null ? null : new Material(m.name + " (Instance)", m.mainTexture)).ToArray();
                    instanced = true;
                }
                return (Material[])shared.Clone();
            }
        }

        public Material material { set { shared[0] = value; } }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
