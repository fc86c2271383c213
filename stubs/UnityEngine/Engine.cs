// Stand-in for Unity's engine (UnityEngine): the host's frame loop, which Unity itself runs. Its two
// calls are the stand-in's own: Run steps the scene for a while, Clear empties it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    /// <summary>
    /// Runs the scene frame by frame at a fixed step, or clears it for the next scene.
    /// </summary>
    public static class Engine {
        internal class Routine {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public float at;
        }

        const float step = .02f;
        internal static readonly List<Routine> routines = new List<Routine>();

        /// <summary>
        /// Runs the frames of this many seconds, one frame at least.
        /// </summary>
        public static void Run(float seconds) {
            do {
                Frame();
            } while ((seconds -= step) > step / 2);
        }

        /// <summary>
        /// Destroys every object, so that the next scene starts fresh.
        /// </summary>
        public static void Clear() {
            GameObject.all.ToList().ForEach(Object.Destroy);
            routines.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            Time.time = 0;
        }

        internal static void Start(MonoBehaviour owner, string name, IEnumerator body) {
            var routine = new Routine { owner = owner, name = name, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine routine) {
            if (routine.body.MoveNext()) {
                routine.at = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
            else {
                routines.Remove(routine);
            }
        }

        static void Frame() {
            Time.deltaTime = step;
            Time.time += step;
            foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => !b.awoken)) {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.awoken && b.enabled && !b.started)) {
                b.started = true;
                b.Call("Start");
            }
            foreach (Rigidbody body in Live<Rigidbody>()) {
                body.velocity.y -= 9.81f * step;
                body.transform.position += body.velocity * step;
            }
            foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.enabled && b.started)) {
                b.Call("Update");
            }
            foreach (Routine r in routines.ToArray().Where(r => routines.Contains(r) && Time.time >= r.at)) {
                if (r.owner) {
                    Resume(r);
                }
                else {
                    routines.Remove(r);
                }
            }
            DG.Tweening.DOTween.Step(step);
            foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.enabled && b.started)) {
                b.Call("LateUpdate");
            }
        }

        static IEnumerable<T> Live<T>() {
            return GameObject.all.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>().ToArray());
        }
    }

    public static class Time {
        public static float time, deltaTime;
    }
}
