// Stand-in for DOTween (DG.Tweening): a small working replacement holding only the members that the
// game calls. Tweens run on scaled time, moved on each frame by a hidden MonoBehaviour's Update.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutCubic }
    public enum UpdateType { Normal }
    public enum LogBehaviour { ErrorsOnly }

    public class Tween
    {
        internal float delay, duration, position;
        internal bool isPlaying = true, isComplete;
        internal object target;
        internal Ease ease = DOTween.defaultEaseType;
        internal Action onUpdate, onComplete;

        /// <summary>Goes to a time since the tween was made, its delay included; true once complete.</summary>
        internal bool Goto(float time)
        {
            position = time;
            float t = time - delay;
            if (isComplete || t < -1e-5f) return isComplete;
            bool done = t >= duration - 1e-5f;
            Render(done ? duration : Math.Max(t, 0));
            if (onUpdate != null) onUpdate();
            if (!done) return false;
            isComplete = true;
            if (onComplete != null) onComplete();
            return true;
        }

        internal virtual void Render(float t) { }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> begin;
        Action<float> apply;

        /// <param name="begin">Called as the tween starts; gives the setter for the eased share done.</param>
        internal Tweener(float duration, Func<Action<float>> begin)
        {
            this.duration = duration;
            this.begin = begin;
        }

        internal override void Render(float t)
        {
            if (apply == null) apply = begin();
            float share = duration <= 0 ? 1 : t / duration;
            apply(ease == Ease.OutCubic ? 1 - (1 - share) * (1 - share) * (1 - share) : share);
        }
    }

    public class Sequence : Tween
    {
        List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

        internal override void Render(float t)
        {
            foreach (var item in items)
                if (t >= item.Key - 1e-5f) item.Value.Goto(t - item.Key);
        }

        public Sequence Append(Tween tween)
        {
            DOTween.running.Remove(tween);
            items.Add(new KeyValuePair<float, Tween>(duration, tween));
            duration += tween.delay + tween.duration;
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence PrependInterval(float interval)
        {
            items = items.Select(i => new KeyValuePair<float, Tween>(i.Key + interval, i.Value)).ToList();
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(Action callback)
        {
            return Append(new Tween { onComplete = callback });
        }
    }

    public class DOTweenInit
    {
        /// <summary>
        /// Both capacities are ignored here; real DOTween's SetCapacity sizes its tween pools.
        /// </summary>
        public DOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity) { return this; }
    }

    public static class DOTween
    {
        /// <summary>
        /// Starts as Ease.Linear in this stub, while real DOTween defaults to Ease.OutQuad.
        /// </summary>
        public static Ease defaultEaseType;
        public static UpdateType defaultUpdateType;
        internal static readonly List<Tween> running = new List<Tween>();
        static TweenRunner runner;

        internal static T Play<T>(T tween) where T : Tween
        {
            if (runner == null) runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            running.Add(tween);
            return tween;
        }

        internal static void Clear()
        {
            running.Clear();
            runner = null;
        }

        internal static void Step(float deltaTime)
        {
            foreach (var tween in running.ToArray())
                if (tween.isPlaying && tween.Goto(tween.position + deltaTime)) running.Remove(tween);
        }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return Play(new Tweener(duration, () =>
            {
                float from = getter();
                return share => setter(from + (endValue - from) * share);
            }));
        }

        public static Sequence Sequence() { return Play(new Sequence()); }

        /// <summary>
        /// All three arguments are ignored here, while real DOTween.Init applies recycling, safe
        /// mode and log behaviour.
        /// </summary>
        public static DOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            return new DOTweenInit();
        }

        public static void PauseAll() { running.ForEach(t => t.isPlaying = false); }
        public static void PlayAll() { running.ForEach(t => t.isPlaying = true); }
    }

    class TweenRunner : MonoBehaviour
    {
        void Update() { DOTween.Step(Time.deltaTime); }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnUpdate<T>(this T tween, Action action) where T : Tween { tween.onUpdate = action; return tween; }
        public static T OnComplete<T>(this T tween, Action action) where T : Tween { tween.onComplete = action; return tween; }
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween { tween.ease = ease; return tween; }
        public static T SetDelay<T>(this T tween, float delay) where T : Tween { tween.delay = delay; return tween; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween tween) { DOTween.running.Remove(tween); }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            // Here x and z are taken when the call is made and the whole scale is tweened, so
            // changes to them during the tween are overwritten; real DOTween's DOScaleY changes
            // only Y.
            var end = new Vector3(target.localScale.x, endValue, target.localScale.z);
            return To(target, () => target.localScale, v => target.localScale = v, end, duration);
        }

        public static void DOKill(this Transform target) { DOTween.running.RemoveAll(t => t.target == target); }

        static Tweener To(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return DOTween.Play(new Tweener(duration, () =>
            {
                var from = getter();
                return share => setter(from + (endValue - from) * share);
            }) { target = target });
        }
    }
}
