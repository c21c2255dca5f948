// Stand-in for the Unity engine: mouse input set by the host, touches (none) and the orthographic Camera.
namespace UnityEngine
{
    public enum TouchPhase { Began, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static bool buttonDown, buttonUp;

        public static Vector3 mousePosition { get; internal set; }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static int touchCount { get { return 0; } }
        /// <summary>True for the one frame after the host pressed the button.</summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The enabled camera on an active scene object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Component c in World.components)
                {
                    Camera camera = c as Camera;
                    if (camera != null && camera.isActiveAndEnabled && camera.gameObject.InScene && camera.CompareTag("MainCamera")) return camera;
                }
                return null;
            }
        }

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        /// <summary>Screen pixels (origin bottom left) to world; z is the camera's z plus the input z.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * HalfWidth,
                               c.y + (p.y / Screen.height * 2 - 1) * orthographicSize,
                               c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / HalfWidth + 1) / 2 * Screen.width,
                               ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height,
                               p.z - c.z);
        }
    }
}
