// Replacement for DOTween (DG.Tweening), not DOTween's code: only the tweens this project calls,
// run each frame by a MonoBehaviour on a GameObject of their own.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad }

    public class Tween
    {
        public TweenCallback onUpdate;
        public TweenCallback onComplete;
        internal Ease ease = Ease.OutQuad;
    }

    // Takes its start value at its first update, then moves toward the end by the eased share of
    // the elapsed time; at or past its duration it sets the end value and completes.
    public class Tweener : Tween
    {
        readonly Func<float> getter;
        readonly Action<float> setter;
        readonly float endValue, duration;
        float startValue, elapsed;
        bool started;

        internal Tweener(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            TweenRunner.Add(this);
        }

        // Returns whether the tween has ended.
        internal bool Step(float deltaTime)
        {
            if (!started) startValue = getter();
            started = true;
            elapsed += deltaTime;
            bool done = elapsed >= duration;
            float t = done ? 1 : elapsed / duration;
            setter(startValue + (endValue - startValue) * (ease == Ease.Linear ? t : t * (2 - t)));
            onUpdate?.Invoke();
            if (done) onComplete?.Invoke();
            return done;
        }
    }

    class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (instance == null) instance = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            instance.tweens.Add(tween);
        }

        void Update()
        {
            foreach (var tween in tweens.ToArray())
                if (tween.Step(Time.deltaTime)) tweens.Remove(tween);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) => new Tweener(
            () => target.localPosition.x,
            x => target.localPosition = new Vector3(x, target.localPosition.y, target.localPosition.z),
            endValue, duration);

        // Serves Image.DOFade and Text.DOFade.
        public static Tweener DOFade(this Graphic target, float endValue, float duration) => new Tweener(
            () => target.color.a,
            a => target.color = new Color(target.color.r, target.color.g, target.color.b, a),
            endValue, duration);

        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }
    }
}
