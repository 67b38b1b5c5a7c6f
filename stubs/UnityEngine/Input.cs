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
        private static Vector3 currentMousePosition;

        /// <summary>Pointer position in screen pixels, (0, 0) at the bottom left.</summary>
        public static Vector3 mousePosition => currentMousePosition;

        public static bool GetKeyDown(KeyCode key) => pressedThisFrame.Contains(key);

        /// <summary>Stand-in only: presses a key (or mouse button); GetKeyDown is true during the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            if (held.Add(key))
            {
                pressedThisFrame.Add(key);
            }
        }

        /// <summary>Stand-in only: releases a held key.</summary>
        public static void ReleaseKey(KeyCode key)
        {
            held.Remove(key);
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
        }

        /// <summary>Called by Engine.Reset: no key held, pointer at (0, 0).</summary>
        internal static void Reset()
        {
            held.Clear();
            pressedThisFrame.Clear();
            currentMousePosition = Vector3.zero;
        }
    }
}
