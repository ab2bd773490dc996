using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// The formats GameEngine.Serialize writes.
    /// </summary>
    public enum SerializationType
    {
        XML
    }

    /// <summary>
    /// How IO.File.SearchRecoredFromData compares a column with the value searched for.
    /// </summary>
    public enum SearchOption
    {
        Equal
    }

    /// <summary>
    /// Shared engine state and helpers: the input layer, the network state, screen rects of
    /// renderers, serialization and the player's saved data.
    /// </summary>
    public static class GameEngine
    {
        #region Variables

        /// <summary>
        /// The layer that takes input now; a ButtonBase reacts only while its Layer matches.
        /// </summary>
        public static string CurrentLayer = "Base";

        #endregion

        #region Custom Methods

        public static bool IsInternetConnection()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        public static Rect GetBoundingRect(Renderer renderer, Camera camera)
        {
            return GetBoundingRect(renderer, camera, new Rect(0, 0, 0, 0));
        }

        /// <summary>
        /// The screen rect in pixels of the renderer's bounds seen through the camera, grown by the
        /// buffer: its x and y move the rect's lower left corner out, its width and height add to
        /// the size.
        /// </summary>
        public static Rect GetBoundingRect(Renderer renderer, Camera camera, Rect buffer)
        {
            Bounds bounds = renderer.bounds;
            Vector3 min = camera.WorldToScreenPoint(bounds.min);
            Vector3 max = camera.WorldToScreenPoint(bounds.max);
            float xMin = Math.Min(min.x, max.x) - buffer.x;
            float yMin = Math.Min(min.y, max.y) - buffer.y;
            float width = Math.Abs(max.x - min.x) + buffer.x + buffer.width;
            float height = Math.Abs(max.y - min.y) + buffer.y + buffer.height;
            return new Rect(xMin, yMin, width, height);
        }

        /// <summary>
        /// Writes the object as text; XML is written by DataContractSerializer, which handles the
        /// arrays of lists in the player's data.
        /// </summary>
        public static string Serialize(Type type, object value, SerializationType serializationType)
        {
            DataContractSerializer serializer = new DataContractSerializer(type);
            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = false }))
            {
                serializer.WriteObject(writer, value);
            }
            return text.ToString();
        }

        public static object Deserialize(Type type, string text, SerializationType serializationType)
        {
            DataContractSerializer serializer = new DataContractSerializer(type);
            using (XmlReader reader = XmlReader.Create(new StringReader(text)))
            {
                return serializer.ReadObject(reader);
            }
        }

        /// <summary>
        /// Keeps the player's data in PlayerPrefs under the user id.
        /// </summary>
        public static bool SavePlayerData(string userId, string data)
        {
            PlayerPrefs.SetString(userId, data);
            return true;
        }

        /// <summary>
        /// Reads the player's data saved under the user id; false when there is none.
        /// </summary>
        public static bool LoadPlayerData(string userId, out string data)
        {
            data = string.Empty;
            if (!PlayerPrefs.HasKey(userId))
            {
                return false;
            }
            data = PlayerPrefs.GetString(userId);
            return true;
        }

        /// <summary>
        /// A routine that waits the given seconds, to yield from a coroutine.
        /// </summary>
        public static IEnumerator Wait(float seconds)
        {
            yield return new WaitForSeconds(seconds);
        }

        #endregion
    }

    /// <summary>
    /// Small helpers on engine and system types.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// True when the value lies from min to max, both included.
        /// </summary>
        public static bool Between(this float value, float min, float max)
        {
            return value >= min && value <= max;
        }

        public static Rect GetBoundingRect(this Renderer renderer, Camera camera)
        {
            return GameEngine.GetBoundingRect(renderer, camera);
        }
    }
}
