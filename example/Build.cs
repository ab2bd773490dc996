using System.Collections.Generic;
using IxlaVel.Gaming.Engine;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Helpers the level builders use to make objects as the editor would: quads with a renderer,
    /// texts, buttons with their event lists, cameras.
    /// </summary>
    public static class Build
    {
        /// <summary>
        /// An empty object under the parent at the local position.
        /// </summary>
        public static GameObject Node(string name, Transform parent, float x, float y)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        /// <summary>
        /// A quad of the given size with its own material, textured with texture when one is named.
        /// </summary>
        public static GameObject Quad(string name, Transform parent, float x, float y, float width, float height, string texture = null)
        {
            GameObject go = Node(name, parent, x, y);
            go.transform.localScale = new Vector3(width, height, 1);
            MeshRenderer r = go.AddComponent<MeshRenderer>();
            r.sharedMaterial = new Material(name);
            if (texture != null)
            {
                r.sharedMaterial.mainTexture = Blank(texture);
            }
            return go;
        }

        /// <summary>
        /// A texture of no image, known by its name.
        /// </summary>
        public static Texture2D Blank(string name)
        {
            Texture2D t = new Texture2D(1, 1);
            t.name = name;
            return t;
        }

        /// <summary>
        /// A text mesh with its renderer.
        /// </summary>
        public static TextMesh Text(string name, Transform parent, float x, float y, string text)
        {
            GameObject go = Node(name, parent, x, y);
            go.AddComponent<MeshRenderer>();
            TextMesh t = go.AddComponent<TextMesh>();
            t.text = text;
            return t;
        }

        /// <summary>
        /// Events for a button list: one that posts the function with the data.
        /// </summary>
        public static ButtonEvents Event(string function, string data, bool sound = false, int clip = -1)
        {
            return new ButtonEvents { Function = function, EventData = new ButtonEventArgs { Data = data }, IsSound = sound, SFXClipNo = clip };
        }

        /// <summary>
        /// A Button on the quad, on the layer, read through the camera, whose click posts the events.
        /// </summary>
        public static Button Button(GameObject quad, string layer, Camera camera, params ButtonEvents[] click)
        {
            Button b = quad.AddComponent<Button>();
            b.Layer = layer;
            b.camMain = camera;
            b.DownEvent = new List<ButtonEvents>();
            b.PressEvent = new List<ButtonEvents>();
            b.UpEvent = new List<ButtonEvents>();
            b.ClickCancel = new List<ButtonEvents>();
            b.Click = new List<ButtonEvents>(click);
            b.DoubleClick = new List<ButtonEvents>();
            b.GotFocus = new List<ButtonEvents>();
            b.LostFocus = new List<ButtonEvents>();
            return b;
        }

        /// <summary>
        /// A labelled button quad: the quad, its text child named Label, and its Button.
        /// </summary>
        public static Button LabelledButton(string name, Transform parent, float x, float y, float width, float height, string label, string layer, Camera camera, params ButtonEvents[] click)
        {
            GameObject quad = Quad(name, parent, x, y, width, height, name);
            Text("Label", quad.transform, 0, 0, label);
            return Button(quad, layer, camera, click);
        }

        /// <summary>
        /// An orthographic camera at the point, looking along +z (or -z when flipped), tagged.
        /// </summary>
        public static Camera Camera(string name, string tag, float x, float y, float size, bool flipped = false)
        {
            GameObject go = new GameObject(name);
            go.tag = tag;
            go.transform.position = new Vector3(x, y, flipped ? 10 : -10);
            if (flipped)
            {
                go.transform.eulerAngles = new Vector3(0, 180, 0);
            }
            Camera cam = go.AddComponent<Camera>();
            cam.orthographicSize = size;
            return cam;
        }
    }
}
