// Stand-in for DOTween (DG.Tweening): tweens that move their value over the engine's frames, with the
// Linear, OutQuad (DOTween's default) and OutBack eases, From, SetDelay and OnComplete; sequences whose
// tweens and callbacks run when their time comes; the shortcut extensions the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutQuad,
        OutBack
    }

    public abstract class Tween
    {
        internal float _delay;
        internal Ease _ease = Ease.OutQuad;
        internal TweenCallback _onComplete;
        internal bool _complete;
        private float _elapsed;

        internal abstract float Duration { get; }

        internal void Advance(float deltaTime)
        {
            _elapsed += deltaTime;
            Goto(_elapsed);
        }

        /// <summary>
        /// Moves the tween to the given time since it was started, its delay included.
        /// </summary>
        internal abstract void Goto(float time);

        protected void Complete()
        {
            _complete = true;
            _onComplete?.Invoke();
        }
    }

    public sealed class Tweener : Tween
    {
        private readonly Func<Vector3> _getter;
        private readonly Action<Vector3> _setter;
        private readonly float _duration;
        private Vector3 _start;
        private Vector3 _end;
        private bool _started;
        internal float _jumpPower;
        internal int _jumps;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration)
        {
            _getter = getter;
            _setter = setter;
            _end = end;
            _duration = duration;
            DOTween._tweens.Add(this);
        }

        internal override float Duration
        {
            get { return _delay + _duration; }
        }

        /// <summary>
        /// The given end becomes the start, at once, and the current value the end.
        /// </summary>
        internal void MakeFrom()
        {
            _start = _end;
            _end = _getter();
            _started = true;
            _setter(_start);
        }

        internal override void Goto(float time)
        {
            if (_complete || time < _delay)
            {
                return;
            }
            if (!_started)
            {
                _started = true;
                _start = _getter();
            }
            float t = _duration > 0f ? Math.Min(1f, (time - _delay) / _duration) : 1f;
            Vector3 value = _start + (_end - _start) * Evaluate(t);
            value.y += _jumpPower * (float)Math.Sin(Math.PI * (t * _jumps % 1f));
            _setter(value);
            if (t >= 1f)
            {
                Complete();
            }
        }

        private float Evaluate(float t)
        {
            switch (_ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutBack:
                    return 1f + 2.70158f * (t - 1f) * (t - 1f) * (t - 1f) + 1.70158f * (t - 1f) * (t - 1f);
                default:
                    return t * (2f - t);
            }
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<(float At, Tween Tween)> _tweens = new List<(float, Tween)>();
        private readonly List<(float At, TweenCallback Callback)> _callbacks = new List<(float, TweenCallback)>();
        private float _duration;

        internal override float Duration
        {
            get { return _delay + _duration; }
        }

        public Sequence Insert(float atPosition, Tween tween)
        {
            DOTween._tweens.Remove(tween);
            _tweens.Add((atPosition, tween));
            _duration = Math.Max(_duration, atPosition + tween.Duration);
            return this;
        }

        public Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            _callbacks.Add((atPosition, callback));
            _duration = Math.Max(_duration, atPosition);
            return this;
        }

        /// <summary>
        /// The callback runs at the sequence's end as it stands now.
        /// </summary>
        public Sequence AppendCallback(TweenCallback callback)
        {
            return InsertCallback(_duration, callback);
        }

        internal override void Goto(float time)
        {
            float local = time - _delay;
            if (_complete || local < 0f)
            {
                return;
            }
            foreach ((float at, Tween tween) in _tweens.Where(t => t.At <= local))
            {
                tween.Goto(local - at);
            }
            foreach ((float At, TweenCallback Callback) due in _callbacks.Where(c => c.At <= local).OrderBy(c => c.At).ToList())
            {
                _callbacks.Remove(due);
                due.Callback();
            }
            if (local >= _duration)
            {
                Complete();
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> _tweens = new List<Tween>();

        public static Sequence Sequence()
        {
            var sequence = new DG.Tweening.Sequence();
            _tweens.Add(sequence);
            return sequence;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in _tweens.ToList())
            {
                try
                {
                    tween.Advance(deltaTime);
                }
                catch (Exception e)
                {
                    tween._complete = true;
                    Debug.LogException(e);
                }
            }
            _tweens.RemoveAll(t => t._complete);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween._ease = ease;
            return tween;
        }

        public static T SetDelay<T>(this T tween, float delay) where T : Tween
        {
            tween._delay = delay;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween._onComplete = action;
            return tween;
        }

        public static Tweener From(this Tweener tween)
        {
            tween.MakeFrom();
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(() => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(() => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(() => new Vector3(0f, target.position.y), v => target.position = new Vector3(target.position.x, v.y, target.position.z), new Vector3(0f, endValue), duration);
        }

        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            var tween = new Tweener(() => target.position, v => target.position = v, endValue, duration);
            tween._jumpPower = jumpPower;
            tween._jumps = numJumps;
            return tween;
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return new Tweener(() => new Vector3(target.color.a, 0f), v => target.color = new Color(target.color.r, target.color.g, target.color.b, v.x), new Vector3(endValue, 0f), duration);
        }
    }
}
