// Stand-in for DOTween's extension classes (DG.Tweening: TweenSettingsExtensions, TweenExtensions, ShortcutExtensions).
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Put(s.Duration, t, null);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.Put(atPosition, t, null);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            s.Put(s.Duration, null, callback);
            return s;
        }

        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
        {
            s.Put(atPosition, null, callback);
            return s;
        }

        /// <summary>Moves everything already in the sequence later by `interval`.</summary>
        public static Sequence PrependInterval(this Sequence s, float interval)
        {
            s.Shift(interval);
            return s;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        // Easing shapes only the in-between values, which nothing reads; ids are never looked up.
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>
        /// Jumps to the end: every target takes its end value and OnComplete fires, but a sequence's own
        /// Append/InsertCallbacks (and the OnCompletes of tweens inside it) do not, as DOTween's Complete() = Complete(false).
        /// </summary>
        public static void Complete(this Tween t)
        {
            if (t.complete || t.killed)
            {
                return;
            }
            t.Goto(t.Duration, false);
            DOTween.active.Remove(t);
            if (t.onComplete != null)
            {
                t.onComplete();
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new Tweener(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        /// <summary>The arc is not drawn: the target moves straight and lands on endValue.</summary>
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Sequence s = DOTween.Sequence();
            s.target = target;
            return s.Append(target.DOMove(endValue, duration));
        }

        // A shake ends where it started, so it only takes time.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false)
        {
            return new Tweener(target, null, null, Vector3.zero, duration);
        }

        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90, int vibrato = 10, float randomness = 90)
        {
            return new Tweener(target, null, null, Vector3.zero, duration);
        }

        /// <summary>Stops the running tweens on this target where they are (or completes them first); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in DOTween.active.ToArray())
            {
                if (ReferenceEquals(t.target, target) && !t.complete && !t.killed)
                {
                    if (complete)
                    {
                        t.Complete();
                    }
                    t.killed = true;
                    DOTween.active.Remove(t);
                    n++;
                }
            }
            return n;
        }
    }
}
