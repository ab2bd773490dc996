using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// The payload a button event carries: its Data string, the component that sent it, the game
    /// object it came from and an optional extra object set in the inspector.
    /// </summary>
    [System.Serializable]
    public class ButtonEventArgs
    {
        public string Data = string.Empty;
        public Component Sender;
        public GameObject Container;
        public GameObject ExtraGameObject;

        public ButtonEventArgs()
        {
        }

        public ButtonEventArgs(Component sender, string data, GameObject container)
        {
            Sender = sender;
            Data = data;
            Container = container;
        }
    }
}
