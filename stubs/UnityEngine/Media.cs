// Stand-in for the Unity engine (not Unity): sound, animation, sprites and UI buttons, which print
// what they play instead of playing it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; Console.WriteLine(gameObject.name + " plays " + clip?.name); }
        public void Stop() { isPlaying = false; Console.WriteLine(gameObject.name + " stops " + clip?.name); }
        /// <summary>
        /// volumeScale is ignored in this stub; Unity scales the clip's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { Console.WriteLine(gameObject.name + " plays once " + clip?.name); }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// speed is only stored in this stub; Unity scales animation playback by it.
        /// </summary>
        public float speed = 1;
        string state;
        [NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName)
        {
            if (stateName == state) return;
            state = stateName;
            Console.WriteLine(gameObject.name + " animates " + stateName);
        }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
        /// <summary>
        /// layerIndex is ignored in this stub; Unity reports the state of that layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return name == state; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public Image image { get { return GetComponent<Image>(); } }

        public class ButtonClickedEvent
        {
            List<Action> calls = new List<Action>();
            public void AddListener(Action call) { calls.Add(call); }
            public void Invoke() { foreach (Action call in calls.ToArray()) call(); }
        }
    }
}
