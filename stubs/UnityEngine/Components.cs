// Stand-in for Unity's built-in components and assets (physics bodies, renderers, texts, animator, audio,
// particles, UI, TextMesh Pro). Nothing is rendered, animated, heard or simulated: values are stored.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour { }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Sprite : Object { }

    public class Material : Object { }

    public class Font : Object
    {
        public Material material;
    }

    public enum TextAnchor { MiddleCenter = 4 }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
    }

    public class Animator : Behaviour
    {
        // The triggers fired, in order.
        public List<string> triggers { get; } = new List<string>();
        /// <summary>
        /// Triggers stay in the list for good here, whereas Unity resets a trigger once a
        /// transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // Playing lasts the clip's length in real (unscaled) time.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float playingUntil;

        public bool isPlaying => Host.realTime < playingUntil;

        public void Play() => playingUntil = Host.realTime + (clip == null ? 0 : clip.length);
    }

    public class ParticleSystem : Component
    {
        public Color startColor = new Color(1, 1, 1);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Behaviour { }
}

namespace TMPro
{
    public enum TextAlignmentOptions { Center = 514 }

    public class TextMeshPro : UnityEngine.Component
    {
        public TextAlignmentOptions alignment;
        public float fontSize;
        public string text = "";
        public UnityEngine.Color color = new UnityEngine.Color(1, 1, 1);
    }
}
