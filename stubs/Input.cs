// Stand-in for UnityEngine's Input: mouse, keys, axes and touches set by the host or tests for the coming frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, A, D, S, W, LeftArrow, RightArrow, UpArrow, DownArrow, Space, Escape, Return }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public int fingerId;
    }

    public static class Input
    {
        static bool mouseDown;
        static float horizontal, vertical;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly List<Touch> touchList = new List<Touch>();

        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        /// <summary>
        /// Reads the same one-frame flag as GetMouseButtonDown, so a held button is false after its
        /// first frame; in Unity it stays true while held.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static float GetAxis(string axis) { return axis == "Horizontal" ? horizontal : axis == "Vertical" ? vertical : 0; }
        public static Touch[] touches => touchList.ToArray();
        public static int touchCount => touchList.Count;
        public static Touch GetTouch(int i) { return touchList[i]; }

        public static void SetMouseDown(Vector3 screenPos)
        {
            mouseDown = true;
            mousePosition = screenPos;
        }

        public static void SetKeyDown(KeyCode key) { keys.Add(key); }

        public static void SetAxis(float h, float v)
        {
            horizontal = h;
            vertical = v;
        }

        public static void SetTouch(Vector2 screenPos, TouchPhase phase)
        {
            touchList.Add(new Touch { position = screenPos, phase = phase, fingerId = touchList.Count });
        }

        internal static void Clear()
        {
            mouseDown = false;
            keys.Clear();
            touchList.Clear();
        }
    }
}
