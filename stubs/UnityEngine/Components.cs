// Stand-in for the Unity engine's built-in components (UnityEngine): colliders, rigidbody, navigation
// agent, animation, audio, light and camera, with only the members the game's scripts call. They
// keep their state; nothing is simulated but the agent's straight walk.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public struct ContactPoint
    {
        public Collider thisCollider;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
    }

    /// <summary>While enabled, walks its transform straight toward the destination, stopping at stoppingDistance.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public Vector3 destination { get; set; }

        /// <summary>The straight distance left; one that has stopped reads exactly stoppingDistance.</summary>
        public float remainingDistance
        {
            get
            {
                float d = Vector3.Distance(transform.position, destination);
                return System.Math.Abs(d - stoppingDistance) < 0.001f ? stoppingDistance : d;
            }
        }

        void Update()
        {
            Vector3 way = destination - transform.position;
            float left = way.magnitude - stoppingDistance;
            if (left > 0.001f)
                transform.position += way * (System.Math.Min(left, speed * Time.deltaTime) / way.magnitude);
        }
    }

    /// <summary>Remembers the clip last played; that one counts as playing.</summary>
    public class Animation : Behaviour
    {
        public string lastPlayed { get; private set; }

        public bool Play(string animation)
        {
            lastPlayed = animation;
            return true;
        }

        public void CrossFade(string animation) { lastPlayed = animation; }
        public bool IsPlaying(string name) { return lastPlayed == name; }
        public bool isPlaying { get { return lastPlayed != null; } }
    }

    public class Animator : Behaviour
    {
        readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public IReadOnlyDictionary<string, bool> parameters { get { return bools; } }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    /// <summary>A plain top-down view: viewport x and y follow world x and z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x / (2 * orthographicSize) + 0.5f, d.z / (2 * orthographicSize) + 0.5f, -d.y);
        }
    }
}
