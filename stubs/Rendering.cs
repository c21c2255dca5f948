// Stand-in for the Unity engine: assets and rendering/audio state. Nothing is drawn or heard; the state is
// kept and the host's Dump prints it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        readonly string content;
        public TextAsset(string text) { content = text; }
        public string text { get { return content; } }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        /// <summary>
        /// A box at the object's position, scaled by its world scale: 1x1 for a (blank) sprite; for a
        /// text, a line characterSize high per line and a character half as wide.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float width = 1, height = 1;
                TextMesh textMesh = GetComponent<TextMesh>();
                if (textMesh != null)
                {
                    string[] lines = textMesh.text.Split('\n');
                    height = lines.Length * textMesh.characterSize;
                    width = 0;
                    foreach (string line in lines) width = System.Math.Max(width, line.Length * textMesh.characterSize / 2);
                }
                return new Bounds(transform.position, new Vector3(System.Math.Abs(s.x) * width, System.Math.Abs(s.y) * height, 0));
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        public float startWidth { get; private set; }
        public float endWidth { get; private set; }
        public Vector3[] points { get; private set; } = new Vector3[0];

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetVertexCount(int count)
        {
            Vector3[] resized = new Vector3[count];
            System.Array.Copy(points, resized, System.Math.Min(count, points.Length));
            points = resized;
        }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
        public float characterSize { get; set; } = 1;
    }

    public class Animator : Behaviour
    {
        /// <summary>Triggers set and not reset, in the order set.</summary>
        public List<string> triggers { get; private set; } = new List<string>();
        public string lastTrigger { get; private set; }

        /// <summary>
        /// Unlike Unity, where a transition that fires consumes its trigger, a trigger set here
        /// stays in triggers until ResetTrigger; setting it again adds no second entry.
        /// </summary>
        public void SetTrigger(string name)
        {
            if (!triggers.Contains(name)) triggers.Add(name);
            lastTrigger = name;
        }
        public void ResetTrigger(string name) { triggers.Remove(name); }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;

        public void Play() { Record(clip); }
        public void PlayOneShot(AudioClip clip) { Record(clip); }
        /// <summary>
        /// volumeScale is ignored: only the clip's name is recorded, whereas Unity scales the
        /// shot's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { Record(clip); }
        /// <summary>
        /// Unity plays the clip from a temporary object at the given position; this stub records
        /// only the clip's name and ignores the position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Record(clip); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Record(clip); }

        static void Record(AudioClip clip)
        {
            if (clip != null) World.sounds.Add(clip.name);
        }
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image)
        {
            World.guiDraws.Add(new KeyValuePair<Rect, Texture>(position, image));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}
