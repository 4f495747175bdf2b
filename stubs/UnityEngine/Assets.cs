// Stand-in of the Unity engine (UnityEngine), written from the scripts' calls: blank placeholder
// sprites, animators and clips, audio that keeps game time but makes no sound, keys, mouse and camera.
// Nothing is drawn; no clip or animation event plays by itself.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class RuntimeAnimatorController : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Component
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;

        public void SetInteger(string name, int value) { integers[name] = value; }
        /// <summary>Host side.</summary>
        public int GetInteger(string name) { return integers.GetValueOrDefault(name); }
        /// <summary>Host side.</summary>
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.GetValueOrDefault(name); }

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.integers = new Dictionary<string, int>(integers);
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    public class AudioClip : Object
    {
        /// <summary>Host side: how long it plays, in seconds of game time.</summary>
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        int startFrame;

        /// <summary>A clip that does not loop stops once its length of game time has passed.</summary>
        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Time.frame < startFrame + Time.Frames(clip.length)); }
        }

        public void Play()
        {
            playing = true;
            startFrame = Time.frame;
        }

        public void Stop() { playing = false; }
    }

    public static class Input
    {
        internal static readonly HashSet<string> keys = new HashSet<string>();

        /// <summary>In pixels; host side: the host places it.</summary>
        public static Vector3 mousePosition;

        public static bool GetKey(string name) { return keys.Contains(name); }

        /// <summary>Host side: holds or lets go of a key.</summary>
        public static void SetKey(string name, bool held)
        {
            if (held)
                keys.Add(name);
            else
                keys.Remove(name);
        }
    }

    /// <summary>Orthographic: 10 units high over a 1920 by 1080 pixel screen.</summary>
    public class Camera : Component
    {
        const float unitsPerPixel = 10f / 1080f;

        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x - 960) * unitsPerPixel, at.y + (position.y - 540) * unitsPerPixel, at.z + position.z);
        }
    }
}
