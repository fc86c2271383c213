// Stand-in for Unity's engine (UnityEngine): the built-in components that the scripts use. Sound,
// animation and particles are the renderer's and the device's part: they print what they are asked
// to play or show, and keep the state that callers read.
namespace UnityEngine {
    public class Mesh : Object {
        public Bounds bounds;
    }

    public class MeshFilter : Component {
        public Mesh sharedMesh;
    }

    public class Collider : Component {
    }

    public class BoxCollider : Collider {
    }

    /// <summary>
    /// Falls under gravity each frame.
    /// </summary>
    public class Rigidbody : Component {
        public float mass = 1;
        internal Vector3 velocity;
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
            Debug.Log(gameObject.name + ": plays " + clip.name);
        }

        public void PlayOneShot(AudioClip oneShot) => Debug.Log(gameObject.name + ": plays " + oneShot.name);
    }

    public class Animator : Behaviour {
        public void SetTrigger(string trigger) => Debug.Log(gameObject.name + ": trigger " + trigger);
    }

    public class ParticleSystem : Component {
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
            Debug.Log(gameObject.name + ": particles on");
        }

        public void Stop() {
            isPlaying = false;
            Debug.Log(gameObject.name + ": particles off");
        }
    }
}
