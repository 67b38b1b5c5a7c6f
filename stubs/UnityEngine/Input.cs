// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keyboard and mouse state. Nothing reads real devices: the host presses keys and moves the
    /// pointer with the stand-in-only <see cref="PressKey"/>, <see cref="ReleaseKey"/> and
    /// <see cref="SetMousePosition"/>. The engine loop calls <see cref="EndFrame"/> after each frame,
    /// so a press reads as "down" during exactly one frame.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pressedThisFrame = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> releasedThisFrame = new HashSet<KeyCode>();
        private static Vector3 currentMousePosition;
        private static Vector3 mousePositionLastFrame;

        /// <summary>Pointer position in screen pixels, (0, 0) at the bottom left.</summary>
        public static Vector3 mousePosition => currentMousePosition;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressedThisFrame.Contains(key);
        public static bool GetKeyUp(KeyCode key) => releasedThisFrame.Contains(key);

        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        public static bool anyKey => held.Count > 0;
        public static bool anyKeyDown => pressedThisFrame.Count > 0;

        /// <summary>
        /// Unity's default axes: "Horizontal" and "Vertical" from the A/D, W/S and arrow keys (-1, 0
        /// or 1); "Mouse X" and "Mouse Y" from the pointer's movement since the last frame.
        /// Other axes read 0.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    return KeyAxis(KeyCode.A, KeyCode.LeftArrow, KeyCode.D, KeyCode.RightArrow);
                case "Vertical":
                    return KeyAxis(KeyCode.S, KeyCode.DownArrow, KeyCode.W, KeyCode.UpArrow);
                case "Mouse X":
                    return (currentMousePosition.x - mousePositionLastFrame.x) * 0.1f;
                case "Mouse Y":
                    return (currentMousePosition.y - mousePositionLastFrame.y) * 0.1f;
                default:
                    return 0f;
            }
        }

        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        private static float KeyAxis(KeyCode negative, KeyCode negativeAlt, KeyCode positive, KeyCode positiveAlt)
        {
            float value = 0f;
            if (GetKey(negative) || GetKey(negativeAlt)) value -= 1f;
            if (GetKey(positive) || GetKey(positiveAlt)) value += 1f;
            return value;
        }

        /// <summary>Stand-in only: presses a key (or mouse button); GetKeyDown is true during the next frame, GetKey until ReleaseKey.</summary>
        public static void PressKey(KeyCode key)
        {
            if (held.Add(key))
            {
                pressedThisFrame.Add(key);
            }
        }

        /// <summary>Stand-in only: releases a held key; GetKeyUp is true during the next frame.</summary>
        public static void ReleaseKey(KeyCode key)
        {
            if (held.Remove(key))
            {
                releasedThisFrame.Add(key);
            }
        }

        /// <summary>Stand-in only: moves the pointer.</summary>
        public static void SetMousePosition(Vector3 position)
        {
            currentMousePosition = position;
        }

        /// <summary>Called by the engine loop at the end of each frame: clears the one-frame flags.</summary>
        internal static void EndFrame()
        {
            pressedThisFrame.Clear();
            releasedThisFrame.Clear();
            mousePositionLastFrame = currentMousePosition;
        }

        /// <summary>Called by Engine.Reset: no key held, pointer at (0, 0).</summary>
        internal static void Reset()
        {
            held.Clear();
            pressedThisFrame.Clear();
            releasedThisFrame.Clear();
            currentMousePosition = Vector3.zero;
            mousePositionLastFrame = Vector3.zero;
        }
    }
}
