// Replacement for Standard Assets' cross-platform input (UnityStandardAssets.CrossPlatformInput): virtual buttons
// that are pressed and released by name, and the on-screen joystick's resting position. No touch input is read.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly HashSet<string> pressed = new HashSet<string>();

        public static void SetButtonDown(string name) => pressed.Add(name);
        public static void SetButtonUp(string name) => pressed.Remove(name);
        public static bool GetButton(string name) => pressed.Contains(name);
    }

    public class Joystick : MonoBehaviour
    {
        public Vector3 m_StartPos;

        void Start()
        {
            m_StartPos = transform.position;
        }
    }
}
