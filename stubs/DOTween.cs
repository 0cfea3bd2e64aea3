// Stand-in for DOTween (DG.Tweening), which no registry serves: the tweens that the game starts,
// written from its calls. They move on the engine stand-in's frames, linearly.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    public class Tween
    {
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal bool killed;
        private LoopType loopType;
        private float elapsed;
        private bool started;
        private Action begin;
        private Action<float> apply;
        private Action onComplete;

        internal Tween(object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        // loops -1 goes on until killed.
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        // Moves on by one frame; true once it has ended. The start value is the target's when it starts.
        internal virtual bool update(float deltaTime)
        {
            if (!started)
            {
                started = true;
                begin();
            }
            elapsed += deltaTime;
            if (loops > 0 && elapsed >= duration * loops)
            {
                apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
                finish();
                return true;
            }
            int loop = (int)(elapsed / duration);
            float part = elapsed / duration - loop;
            apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - part : part);
            return false;
        }

        protected void finish()
        {
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }

    // Plays its tweens one after the other.
    public class Sequence : Tween
    {
        private List<Tween> queue = new List<Tween>();

        internal Sequence() : base(null, 0, null, null)
        {
        }

        // The tween runs in the sequence only, not on its own.
        public Sequence Append(Tween tween)
        {
            DOTween.tweens.Remove(tween);
            queue.Add(tween);
            return this;
        }

        internal override bool update(float deltaTime)
        {
            if (queue.Count > 0 && queue[0].update(deltaTime))
            {
                queue.RemoveAt(0);
            }
            if (queue.Count > 0)
            {
                return false;
            }
            finish();
            return true;
        }
    }

    public static class DOTween
    {
        internal static List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence()
        {
            Sequence sequence = new Sequence();
            tweens.Add(sequence);
            return sequence;
        }

        internal static Tween add(object target, float duration, Action begin, Action<float> apply)
        {
            Tween tween = new Tween(target, duration, begin, apply);
            tweens.Add(tween);
            return tween;
        }

        // Called by the engine stand-in once a frame.
        public static void update(float deltaTime)
        {
            foreach (Tween tween in tweens.ToList())
            {
                if (!tween.killed && tween.update(deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
        }

        // A tween that ends is still running (endless loops do not count).
        public static bool busy
        {
            get { return tweens.Any(tween => tween.loops > 0); }
        }

        internal static float lerp(float from, float to, float part)
        {
            return from + (to - from) * part;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = 0;
            return DOTween.add(target, duration, () => from = target.alpha,
                part => target.alpha = DOTween.lerp(from, endValue, part));
        }

        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float from = 0;
            return DOTween.add(target, duration, () => from = target.localPosition.x,
                part => target.localPosition = new Vector3(DOTween.lerp(from, endValue, part),
                    target.localPosition.y, target.localPosition.z));
        }

        // No hierarchy: the world X is the local X.
        public static Tween DOMoveX(this Transform target, float endValue, float duration)
        {
            return target.DOLocalMoveX(endValue, duration);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = new Vector3();
            return DOTween.add(target, duration, () => from = target.localScale,
                part => target.localScale = new Vector3(DOTween.lerp(from.x, endValue.x, part),
                    DOTween.lerp(from.y, endValue.y, part), DOTween.lerp(from.z, endValue.z, part)));
        }

        // Stops the tweens on this target where they are; no OnComplete runs.
        public static int DOKill(this Component target)
        {
            List<Tween> killed = DOTween.tweens.Where(tween => tween.target == target).ToList();
            foreach (Tween tween in killed)
            {
                tween.killed = true;
                DOTween.tweens.Remove(tween);
            }
            return killed.Count;
        }
    }
}
