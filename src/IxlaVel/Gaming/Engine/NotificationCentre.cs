using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// Delivers notifications by name to the components that observe that name. Each live observer's
    /// game object gets a SendMessage of the name with the notification's data as its one argument.
    /// </summary>
    public static class NotificationCentre
    {
        #region Variables

        static readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

        #endregion

        #region Custom Methods

        /// <summary>
        /// Registers the observer for the notification name; registering twice changes nothing.
        /// </summary>
        public static void AddObserver(Component observer, string name)
        {
            List<Component> list;
            if (!observers.TryGetValue(name, out list))
            {
                list = new List<Component>();
                observers[name] = list;
            }
            if (!list.Contains(observer))
            {
                list.Add(observer);
            }
        }

        public static void PostNotification(Component sender, string name)
        {
            PostNotification(new Notification(sender, name));
        }

        /// <summary>
        /// Sends the notification to every live observer of its name, once per game object;
        /// destroyed observers are dropped, inactive ones are skipped.
        /// </summary>
        public static void PostNotification(Notification notification)
        {
            List<Component> list;
            if (!observers.TryGetValue(notification.name, out list))
            {
                return;
            }
            list.RemoveAll(o => o == null);
            foreach (GameObject target in list.Select(o => o.gameObject).Distinct().ToList())
            {
                if (target != null)
                {
                    target.SendMessage(notification.name, notification.data, SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// A named message from a sender, with optional data for the receiving method.
    /// </summary>
    public class Notification
    {
        public Component sender;
        public string name;
        public object data;

        public Notification(Component sender, string name)
        {
            this.sender = sender;
            this.name = name;
            data = null;
        }

        public Notification(Component sender, string name, object data)
        {
            this.sender = sender;
            this.name = name;
            this.data = data;
        }
    }
}
