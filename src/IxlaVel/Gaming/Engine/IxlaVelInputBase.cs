using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// The one-finger input the engine's buttons read, in screen pixels. Each point is InvalidTouch
    /// on frames where it does not apply.
    /// </summary>
    public static class IxlaVelInputBase
    {
        /// <summary>
        /// A point no rect on the screen contains.
        /// </summary>
        public static readonly Vector2 InvalidTouch = new Vector2(float.MinValue, float.MinValue);

        /// <summary>
        /// Where the finger touched down, on that frame only.
        /// </summary>
        public static Vector2 TouchDown
        {
            get { return Input.GetMouseButtonDown(0) ? (Vector2)Input.mousePosition : InvalidTouch; }
        }

        /// <summary>
        /// Where the finger is, on every frame it is held down.
        /// </summary>
        public static Vector2 TouchPressed
        {
            get { return Input.GetMouseButton(0) ? (Vector2)Input.mousePosition : InvalidTouch; }
        }

        /// <summary>
        /// Where the finger left the screen, on that frame only.
        /// </summary>
        public static Vector2 TouchUp
        {
            get { return Input.GetMouseButtonUp(0) ? (Vector2)Input.mousePosition : InvalidTouch; }
        }

        /// <summary>
        /// Where the finger is while it touches the screen, up to the frame it leaves.
        /// </summary>
        public static Vector2 MousePosition
        {
            get { return Input.GetMouseButton(0) || Input.GetMouseButtonUp(0) ? (Vector2)Input.mousePosition : InvalidTouch; }
        }
    }
}
