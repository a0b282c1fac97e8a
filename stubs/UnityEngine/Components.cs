// Stand-in for the Unity engine, not Unity itself: the built-in components that src/ uses, with no
// rendering, sound or physics. Particles and audio keep only whether they play.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Orthographic, size 5; the point conversions use its position, size and aspect.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Gives the first Camera on an active object, whatever its tag or enabled state, unlike
        /// Unity, which gives the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();

        public float aspect { get; set; } = (float)Screen.width / Screen.height;

        public float orthographicSize { get; set; } = 5;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var eye = transform.position;
            return new Vector3(eye.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                eye.y + (position.y / Screen.height * 2 - 1) * orthographicSize, eye.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var eye = transform.position;
            return new Vector3(((position.x - eye.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
                ((position.y - eye.y) / orthographicSize + 1) / 2 * Screen.height, position.z - eye.z);
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; } = new Material();

        public int sortingOrder { get; set; }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);

        public bool flipX { get; set; }

        public Sprite sprite { get; set; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider : Component
    {
    }
}
