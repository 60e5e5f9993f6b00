// A plain stand-in for the Unity engine: time, keyboard and mouse as the host sets them, the screen and camera.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        /// <summary>
        /// Every frame lasts exactly 1/60 s here, whereas Unity's deltaTime is the measured time of
        /// the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public enum KeyCode
    {
        Space,
        E
    }

    public static class Input
    {
        // Set by the host: the keys held, by Unity's names, the left button and the pointer in screen pixels.
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static bool mouseButton;
        public static Vector3 mousePosition;
        static bool s_MouseBefore;

        public static bool GetKey(string name) => keys.Contains(name);

        public static bool GetKey(KeyCode key) => keys.Contains(key.ToString().ToLower());

        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal")
            {
                return Axis("right", "d", "left", "a");
            }
            // Any name other than Horizontal reads the vertical keys here, whereas Unity throws
            // for an axis that is not set up. Values also jump straight to -1, 0 or 1, without
            // Unity's smoothing.
            return Axis("up", "w", "down", "s");
        }

        static float Axis(string plus, string plusKey, string minus, string minusKey)
        {
            return (GetKey(plus) || GetKey(plusKey) ? 1 : 0) - (GetKey(minus) || GetKey(minusKey) ? 1 : 0);
        }

        public static bool GetMouseButton(int button) => button == 0 && mouseButton;

        // True only in the frame the button went down.
        public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && !s_MouseBefore;

        internal static void EndFrame()
        {
            s_MouseBefore = mouseButton;
        }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Application
    {
        // Read by the host, which ends when it is set.
        public static bool quit;

        public static void Quit()
        {
            quit = true;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject obj in Engine.scene)
                {
                    if (obj.active && obj.CompareTag("MainCamera") && obj.GetComponent<Camera>() is Camera camera)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        float viewHeight => 2 * orthographicSize;
        float viewWidth => viewHeight * Screen.width / Screen.height;

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3((position.x - centre.x) / viewWidth + 0.5f, (position.y - centre.y) / viewHeight + 0.5f, position.z - centre.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3((position.x - 0.5f) * viewWidth + centre.x, (position.y - 0.5f) * viewHeight + centre.y, position.z + centre.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 viewport = WorldToViewportPoint(position);
            return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
        }
    }
}
