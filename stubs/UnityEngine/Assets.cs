// Stand-in for the Unity engine's assets and their components (Texture2D, TextAsset, Resources,
// AudioSource, Renderer, Material, Camera), not the engine: no image is drawn and no sound is heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24,
        RGBA32
    }

    public enum TextureWrapMode
    {
        Repeat,
        Clamp
    }

    public class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }

        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// format and mipChain are ignored; Unity's Texture2D allocates its pixels in that format,
        /// with or without mipmaps.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        // Reads the size from a PNG's header; the pixels are not decoded.
        public bool LoadImage(byte[] data)
        {
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (data == null || data.Length < 24 || !data.AsSpan(0, 8).SequenceEqual(signature))
            {
                return false;
            }
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; private set; }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();

        // Loads from the Resources folder beside the running program, once per path and type.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.FullName + ":" + path;
            Object asset;
            if (sLoaded.TryGetValue(key, out asset))
            {
                return asset;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(file);
            if (systemTypeInstance == typeof(TextAsset) && Directory.Exists(dir))
            {
                foreach (string found in Directory.GetFiles(dir, Path.GetFileName(file) + ".*"))
                {
                    asset = new TextAsset(File.ReadAllBytes(found));
                }
            }
            else if (systemTypeInstance == typeof(Texture2D) && File.Exists(file + ".png"))
            {
                Texture2D texture = new Texture2D(0, 0, TextureFormat.RGBA32, false);
                texture.LoadImage(File.ReadAllBytes(file + ".png"));
                asset = texture;
            }
            else if (typeof(Component).IsAssignableFrom(systemTypeInstance) && File.Exists(file + ".json"))
            {
                Component component = new GameObject(Path.GetFileName(path), false).AddComponent(systemTypeInstance);
                using (JsonDocument json = JsonDocument.Parse(File.ReadAllText(file + ".json")))
                {
                    foreach (JsonProperty property in json.RootElement.EnumerateObject())
                    {
                        var field = systemTypeInstance.GetField(property.Name);
                        field.SetValue(component, property.Value.Deserialize(field.FieldType));
                    }
                }
                asset = component;
            }
            if (asset != null)
            {
                asset.name = Path.GetFileName(path);
                sLoaded[key] = asset;
            }
            return asset;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public float volume { get; set; }

        public float spatialBlend { get; set; }

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Only sets the flag, which stays true until Stop; in Unity, isPlaying turns false by
        /// itself once the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Shader : Object
    {
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
        }

        /// <summary>
        /// Copies only the shader, main texture and offset, where Unity's copy constructor copies
        /// every property of the source.
        /// </summary>
        public Material(Material source)
        {
            shader = source.shader;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
        }

        public Shader shader { get; set; }

        public Texture mainTexture { get; set; }

        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        private Material mOwnMaterial;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial { get; set; }

        // The first read makes the renderer its own copy of the shared material, as in Unity.
        public Material material
        {
            get
            {
                if (sharedMaterial != null && !ReferenceEquals(mOwnMaterial, sharedMaterial))
                {
                    mOwnMaterial = new Material(sharedMaterial);
                    sharedMaterial = mOwnMaterial;
                }
                return sharedMaterial;
            }
            set
            {
                mOwnMaterial = value;
                sharedMaterial = value;
            }
        }
    }

    // An orthographic camera: one world unit a pixel, centred on the camera's position.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Returns the first enabled camera on an active object, in scene order; Unity's
            // Camera.main takes the first enabled camera tagged MainCamera.
            get
            {
                foreach (GameObject go in GameObject.sScene)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled && go.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.localPosition;
            return new Vector3(centre.x + position.x - Screen.width / 2f, centre.y + position.y - Screen.height / 2f, centre.z + position.z);
        }
    }
}
