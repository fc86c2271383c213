// Replacement for DOTween (DG.Tweening), an outside Unity asset that no registry serves: the tweens
// that the scripts start, stepped by the engine stand-in's frames.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
    /// <summary>
    /// Moves a value from where it was to its end over a duration; a 0 duration sets it at once.
    /// </summary>
    public class Tween {
        internal object target;
        internal float duration, elapsed;
        internal System.Action<float> apply;
        System.Action onComplete;

        public Tween OnComplete(System.Action action) {
            onComplete = action;
            return this;
        }

        internal void Finish() {
            DOTween.tweens.Remove(this);
            apply(1);
            onComplete?.Invoke();
        }
    }

    public static class DOTween {
        internal static readonly List<Tween> tweens = new List<Tween>();

        /// <summary>
        /// Ends the target's tweens at once and runs their callbacks.
        /// </summary>
        public static void Complete(object target) {
            tweens.Where(t => t.target == target).ToList().ForEach(t => t.Finish());
        }

        internal static Tween Add(object target, float duration, System.Action<float> apply) {
            var tween = new Tween { target = target, duration = duration, apply = apply };
            tweens.Add(tween);
            if (duration <= 0) {
                apply(1);
            }
            return tween;
        }

        internal static void Step(float deltaTime) {
            foreach (Tween t in tweens.ToArray().Where(tweens.Contains)) {
                t.elapsed += deltaTime;
                if (t.elapsed >= t.duration) {
                    t.Finish();
                }
                else {
                    t.apply(t.elapsed / t.duration);
                }
            }
        }
    }

    public static class ShortcutExtensions {
        /// <summary>
        /// Shakes the position about where it was, fading out, and leaves it there at the end.
        /// </summary>
        public static Tween DOShakePosition(this Transform transform, float duration, float strength, int vibrato, float randomness, bool snapping) {
            var last = new Vector3();
            return DOTween.Add(transform, duration, p => {
                Vector3 offset = p < 1 ? Random.insideUnitSphere * (strength * (1 - p)) : new Vector3();
                transform.position += offset - last;
                last = offset;
            });
        }

        public static Tween DOFade(this Image image, float endValue, float duration) {
            float from = image.color.a;
            return DOTween.Add(image, duration, p => image.color = new Color(image.color.r, image.color.g, image.color.b, from * (1 - p) + endValue * p));
        }

        public static Tween DOFillAmount(this Image image, float endValue, float duration) {
            float from = image.fillAmount;
            return DOTween.Add(image, duration, p => image.fillAmount = from * (1 - p) + endValue * p);
        }

        public static Tween DOColor(this Image image, Color endValue, float duration) {
            Color from = image.color;
            return DOTween.Add(image, duration, p => image.color = Color.Lerp(from, endValue, p));
        }
    }
}
