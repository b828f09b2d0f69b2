/*
 * Stand-ins for the Unity components and assets that this project's scripts use: cameras, lights,
 * audio, particles, renderers, sprites. Written for this project; nothing is drawn or heard.
 */
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);

        // The first enabled camera tagged MainCamera.
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float range = 10;
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        bool playing;
        float startedAt;

        public float time => playing ? Time.unscaledTime - startedAt : 0;

        // A clip that does not loop stops once its length has played.
        public bool isPlaying => playing && (loop || clip == null || time < clip.length);

        public void Play()
        {
            playing = enabled && gameObject.activeInHierarchy;
            startedAt = Time.unscaledTime;
        }

        public void Stop() => playing = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Renderer : Component
    {
        public bool enabled = true;

        /// <summary>The box of the mesh around the object's origin; a stand-in sets it in code.</summary>
        public Bounds localBounds = new Bounds(Vector3.zero, Vector3.one);

        public Bounds bounds => Engine.Box(transform, localBounds.center, localBounds.size);
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
    }

    public class Sprite : Object
    {
    }
}
