// Stand-in for the Unity engine: the player loop and the host side that the example and the tests drive
// (load a scene, run frames, press/move/release the mouse at a world point, print the screen).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
    // Everything that exists, in creation order, and what the frame has pending.
    internal static class World
    {
        internal struct PendingInvoke { public MonoBehaviour target; public string method; public double due; public long order; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<KeyValuePair<Rect, Texture>> guiDraws = new List<KeyValuePair<Rect, Texture>>();
        internal static readonly List<string> sounds = new List<string>();
        internal static double scaledTime, fixedTime, unscaledTime;
        internal static long invokeCounter;

        /// <summary>
        /// No message is sent to the scripts of what is destroyed here, unlike Unity, which sends
        /// OnDisable and OnDestroy to scripts whose object had been active.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                go.transform.Detach();
                foreach (Component c in go.components) { c.destroyed = true; components.Remove(c); }
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component && !(obj is Transform))
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
                components.Remove((Component)obj);
                obj.destroyed = true;
            }
        }

        internal static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            pendingDestroy.Clear();
            invokes.Clear();
            guiDraws.Clear();
            Physics2D.pairs.Clear();
            Application.requestedLevel = -1;
            Time.timeScale = 1;
            fixedTime = scaledTime;
        }
    }

    public static class Host
    {
        public static Action<int> SceneBuilder;
        public static bool Quiet;

        /// <summary>Destroys every object, creates the Main Camera and has SceneBuilder build scene n.</summary>
        public static void LoadScene(int n)
        {
            World.Clear();
            var camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 0, -10);
            camera.AddComponent<Camera>();
            Application.loadedLevel = n;
            if (SceneBuilder != null) SceneBuilder(n);
        }

        /// <summary>One frame of 0.02 unscaled seconds.</summary>
        public static void Frame()
        {
            World.unscaledTime += Time.FrameSeconds;
            World.scaledTime += Time.FrameSeconds * Time.timeScale;

            for (int i = 0; i < World.components.Count; i++)
            {
                MonoBehaviour script = World.components[i] as MonoBehaviour;
                if (script == null || script.started || !script.isActiveAndEnabled || !script.gameObject.InScene) continue;
                script.started = true;
                Messages.Call(script, "Start", null);
            }

            Time.inFixedStep = true;
            try
            {
                while (World.fixedTime + Time.fixedDeltaTime <= World.scaledTime + 1e-6)
                {
                    World.fixedTime += Time.fixedDeltaTime;
                    EachScript("FixedUpdate");
                    Physics2D.Step();
                }
            }
            finally { Time.inFixedStep = false; }

            // This loop sends no LateUpdate, unlike Unity, which sends it after every Update of
            // the frame.
            EachScript("Update");
            FireInvokes();
            World.guiDraws.Clear();
            // OnGUI is sent once per frame here, while Unity sends it for each GUI event, so at
            // least once for layout and once for repaint.
            EachScript("OnGUI");

            foreach (Object obj in World.pendingDestroy.ToArray()) World.DestroyNow(obj);
            World.pendingDestroy.Clear();
            Input.buttonDown = Input.buttonUp = false;
            if (Application.requestedLevel >= 0) LoadScene(Application.requestedLevel);
        }

        static void EachScript(string message)
        {
            int count = World.components.Count;
            for (int i = 0; i < count && i < World.components.Count; i++)
            {
                MonoBehaviour script = World.components[i] as MonoBehaviour;
                if (script != null && script.started && script.isActiveAndEnabled && script.gameObject.InScene)
                    Messages.Call(script, message, null);
            }
        }

        static void FireInvokes()
        {
            while (true)
            {
                int next = -1;
                for (int i = 0; i < World.invokes.Count; i++)
                {
                    var inv = World.invokes[i];
                    if (inv.due <= World.scaledTime + 1e-6 && (next < 0 || inv.due < World.invokes[next].due || (inv.due == World.invokes[next].due && inv.order < World.invokes[next].order))) next = i;
                }
                if (next < 0) return;
                var due = World.invokes[next];
                World.invokes.RemoveAt(next);
                if (due.target == null) continue;
                if (!Messages.Call(due.target, due.method, null))
                    Debug.LogError("Trying to Invoke method: " + due.target.GetType().Name + "." + due.method + " couldn't be called.");
            }
        }

        /// <summary>Frames until that many unscaled seconds have passed.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Time.FrameSeconds - 1e-4);
            for (int i = 0; i < frames; i++) Frame();
        }

        static void SetMouse(Vector2 world)
        {
            Camera camera = Camera.main;
            Input.mousePosition = camera != null ? camera.WorldToScreenPoint(world) : (Vector3)world;
            Input.mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        }

        public static void Press(Vector2 world) { SetMouse(world); Input.buttonDown = true; Frame(); }
        public static void Move(Vector2 world) { SetMouse(world); Frame(); }
        public static void Release(Vector2 world) { SetMouse(world); Input.buttonUp = true; Frame(); }

        /// <summary>Keeps go and its children out of the scene; Instantiate of it gives a scene object.</summary>
        public static void Prefab(GameObject go) { go.prefab = true; }

        /// <summary>The first active scene object with that name, in creation order.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in World.objects)
                if (go.name == name && go.InScene && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>The centre of its enabled collider (its own, else the first in its children), else its position.</summary>
        public static Vector2 TapPoint(GameObject go)
        {
            foreach (GameObject part in go.Tree(true))
                foreach (Component c in part.components)
                    if (c is Collider2D && ((Collider2D)c).enabled) return ((Collider2D)c).bounds.center;
            return go.transform.position;
        }

        /// <summary>The screen: texts, sprites, GUI bars, the web view and the sounds since the last Dump.</summary>
        public static string Dump()
        {
            var s = new StringBuilder();
            foreach (GameObject go in World.objects)
            {
                if (!go.InScene || !go.activeInHierarchy) continue;
                string where = "\"" + go.name + "\" (" + N(go.transform.position.x) + ", " + N(go.transform.position.y) + "): ";
                MeshRenderer mesh = go.GetComponent<MeshRenderer>();
                foreach (Component c in go.components)
                {
                    TextMesh text = c as TextMesh;
                    SpriteRenderer sprite = c as SpriteRenderer;
                    if (text != null && (mesh == null || mesh.enabled))
                        s.Append("text " + where + (text.text ?? "").Replace("\n", "\\n") + "\n");
                    if (sprite != null && sprite.enabled && sprite.sprite != null)
                        s.Append("sprite " + where + sprite.sprite.name + "\n");
                }
            }
            foreach (var draw in World.guiDraws)
                s.Append("bar (" + N(draw.Key.x) + ", " + N(draw.Key.y) + ", " + N(draw.Key.width) + ", " + N(draw.Key.height) + "): "
                         + (draw.Value != null ? draw.Value.name : "") + "\n");
            foreach (Component c in World.components)
            {
                WebViewObject web = c as WebViewObject;
                if (web != null && web.gameObject.InScene && web.Visible && web.Url != null) s.Append("web " + web.Url + "\n");
            }
            foreach (string sound in World.sounds) s.Append("sound " + sound + "\n");
            World.sounds.Clear();
            return s.ToString();
        }

        static string N(float f)
        {
            string text = Math.Round(f, 2).ToString("0.##", CultureInfo.InvariantCulture);
            return text == "-0" ? "0" : text;
        }

        /// <summary>A fresh engine: no objects, no saved values or scores, no input, no errors, Random reseeded.</summary>
        public static void Reset(int seed = 0)
        {
            World.Clear();
            World.sounds.Clear();
            Resources.loaded.Clear();
            PlayerPrefs.DeleteAll();
            Social.Clear();
            Input.buttonDown = Input.buttonUp = false;
            Input.mousePosition = Vector3.zero;
            Random.generator = new System.Random(seed);
            Application.loadedLevel = 0;
        }
    }
}
