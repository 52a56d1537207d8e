// Stand-in for DOTween (DG.Tweening: Tween, Tweener, Sequence, DOTween): tweens on one clock (Engine.Tick); Complete jumps to the end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutBack,
        OutExpo
    }

    public enum RotateMode
    {
        Fast
    }

    public abstract class Tween
    {
        // Times are compared with this slack, so a callback at 0.2 s fires on the frame that reaches 0.2 s.
        internal const float Eps = 1e-4f;

        internal object target;
        internal float delay;
        internal float elapsed;
        internal bool complete;
        internal bool killed;
        internal TweenCallback onComplete;

        internal abstract float Duration { get; }

        // Moves to time t (after the delay). Internal callbacks and nested OnCompletes fire only when `callbacks`.
        internal void Goto(float t, bool callbacks)
        {
            if (complete || killed || t + Eps < 0f)
            {
                return;
            }
            Apply(t, callbacks);
            if (t + Eps >= Duration)
            {
                complete = true;
                if (callbacks && onComplete != null)
                {
                    onComplete();
                }
            }
        }

        internal abstract void Apply(float t, bool callbacks);
    }

    public sealed class Tweener : Tween
    {
        private readonly float duration;
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private readonly Vector3 endValue;
        private Vector3 startValue;
        private bool started;

        // A null setter makes a tween that only takes time (the shakes, which end where they started).
        internal Tweener(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            DOTween.Add(this);
        }

        internal override float Duration
        {
            get { return duration; }
        }

        internal override void Apply(float t, bool callbacks)
        {
            if (setter == null)
            {
                return;
            }
            if (!started)
            {
                started = true;
                startValue = getter();
            }
            setter(t + Eps >= duration ? endValue : startValue + (endValue - startValue) * (Math.Max(0f, t) / duration));
        }
    }

    public sealed class Sequence : Tween
    {
        private sealed class Entry
        {
            internal float at;
            internal Tween tween;
            internal TweenCallback callback;
            internal bool fired;
        }

        // Kept in time order; entries at the same time keep the order they were added in.
        private readonly List<Entry> entries = new List<Entry>();
        private float duration;

        internal Sequence()
        {
            DOTween.Add(this);
        }

        internal override float Duration
        {
            get { return duration; }
        }

        internal void Put(float at, Tween tween, TweenCallback callback)
        {
            if (tween != null)
            {
                DOTween.active.Remove(tween);
                duration = Math.Max(duration, at + tween.delay + tween.Duration);
            }
            duration = Math.Max(duration, at);
            int i = entries.Count;
            while (i > 0 && entries[i - 1].at > at)
            {
                i--;
            }
            entries.Insert(i, new Entry { at = at, tween = tween, callback = callback });
        }

        internal void Shift(float interval)
        {
            foreach (Entry e in entries)
            {
                e.at += interval;
            }
            duration += interval;
        }

        internal override void Apply(float t, bool callbacks)
        {
            for (int i = 0; i < entries.Count; i++)
            {
                Entry e = entries[i];
                if (t + Eps < e.at)
                {
                    break;
                }
                if (e.tween != null)
                {
                    e.tween.Goto(t - e.at - e.tween.delay, callbacks);
                }
                else if (!e.fired)
                {
                    e.fired = true;
                    if (callbacks)
                    {
                        e.callback();
                    }
                }
            }
        }
    }

    public static class DOTween
    {
        // Top-level tweens that are still running, in creation order. Tweens put into a sequence leave this list.
        internal static readonly List<Tween> active = new List<Tween>();

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>Completes every running tween (see TweenExtensions.Complete) and returns how many.</summary>
        public static int CompleteAll()
        {
            int n = 0;
            foreach (Tween t in active.ToArray())
            {
                if (!t.complete && !t.killed)
                {
                    t.Complete();
                    n++;
                }
            }
            return n;
        }

        internal static void Add(Tween t)
        {
            // Engine.Reset clears Tick and winds the frame count back: then the old scene's tweens go and the hook is renewed.
            if (Engine.frame < lastFrame)
            {
                active.Clear();
            }
            lastFrame = Engine.frame;
            Engine.Tick -= Update;
            Engine.Tick += Update;
            active.Add(t);
        }

        private static int lastFrame;

        private static void Update(float dt)
        {
            lastFrame = Engine.frame;
            foreach (Tween t in active.ToArray())
            {
                // As DOTween's safe mode: a tween whose target was destroyed is killed.
                UnityEngine.Object target = t.target as UnityEngine.Object;
                if (t.target != null && target == null)
                {
                    t.killed = true;
                }
                if (t.complete || t.killed)
                {
                    continue;
                }
                t.elapsed += dt;
                try
                {
                    t.Goto(t.elapsed - t.delay, true);
                }
                catch (Exception e)
                {
                    // Unity logs an exception thrown by a callback and goes on, as Engine does for messages.
                    t.killed = true;
                    Engine.Errors.Add(e);
                    Console.WriteLine("Exception: " + e);
                }
            }
            active.RemoveAll(t => t.complete || t.killed);
        }
    }
}
