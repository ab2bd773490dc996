/*
 * Data for one button event entry: notification name, payload and optional sound clip.
 */
namespace IxlaVel.Gaming.Engine
{
    [System.Serializable]
    public class ButtonEvents
    {
        /// <summary>
        /// When true, ButtonBase also posts "AudioPlaySFX" with SFXClipNo after Function.
        /// </summary>
        public bool IsSound = false;
        public int SFXClipNo = -1;
        public string Function = string.Empty;
        public ButtonEventArgs EventData;
    }
}
