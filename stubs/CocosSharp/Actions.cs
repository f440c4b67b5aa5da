// Stand-in for CocosSharp: actions. An action is a reusable description; RunAction starts a CCActionState on
// the node, and the running scene steps it on each tick until its duration has passed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CocosSharp
{
    public abstract class CCAction
    {
        public int Tag { get; set; } = -1;

        protected internal abstract CCActionState StartAction(CCNode target);
    }

    public abstract class CCFiniteTimeAction : CCAction
    {
        protected CCFiniteTimeAction(float duration) { Duration = duration; }

        public float Duration { get; protected set; }
    }

    public abstract class CCActionInterval : CCFiniteTimeAction
    {
        protected CCActionInterval(float duration) : base(duration) { }
    }

    public abstract class CCActionInstant : CCFiniteTimeAction
    {
        protected CCActionInstant() : base(0) { }
    }

    /// <summary>One run of an action on one node.</summary>
    public class CCActionState
    {
        bool stepped;
        internal TaskCompletionSource<bool> Completion;

        public CCActionState(CCFiniteTimeAction action, CCNode target)
        {
            Action = action;
            Target = target;
        }

        public CCFiniteTimeAction Action { get; }
        public CCNode Target { get; }
        public float Elapsed { get; protected set; }
        public virtual bool IsDone => stepped && Elapsed >= Action.Duration;

        /// <summary>Moves the action on by dt seconds; returns the time left over past its end.</summary>
        public virtual float Step(float dt)
        {
            stepped = true;
            Elapsed += dt;
            Update(Action.Duration <= 0 ? 1 : Math.Min(1, Elapsed / Action.Duration));
            return Math.Max(0, Elapsed - Action.Duration);
        }

        /// <summary>Applies the action at time t, from 0 (start) to 1 (end).</summary>
        public virtual void Update(float t) { }

        public virtual void Stop() { }
    }

    // An action whose state is given by two functions: what to read at the start, and what to set at t.
    public abstract class CCTweenAction : CCActionInterval
    {
        protected CCTweenAction(float duration) : base(duration) { }

        protected abstract Action<float> Begin(CCNode target);

        protected internal override CCActionState StartAction(CCNode target) => new TweenState(this, target, Begin(target));

        class TweenState : CCActionState
        {
            readonly Action<float> apply;
            public TweenState(CCFiniteTimeAction action, CCNode target, Action<float> apply) : base(action, target) { this.apply = apply; }
            public override void Update(float t) => apply(t);
        }
    }

    public class CCMoveTo : CCTweenAction
    {
        readonly CCPoint end;
        public CCMoveTo(float duration, CCPoint position) : base(duration) { end = position; }

        protected override Action<float> Begin(CCNode target)
        {
            var start = target.Position;
            return t => target.Position = new CCPoint(start.X + (end.X - start.X) * t, start.Y + (end.Y - start.Y) * t);
        }
    }

    public class CCMoveBy : CCTweenAction
    {
        readonly CCPoint delta;
        public CCMoveBy(float duration, CCPoint position) : base(duration) { delta = position; }

        protected override Action<float> Begin(CCNode target)
        {
            var start = target.Position;
            return t => target.Position = new CCPoint(start.X + delta.X * t, start.Y + delta.Y * t);
        }
    }

    public class CCScaleTo : CCTweenAction
    {
        readonly float endX, endY;
        public CCScaleTo(float duration, float scale) : this(duration, scale, scale) { }
        public CCScaleTo(float duration, float scaleX, float scaleY) : base(duration) { endX = scaleX; endY = scaleY; }

        protected override Action<float> Begin(CCNode target)
        {
            float x = target.ScaleX, y = target.ScaleY;
            return t => { target.ScaleX = x + (endX - x) * t; target.ScaleY = y + (endY - y) * t; };
        }
    }

    public class CCRotateTo : CCTweenAction
    {
        readonly float endX, endY;
        public CCRotateTo(float duration, float angle) : this(duration, angle, angle) { }
        public CCRotateTo(float duration, float angleX, float angleY) : base(duration) { endX = angleX; endY = angleY; }

        // Turns the short way round, as a dial would.
        static float Diff(float from, float to)
        {
            float d = (to - from) % 360;
            return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
        }

        protected override Action<float> Begin(CCNode target)
        {
            float x = target.RotationX, y = target.RotationY, dx = Diff(x, endX), dy = Diff(y, endY);
            return t => { target.RotationX = x + dx * t; target.RotationY = y + dy * t; };
        }
    }

    public class CCFadeIn : CCTweenAction
    {
        public CCFadeIn(float duration) : base(duration) { }

        protected override Action<float> Begin(CCNode target)
        {
            float from = target.Opacity;
            return t => target.Opacity = (byte)(from + (255 - from) * t);
        }
    }

    public class CCFadeOut : CCTweenAction
    {
        public CCFadeOut(float duration) : base(duration) { }

        protected override Action<float> Begin(CCNode target)
        {
            float from = target.Opacity;
            return t => target.Opacity = (byte)(from * (1 - t));
        }
    }

    public class CCProgressFromTo : CCTweenAction
    {
        readonly float from, to;
        public CCProgressFromTo(float duration, float fromPercentage, float toPercentage) : base(duration) { from = fromPercentage; to = toPercentage; }

        protected override Action<float> Begin(CCNode target) =>
            t => { if (target is CCProgressTimer timer) timer.Percentage = from + (to - from) * t; };
    }

    public class CCDelayTime : CCTweenAction
    {
        public CCDelayTime(float duration) : base(duration) { }

        protected override Action<float> Begin(CCNode target) => t => { };
    }

    /// <summary>Shows the animation's frames on a sprite, one per DelayPerUnit.</summary>
    public class CCAnimate : CCTweenAction
    {
        /// <summary>
        /// Every frame counts as one delay unit in this stub, so the run lasts Frames.Count ×
        /// DelayPerUnit and each frame gets an equal share. CocosSharp's CCAnimate uses each
        /// frame's own delay units.
        /// </summary>
        public CCAnimate(CCAnimation animation) : base(animation.Frames.Count * animation.DelayPerUnit) { Animation = animation; }

        public CCAnimation Animation { get; }

        protected override Action<float> Begin(CCNode target)
        {
            var frames = Animation.Frames;
            return t =>
            {
                if (target is CCSprite sprite && frames.Count > 0)
                    sprite.Texture = frames[Math.Min(frames.Count - 1, (int)(t * frames.Count))].Texture;
            };
        }

        protected internal override CCActionState StartAction(CCNode target)
        {
            var original = (target as CCSprite)?.Texture;
            return new RestoringState(this, target, base.StartAction(target), original);
        }

        class RestoringState : CCActionState
        {
            readonly CCActionState inner;
            readonly CCTexture2D original;
            public RestoringState(CCAnimate action, CCNode target, CCActionState inner, CCTexture2D original) : base(action, target)
            {
                this.inner = inner;
                this.original = original;
            }
            public override bool IsDone => inner.IsDone;
            public override float Step(float dt) => inner.Step(dt);
            public override void Stop()
            {
                if (((CCAnimate)Action).Animation.RestoreOriginalFrame && Target is CCSprite sprite) sprite.Texture = original;
            }
        }
    }

    public class CCCallFunc : CCActionInstant
    {
        readonly Action selector;
        public CCCallFunc(Action selector) { this.selector = selector; }

        protected internal override CCActionState StartAction(CCNode target) => new CallState(this, target, selector);

        internal class CallState : CCActionState
        {
            readonly Action call;
            public CallState(CCFiniteTimeAction action, CCNode target, Action call) : base(action, target) { this.call = call; }
            public override void Update(float t) => call?.Invoke();
        }
    }

    /// <summary>Calls the selector with the data it was given.</summary>
    public class CCCallFuncND : CCActionInstant
    {
        readonly Action<object> selector;
        readonly object data;
        public CCCallFuncND(Action<object> selector, object data) { this.selector = selector; this.data = data; }

        protected internal override CCActionState StartAction(CCNode target) =>
            new CCCallFunc.CallState(this, target, () => selector?.Invoke(data));
    }

    /// <summary>Runs its actions one after another.</summary>
    public class CCSequence : CCActionInterval
    {
        readonly CCFiniteTimeAction[] actions;

        public CCSequence(params CCFiniteTimeAction[] actions) : base(actions.Sum(a => a.Duration)) { this.actions = actions; }

        protected internal override CCActionState StartAction(CCNode target) => new ChainState(this, target, actions, 1);

        // Runs the list `times` times over (int.MaxValue for ever), starting each action when its turn comes.
        internal class ChainState : CCActionState
        {
            readonly CCFiniteTimeAction[] list;
            readonly int times;
            int index, round;
            CCActionState current;

            public ChainState(CCFiniteTimeAction action, CCNode target, CCFiniteTimeAction[] list, int times) : base(action, target)
            {
                this.list = list;
                this.times = list.Length == 0 ? 0 : times;
            }

            public override bool IsDone => round >= times;

            public override float Step(float dt)
            {
                Elapsed += dt;
                float left = dt;
                int startedThisTick = 0;
                while (round < times)
                {
                    if (current == null)
                    {
                        // A list that takes no time repeated for ever runs once a tick, not in a loop.
                        if (startedThisTick++ > list.Length && list.Sum(a => a.Duration) <= 0) return 0;
                        current = list[index].StartAction(Target);
                    }
                    left = current.Step(left);
                    if (!current.IsDone) return 0;
                    current.Stop();
                    current = null;
                    if (++index == list.Length) { index = 0; round++; }
                }
                return left;
            }

            public override void Stop() => current?.Stop();
        }
    }

    public class CCRepeat : CCActionInterval
    {
        readonly CCFiniteTimeAction inner;
        readonly uint times;

        public CCRepeat(CCFiniteTimeAction action, uint times) : base(action.Duration * times)
        {
            inner = action;
            this.times = times;
        }

        protected internal override CCActionState StartAction(CCNode target) =>
            new CCSequence.ChainState(this, target, new[] { inner }, (int)Math.Min(times, int.MaxValue - 1));
    }

    public class CCRepeatForever : CCFiniteTimeAction
    {
        readonly CCFiniteTimeAction inner;

        public CCRepeatForever(CCFiniteTimeAction action) : base(float.MaxValue) { inner = action; }

        protected internal override CCActionState StartAction(CCNode target) =>
            new CCSequence.ChainState(this, target, new[] { inner }, int.MaxValue);
    }

    /// <summary>Runs its actions side by side.</summary>
    public class CCSpawn : CCActionInterval
    {
        readonly CCFiniteTimeAction[] actions;

        public CCSpawn(params CCFiniteTimeAction[] actions) : base(actions.Length == 0 ? 0 : actions.Max(a => a.Duration)) { this.actions = actions; }

        protected internal override CCActionState StartAction(CCNode target) => new SpawnState(this, target, actions);

        class SpawnState : CCActionState
        {
            readonly List<CCActionState> running;
            public SpawnState(CCSpawn action, CCNode target, CCFiniteTimeAction[] actions) : base(action, target)
            {
                running = actions.Select(a => a.StartAction(target)).ToList();
            }

            public override bool IsDone => running.Count == 0;

            public override float Step(float dt)
            {
                Elapsed += dt;
                float left = dt;
                foreach (var state in running.ToList())
                {
                    left = Math.Min(left, state.Step(dt));
                    if (state.IsDone) { state.Stop(); running.Remove(state); }
                }
                return IsDone ? left : 0;
            }

            public override void Stop() => running.ForEach(s => s.Stop());
        }
    }
}
