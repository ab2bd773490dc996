/*
 * Turns pointer input into named notifications for one on-screen button. In each Update where
 * GameEngine.CurrentLayer matches Layer, it recomputes the button's screen rect from its renderer
 * and camera. It then tests the IxlaVelInputBase hover, down, pressed and up positions against
 * that rect and posts every entry of each matching list through NotificationCentre. A down inside
 * the rect arms a click. An up inside fires Click, and DoubleClick if the previous click was close
 * enough. Moving the pointer out first fires ClickCancel instead. Hover entry and exit also swap
 * the renderer's main texture and post GotFocus or LostFocus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// Screen button. Each frame it hit-tests its renderer's screen rect against the
    /// IxlaVelInputBase positions. It then posts the notifications from the matching event list.
    /// </summary>
    public abstract class ButtonBase : MonoBehaviour
    {
        #region Variables

        /// <summary>
        /// Every list is walked with foreach, so each must be non-null, and so must each entry's
        /// EventData. A sound notification is posted only for Down, Press, Up and Click entries,
        /// never for focus, cancel or double-click entries.
        /// </summary>
        public List<ButtonEvents> DownEvent;
        public List<ButtonEvents> PressEvent;
        public List<ButtonEvents> UpEvent;
        public List<ButtonEvents> ClickCancel;
        public List<ButtonEvents> Click;
        public List<ButtonEvents> DoubleClick;
        public List<ButtonEvents> GotFocus;
        public List<ButtonEvents> LostFocus;
        /// <summary>
        /// Swapped into the renderer's "_MainTex": hover texture on pointer entry, this one on
        /// exit. A slot left unassigned skips its swap.
        /// </summary>
        public Texture ButtonTexture;
        public Texture ButtonHoverTexture;
        /// <summary>
        /// Compared to GameEngine.CurrentLayer ignoring case. The button ignores all input while
        /// another layer is current.
        /// </summary>
        public string Layer = "Base";

        public Camera camMain;
        /// <summary>
        /// Passed to GameEngine.GetBoundingRect with the renderer and camera whenever the hit rect
        /// is rebuilt.
        /// </summary>
        public Rect TouchBuffer = new Rect(0, 0, 0, 0);

        /// <summary>
        /// Screen-space hit rect, rebuilt by DrawRect and pushed off screen by OnBecameInvisible.
        /// </summary>
        Rect rectButton;
        /// <summary>
        /// Set on entry and cleared on exit, so GotFocus and LostFocus fire once per crossing
        /// rather than every frame.
        /// </summary>
        bool isMouseIn = false;
        /// <summary>
        /// Armed by a down inside the rect. Cleared by an up inside (after Click) or by the pointer
        /// leaving (with ClickCancel).
        /// </summary>
        bool isClickStarts = false;

        /// <summary>
        /// Both times start at 0, so a first click at Time.time of 0.5 s or less already counts as
        /// a double click.
        /// </summary>
        float clickTime;
        float lastClickTime;

        #endregion

        #region MonoBehaviour Callbacks

        /// <summary>
        /// Keeps an inspector-assigned camera. Otherwise it takes the first camera found whose
        /// object is tagged "GUICamera"; with none, camMain stays null.
        /// </summary>
        void Awake()
        {
            if (null == camMain)
            {
                Camera[] cams = FindObjectsOfType<Camera>();
                foreach (Camera cam in cams)
                {
                    if (cam.gameObject.CompareTag("GUICamera"))
                    {
                        camMain = cam;
                        break;
                    }
                }
            }
        }

        // Use this for initialization
        void Start()
        {
            DrawRect();
        }

        // Update is called once per frame
        void Update()
        {
            // ToLower on both sides makes "Base" and "base" the same layer.
            if ( GameEngine.CurrentLayer.ToLower() != Layer.ToLower())
            {         
                return;
            }

            // Rebuilt every frame so the hit area follows a button that moves or scales.
            DrawRect();

            // Entry is detected from the hover position only. The isMouseIn test keeps this to the
            // first frame inside.
            if (rectButton.Contains(IxlaVelInputBase.MousePosition)  && !isMouseIn)
            {
                if (ButtonHoverTexture != false && !isMouseIn)
                {
                    this.gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", ButtonHoverTexture);
                }

                isMouseIn = true;
                foreach (ButtonEvents evnt in GotFocus)
                {
                    // An entry whose Data is empty but which has an ExtraGameObject is posted with
                    // no payload. Any other entry is stamped with this object and component as
                    // Container and Sender, then posted with its EventData.
                    if (string.IsNullOrEmpty(evnt.EventData.Data) && evnt.EventData.ExtraGameObject != null)
                    {
                        NotificationCentre.PostNotification(new Notification(this, evnt.Function));
                    }
                    else
                    {
                        evnt.EventData.Container = gameObject;
                        evnt.EventData.Sender = this;
                        NotificationCentre.PostNotification(new Notification(this, evnt.Function, evnt.EventData));
                    }
                }
            }

            // Arms the click before the Down entries are posted.
            if (rectButton.Contains(IxlaVelInputBase.TouchDown))
            {
                isClickStarts = true;
                foreach (ButtonEvents evnt in DownEvent)
                {
                    if (string.IsNullOrEmpty(evnt.EventData.Data) && evnt.EventData.ExtraGameObject != null)
                    {
                        NotificationCentre.PostNotification(new Notification(this, evnt.Function));
                    }
                    else
                    {
                        evnt.EventData.Container = gameObject;
                        evnt.EventData.Sender = this;
                        NotificationCentre.PostNotification(new Notification(this, evnt.Function, evnt.EventData));
                    }

                    // The sound request goes out after the entry's own notification, passing
                    // SFXClipNo under the "AudioPlaySFX" name.
                    if (evnt.IsSound)
                    {
                        NotificationCentre.PostNotification(new Notification(this, "AudioPlaySFX", evnt.SFXClipNo));
                    }
                }
            }

            // Unlike the one-shot enter and exit events, this fires in every frame where
            // TouchPressed lies inside the rect.
            if (rectButton.Contains(IxlaVelInputBase.TouchPressed))
            {
                foreach (ButtonEvents evnt in PressEvent)
                {
                    if (string.IsNullOrEmpty(evnt.EventData.Data) && evnt.EventData.ExtraGameObject != null)
                    {
                        NotificationCentre.PostNotification(new Notification(this, evnt.Function));
                    }
                    else
                    {
                        evnt.EventData.Container = gameObject;
                        evnt.EventData.Sender = this;
                        NotificationCentre.PostNotification(new Notification(this, evnt.Function, evnt.EventData));
                    }

                    if (evnt.IsSound)
                    {
                        NotificationCentre.PostNotification(new Notification(this, "AudioPlaySFX", evnt.SFXClipNo));
                    }
                }
            }

            // Up entries fire whether or not the press began on this button. Only Click and
            // DoubleClick require the armed flag.
            if (rectButton.Contains(IxlaVelInputBase.TouchUp))
            {
                foreach (ButtonEvents evnt in UpEvent)
                {
                    if (string.IsNullOrEmpty(evnt.EventData.Data) && evnt.EventData.ExtraGameObject != null)
                    {
                        NotificationCentre.PostNotification(new Notification(this, evnt.Function));
                    }
                    else
                    {
                        evnt.EventData.Container = gameObject;
                        evnt.EventData.Sender = this;
                        NotificationCentre.PostNotification(new Notification(this, evnt.Function, evnt.EventData));
                    }

                    if (evnt.IsSound)
                    {
                        NotificationCentre.PostNotification(new Notification(this, "AudioPlaySFX", evnt.SFXClipNo));
                    }
                }

                if (isClickStarts)
                {
                    clickTime = Time.time;               
                    foreach (ButtonEvents evnt in Click)
                    {
                        if (string.IsNullOrEmpty(evnt.EventData.Data) && evnt.EventData.ExtraGameObject != null)
                        {
                            NotificationCentre.PostNotification(new Notification(this, evnt.Function));
                        }
                        else
                        {
                            evnt.EventData.Container = gameObject;
                            evnt.EventData.Sender = this;
                            NotificationCentre.PostNotification(new Notification(this, evnt.Function, evnt.EventData));
                        }

                        if (evnt.IsSound)
                        {
                            NotificationCentre.PostNotification(new Notification(this, "AudioPlaySFX", evnt.SFXClipNo));
                        }
                    }

                    // Example: clicks ending at Time.time 10.0 and 10.4 differ by 0.4 ≤ 0.5, so
                    // the second also posts DoubleClick. A third click at 11.2 differs by 0.8, so
                    // it does not.
                    if (clickTime - lastClickTime <= 0.5f)
                    {                      
                        foreach (ButtonEvents evnt in DoubleClick)
                        {
                            if (string.IsNullOrEmpty(evnt.EventData.Data) && evnt.EventData.ExtraGameObject != null)
                            {
                                NotificationCentre.PostNotification(new Notification(this, evnt.Function));
                            }
                            else
                            {
                                evnt.EventData.Container = gameObject;
                                evnt.EventData.Sender = this;
                                NotificationCentre.PostNotification(new Notification(this, evnt.Function, evnt.EventData));
                            }
                        }
                    }


                    // Recorded after every click, so three quick clicks post DoubleClick on both
                    // the second and the third.
                    lastClickTime = clickTime;
                }
                // Disarms even when no click was armed, so the next click needs a fresh down
                // inside the rect.
                isClickStarts = false;
            }

            // Exit and cancel both test the hover position, not the touch positions.
            if (!rectButton.Contains(IxlaVelInputBase.MousePosition))
            {
                if (isMouseIn)
                {
                    if (ButtonTexture != false)
                    {
                        this.gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", ButtonTexture);
                    }

                    isMouseIn = false;
                    foreach (ButtonEvents evnt in LostFocus)
                    {
                        if (string.IsNullOrEmpty(evnt.EventData.Data) &&
                            evnt.EventData.ExtraGameObject != null)
                        {
                            NotificationCentre.PostNotification(new Notification(this, evnt.Function));
                        }
                        else
                        {
                            evnt.EventData.Container = gameObject;
                            evnt.EventData.Sender = this;
                            NotificationCentre.PostNotification(new Notification(this, evnt.Function, evnt.EventData));
                        }
                    }
                }
                // Leaving the rect while armed cancels the click, so a later up back inside posts
                // Up entries but no Click.
                if (isClickStarts)
                {
                    isClickStarts = false;
                    foreach (ButtonEvents evnt in ClickCancel)
                    {
                        if (string.IsNullOrEmpty(evnt.EventData.Data) && evnt.EventData.ExtraGameObject != null)
                        {
                            NotificationCentre.PostNotification(new Notification(this, evnt.Function));
                        }
                        else
                        {
                            evnt.EventData.Container = gameObject;
                            evnt.EventData.Sender = this;
                            NotificationCentre.PostNotification(new Notification(this, evnt.Function, evnt.EventData));
                        }
                    }
                }

            }
        }

        #endregion

        #region Extraneous

        void DrawRect()
        {
            // The rect comes from GameEngine.GetBoundingRect using the renderer on this object, so
            // the button needs a Renderer.
            rectButton = GameEngine.GetBoundingRect(transform.GetComponent<Renderer>(), camMain, TouchBuffer);
        }

        void OnBecameVisible()
        {
            // Rebuilds the rect as soon as the renderer becomes visible again, before the next
            // Update.
            DrawRect();
        }

        void OnBecameInvisible()
        {
            // Huge negative position and size put the rect outside any screen point, so hidden
            // buttons react to no input.
            rectButton = new Rect(-(int.MaxValue), -int.MaxValue, -int.MaxValue, -int.MaxValue);
        }

        #endregion
    }
}
