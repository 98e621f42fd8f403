// Stand-in for Unity's UI and TextMesh Pro components (not Unity itself): buttons with their click
// event, sliders, grid layouts, labels and input fields. No art: nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void RemoveAllListeners() { listeners.Clear(); }
            public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public float value;
    }

    public class GridLayoutGroup : Behaviour
    {
        public int constraintCount;
        public Vector2 spacing;
    }

    public class Image : Behaviour
    {
        public Material material;
    }
}

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>No shaders are compiled here: the shader is known by its name only.</summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Material(Shader _shader) { shader = _shader; name = _shader.name; }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = string.Empty;
        public float fontSize = 36;
    }

    public class TMP_InputField : UnityEngine.UI.Selectable
    {
        public string text = string.Empty;
    }
}

namespace UnityEngine
{
    /// <summary>No sound is played here.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioClip : Object { }
}
