// Stand-in for DOTween (DG.Tweening), the tween library: only DOLocalMoveX with SetEase and
// OnComplete, and DOKill, DOPause, DOPlay. The tween really moves localPosition.x each frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal Transform target;
        internal float from, to, duration, elapsed;
        internal bool paused;
        internal TweenCallback onComplete;

        /// <summary>
        /// The ease is ignored and every tween moves linearly, whereas DOTween applies the chosen
        /// ease curve.
        /// </summary>
        public Tweener SetEase(Ease ease) { return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
    }

    public static class DOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Clear() { tweens.Clear(); }

        /// <summary>Moves every running tween by dt; a finished one calls its OnComplete.</summary>
        internal static void Tick(float dt)
        {
            foreach (Tweener t in tweens.ToArray())
            {
                if (!tweens.Contains(t)) continue;
                if (!t.target)
                {
                    tweens.Remove(t);
                    continue;
                }
                if (t.paused) continue;
                t.elapsed += dt;
                float k = t.duration <= 0 ? 1f : Mathf.Min(1f, t.elapsed / t.duration);
                Vector3 p = t.target.localPosition;
                p.x = t.from + (t.to - t.from) * k;
                t.target.localPosition = p;
                if (k >= 1f)
                {
                    tweens.Remove(t);
                    if (t.onComplete != null) t.onComplete();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            Tweener t = new Tweener { target = target, from = target.localPosition.x, to = endValue, duration = duration };
            DOTween.tweens.Add(t);
            return t;
        }

        /// <summary>Drops the target's tweens together with their OnComplete.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            // The complete flag is ignored, so tweens always stop where they are without
            // OnComplete, whereas DOTween with complete true first jumps them to their end and
            // fires OnComplete.
            return DOTween.tweens.RemoveAll(t => t.target == target.transform);
        }

        public static int DOPause(this Component target) { return SetPaused(target, true); }
        public static int DOPlay(this Component target) { return SetPaused(target, false); }

        private static int SetPaused(Component target, bool paused)
        {
            int count = 0;
            foreach (Tweener t in DOTween.tweens)
                if (t.target == target.transform) { t.paused = paused; count++; }
            return count;
        }
    }
}
