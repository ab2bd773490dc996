// Stand-ins for Unity's Texture, Texture2D, Material, Renderer, MeshRenderer, TextMesh, Camera,
// Collider, BoxCollider, AudioSource, AudioClip, ParticleSystem and Animation: the state the
// scripts read and write, with nothing drawn.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// A texture: a name and a size.
    /// </summary>
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>
    /// A texture that holds its image file's bytes.
    /// </summary>
    public class Texture2D : Texture
    {
        byte[] data;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            name = string.Empty;
        }

        /// <summary>
        /// Keeps the PNG or JPG bytes and reads the size from the PNG header; true when there are
        /// bytes to keep.
        /// </summary>
        public bool LoadImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return false;
            }
            data = bytes;
            if (bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
            {
                width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
                height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            }
            return true;
        }

        public byte[] EncodeToPNG() { return data == null ? new byte[0] : (byte[])data.Clone(); }

        internal static Texture2D FromFile(string path)
        {
            Texture2D t = new Texture2D(2, 2);
            t.LoadImage(File.ReadAllBytes(path));
            t.name = Path.GetFileNameWithoutExtension(path);
            return t;
        }
    }

    /// <summary>
    /// A material: its colour and its textures by property name, "_MainTex" the main one.
    /// </summary>
    public class Material : Object
    {
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Color color = Color.white;

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public Material(string name)
        {
            this.name = name;
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Texture GetTexture(string propertyName)
        {
            Texture t;
            return textures.TryGetValue(propertyName, out t) ? t : null;
        }

        public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
    }

    /// <summary>
    /// What makes an object visible: enabled, its materials, and bounds of a unit quad under its
    /// transform.
    /// </summary>
    public class Renderer : Component
    {
        Material shared;
        bool ownsMaterial;

        public bool enabled = true;

        /// <summary>
        /// This renderer's own material: the shared one is copied on first use.
        /// </summary>
        public Material material
        {
            get
            {
                if (!ownsMaterial)
                {
                    shared = shared == null ? new Material("Default-Material") : new Material(shared);
                    shared.name = shared.name.EndsWith(" (Instance)") ? shared.name : shared.name + " (Instance)";
                    ownsMaterial = true;
                }
                return shared;
            }
            set
            {
                shared = value;
                ownsMaterial = false;
            }
        }

        public Material sharedMaterial
        {
            get { return shared; }
            set
            {
                shared = value;
                ownsMaterial = false;
            }
        }

        /// <summary>
        /// The world box around the unit quad (-0.5 to 0.5 in x and y) under this transform.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
                Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
                foreach (Vector3 corner in new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) })
                {
                    Vector3 w = transform.TransformPoint(corner);
                    min = Vector3.Min(min, w);
                    max = Vector3.Max(max, w);
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }

        internal void AfterClone() { ownsMaterial = false; }
    }

    public class MeshRenderer : Renderer
    {
    }

    /// <summary>
    /// A 3D text: its string, colour and layout settings. As in Unity, a null text reads back as
    /// an empty string.
    /// </summary>
    public class TextMesh : Component
    {
        string content = string.Empty;

        public string text
        {
            get { return content; }
            set { content = value ?? string.Empty; }
        }

        public float characterSize = 1f;
    }

    /// <summary>
    /// A camera looking along its forward axis. Only orthographic projection is simulated: the
    /// view is 2 x orthographicSize high and as wide as the screen's aspect makes it.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public int cullingMask = -1;

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>
        /// A screen point in pixels (origin bottom left; z is the distance along the view) to the
        /// world.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float vx = position.x / Screen.width - 0.5f;
            float vy = position.y / Screen.height - 0.5f;
            Transform t = transform;
            return t.position + t.right * (vx * 2f * orthographicSize * aspect) + t.up * (vy * 2f * orthographicSize) + t.forward * position.z;
        }

        /// <summary>
        /// A world point to screen pixels, with z its distance along the view.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 d = position - t.position;
            float vx = Vector3.Dot(d, t.right) / (2f * orthographicSize * aspect) + 0.5f;
            float vy = Vector3.Dot(d, t.up) / (2f * orthographicSize) + 0.5f;
            return new Vector3(vx * Screen.width, vy * Screen.height, Vector3.Dot(d, t.forward));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(origin, transform.forward);
        }
    }

    /// <summary>
    /// Base of the colliders the physics raycast tests.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A box around center with size, in the object's local space; a unit quad's box by default.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = new Vector3(1f, 1f, 0f);
    }

    /// <summary>
    /// A sound clip, known by its name and length.
    /// </summary>
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>
    /// Plays a clip: printed as the device stand-in with the clip's name, pitch and volume.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("[Audio] play " + (clip != null ? clip.name : "nothing") + " pitch " + pitch + " volume " + volume);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log("[Audio] play " + (oneShot != null ? oneShot.name : "nothing") + " pitch " + pitch + " volume " + volume);
        }
    }

    /// <summary>
    /// A particle emitter; its particles are not simulated.
    /// </summary>
    public class ParticleSystem : Component
    {
    }

    /// <summary>
    /// A named animation's state; only its speed is kept.
    /// </summary>
    public class AnimationState
    {
        public float speed = 1f;
        public string name;
    }

    /// <summary>
    /// Legacy animation: remembers the clip played last; nothing is animated.
    /// </summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public string lastPlayed;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s))
                {
                    s = new AnimationState { name = name };
                    states[name] = s;
                }
                return s;
            }
        }

        public bool Play(string animation)
        {
            lastPlayed = animation;
            return true;
        }
    }
}
