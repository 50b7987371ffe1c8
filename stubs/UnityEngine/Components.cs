// Stand-in for the Unity engine (not Unity's code): the built-in components and assets that the
// game's scripts use. No physics, renderer or sound device runs behind them.
namespace UnityEngine
{
    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        /// <summary>World bounds: centre at position + offset x scale, size x scale.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position + Vector3.Scale(new Vector3(offset.x, offset.y), scale), Vector3.Scale(new Vector3(size.x, size.y), scale));
            }
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1;
        /// <summary>No physics runs, so the force moves nothing.</summary>
        public void AddForce(Vector2 force) { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class SpriteRenderer : Component
    {
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Plays nothing: it prints each clip and keeps the one that played last and the volume it played at.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip lastClip;
        public float lastVolume;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            lastClip = clip;
            lastVolume = volume * volumeScale;
            Debug.Log("Sound: " + clip.name + " at volume " + lastVolume);
        }
    }

    /// <summary>Has a size only: with no renderer, ReadPixels and Apply draw nothing.</summary>
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }

        /// <summary>As in Unity, the screen holds the frame only once it is drawn, at the end of the frame;
        /// read before that, it gives an error and not the frame.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            if (!Host.drawn) Debug.Log("Error: ReadPixels outside the drawn frame: the screenshot is not the screen.");
        }
        public void Apply() { }
    }
}
