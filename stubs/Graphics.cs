// Stand-in of the Unity engine (not Unity itself): cameras, textures, renderers, animation, audio and
// plain physics. Nothing is drawn or heard; what a person would see or hear is printed as a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component { public bool enabled = true; }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();
        public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
        public float GetBlendShapeWeight(int index) => weights.TryGetValue(index, out float v) ? v : 0f;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true, loop, isPlaying;
        public void Play() { isPlaying = true; Console.WriteLine("sound: " + clip?.name + (loop ? " (loop)" : "")); }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip?.name); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class Canvas : Behaviour { }

    public class Collider : Component { public bool enabled = true; }
    public class CapsuleCollider : Collider { }
    public class Rigidbody : Component { }

    /// <summary>Moves over a flat floor at y = 0 and is grounded when on it.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded;

        /// <summary>
        /// No collider stops the motion, only the plane y = 0, so from y 0.2 a motion of (0, -0.5,
        /// 1) ends at y 0 and grounded, unlike Unity, which moves against the scene's colliders.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0f;
            if (isGrounded) { p.y = 0f; }
            transform.position = p;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public RenderTexture targetTexture;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public int pixelWidth => targetTexture?.width ?? Screen.width;
        public int pixelHeight => targetTexture?.height ?? Screen.height;

        /// <summary>No renderer: the target keeps its blank pixels.</summary>
        public void Render() { }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2) * position.z;
            var local = new Vector3((position.x / pixelWidth * 2 - 1) * h * pixelWidth / pixelHeight, (position.y / pixelHeight * 2 - 1) * h, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    /// <summary>Pixels as RGBA bytes, blank until something copies into them.</summary>
    public class Texture : Object
    {
        public int width, height;
        public byte[] pixels;
        protected Texture(int width, int height) { this.width = width; this.height = height; pixels = new byte[width * height * 4]; }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public RenderTexture(int width, int height, int depth) : base(width, height) { }
    }

    public enum TextureFormat { RGB24, RGBA32 }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height) { }

        /// <summary>Copies the rectangle of RenderTexture.active (the blank screen when none) to destX, destY.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture from = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
            {
                int to = ((destY + y) * width + destX) * 4, n = (int)source.width * 4;
                if (from == null) { Array.Clear(pixels, to, n); }
                else { Array.Copy(from.pixels, (((int)source.y + y) * from.width + (int)source.x) * 4, pixels, to, n); }
            }
        }

        /// <summary>
        /// Does nothing, since the pixels are already readable, where Unity uploads them to the
        /// GPU.
        /// </summary>
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            using var stream = new MemoryStream();
            new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }
    }

    public static class ScreenCapture
    {
        /// <summary>
        /// The texture holds only blank pixels, unlike Unity, which returns the rendered screen.
        /// </summary>
        public static Texture2D CaptureScreenshotAsTexture() => new Texture2D(Screen.width, Screen.height, TextureFormat.RGBA32, false);
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width; Screen.height = height;
            Console.WriteLine($"screen: {width}x{height} {(fullscreen ? "full screen" : "window")}");
        }
    }

    public static class QualitySettings
    {
        /// <summary>
        /// Only prints the index and nothing changes, unlike Unity, which switches the quality
        /// settings.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { Console.WriteLine("quality level: " + index); }
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Only here because SoundManager imports this namespace.</summary>
    public enum ShadowCastingMode { Off, On }
}
