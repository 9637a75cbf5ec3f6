// Stand-in for the Unity engine: sprites, animator, audio, camera, the immediate-mode GUI and the
// inspector attributes. Nothing is drawn and nothing is heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A blank placeholder with a size.</summary>
    public class Sprite : Object
    {
        public Bounds bounds;

        public Sprite(float width, float height) { bounds.size = new Vector3(width, height); }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The camera on the active object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public enum TextAnchor { UpperLeft }

    public enum KeyCode { Tab, T }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>Writes the text to the console.</summary>
        public static void Label(Rect position, string text, GUIStyle style) => Console.WriteLine(text);
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type) { this.type = type; }
    }
}
