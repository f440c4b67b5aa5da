// Stand-in for CocosSharp: CCNode, the scene-graph base. Nothing is drawn; the node keeps its place, size,
// look and children, runs its actions and schedules while it is in a running scene, and owns touch listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CocosSharp
{
    public class CCNode
    {
        // One lock for every scene: the socket threads change nodes while the timer ticks them.
        internal static readonly object Sync = new object();

        static int arrivalCounter;
        internal int arrival;
        CCSize contentSize;
        internal readonly List<CCActionState> actions = new List<CCActionState>();
        internal readonly List<Scheduled> schedules = new List<Scheduled>();
        internal readonly List<CCEventListener> listeners = new List<CCEventListener>();

        internal class Scheduled
        {
            public Action<float> Selector;
            public float Interval;
            public float Elapsed;
        }

        public CCNode()
        {
            Children = new List<CCNode>();
            Visible = true;
            Opacity = 255;
            Color = CCColor3B.White;
            ScaleX = ScaleY = 1;
        }

        public CCNode Parent { get; private set; }
        public List<CCNode> Children { get; }
        public int Tag { get; set; } = -1;
        public int ZOrder { get; set; }
        public object UserObject { get; set; }

        public CCPoint Position { get; set; }
        public float PositionX { get => Position.X; set => Position = new CCPoint(value, Position.Y); }
        public float PositionY { get => Position.Y; set => Position = new CCPoint(Position.X, value); }
        public CCPoint AnchorPoint { get; set; }
        internal CCPoint AnchorPointInPoints => new CCPoint(AnchorPoint.X * ContentSize.Width, AnchorPoint.Y * ContentSize.Height);
        public virtual CCSize ContentSize { get => contentSize; set => contentSize = value; }
        public float ScaleX { get; set; }
        public float ScaleY { get; set; }
        public float Scale { get => ScaleX; set => ScaleX = ScaleY = value; }
        public float RotationX { get; set; }
        public float RotationY { get; set; }
        public float Rotation { get => RotationX; set => RotationX = RotationY = value; }
        public bool Visible { get; set; }
        public bool IsVisible { get => Visible; set => Visible = value; }
        public virtual byte Opacity { get; set; }
        public virtual CCColor3B Color { get; set; }

        /// <summary>The node's box in its parent's space (rotation is not applied).</summary>
        public CCRect BoundingBox
        {
            get
            {
                var anchor = AnchorPointInPoints;
                float w = ContentSize.Width * ScaleX, h = ContentSize.Height * ScaleY;
                float x = Position.X - anchor.X * ScaleX, y = Position.Y - anchor.Y * ScaleY;
                return new CCRect(Math.Min(x, x + w), Math.Min(y, y + h), Math.Abs(w), Math.Abs(h));
            }
        }

        /// <summary>The scene this node hangs under, or null.</summary>
        public CCScene Scene
        {
            get
            {
                var node = this;
                while (node.Parent != null) node = node.Parent;
                return node as CCScene;
            }
        }

        public bool IsRunning => Scene?.IsRunning == true;

        // ----- coordinates -----

        internal CCPoint ConvertToNodeSpace(CCPoint worldPoint)
        {
            var p = WorldToParentspace(worldPoint);
            var anchor = AnchorPointInPoints;
            return new CCPoint((p.X - Position.X) / ScaleX + anchor.X, (p.Y - Position.Y) / ScaleY + anchor.Y);
        }

        public CCPoint WorldToParentspace(CCPoint point) => Parent == null ? point : Parent.ConvertToNodeSpace(point);

        /// <summary>Would draw the node and its children; nothing is drawn.</summary>
        public virtual void Visit() { }

        // ----- children -----

        public void AddChild(CCNode child) => AddChild(child, child.ZOrder);

        public void AddChild(CCNode child, int zOrder)
        {
            lock (Sync)
            {
                // Adding a child twice, or one that has another parent, moves it here.
                child.Parent?.Children.Remove(child);
                child.Parent = this;
                child.ZOrder = zOrder;
                child.arrival = ++arrivalCounter;
                Children.Add(child);
            }
        }

        public void RemoveChild(CCNode child, bool cleanup = true)
        {
            lock (Sync)
            {
                if (child == null || child.Parent != this) return;
                Children.Remove(child);
                child.Parent = null;
                if (cleanup) child.Cleanup();
            }
        }

        public void RemoveFromParent(bool cleanup = true) => Parent?.RemoveChild(this, cleanup);

        /// <summary>Stops the actions and schedules of this node and all below it.</summary>
        internal void Cleanup()
        {
            lock (Sync)
            {
                StopAllActions();
                schedules.Clear();
                foreach (var child in Children) child.Cleanup();
            }
        }

        // The drawing order: children below zero, the node, then the rest, each by ZOrder then arrival.
        internal IEnumerable<CCNode> InDrawOrder()
        {
            var sorted = Children.OrderBy(c => c.ZOrder).ThenBy(c => c.arrival).ToList();
            foreach (var c in sorted.Where(c => c.ZOrder < 0)) foreach (var n in c.InDrawOrder()) yield return n;
            yield return this;
            foreach (var c in sorted.Where(c => c.ZOrder >= 0)) foreach (var n in c.InDrawOrder()) yield return n;
        }

        // ----- actions -----

        public CCActionState RunAction(CCAction action)
        {
            lock (Sync)
            {
                var state = action.StartAction(this);
                actions.Add(state);
                return state;
            }
        }

        public CCActionState RunActions(params CCFiniteTimeAction[] actionList) =>
            RunAction(actionList.Length == 1 ? actionList[0] : new CCSequence(actionList));

        public Task RunActionAsync(CCFiniteTimeAction action) => RunActionsAsync(action);

        /// <summary>Runs the actions one after another; the task completes when they end or are stopped.</summary>
        public Task RunActionsAsync(params CCFiniteTimeAction[] actionList)
        {
            var done = new TaskCompletionSource<bool>();
            RunActions(actionList).Completion = done;
            return done.Task;
        }

        public bool HasActions
        {
            get { lock (Sync) return actions.Count > 0; }
        }

        public void StopAction(int tag)
        {
            lock (Sync)
            {
                var state = actions.FirstOrDefault(s => s.Action.Tag == tag);
                if (state != null) StopState(state);
            }
        }

        public void StopAllActions()
        {
            lock (Sync)
            {
                foreach (var state in actions.ToList()) StopState(state);
            }
        }

        void StopState(CCActionState state)
        {
            if (!actions.Remove(state)) return;
            state.Stop();
            state.Completion?.TrySetResult(true);
        }

        // ----- schedules -----

        /// <summary>Calls the selector on each tick (or every interval seconds) with the time passed.</summary>
        public void Schedule(Action<float> selector, float interval = 0)
        {
            lock (Sync)
            {
                Unschedule(selector);
                schedules.Add(new Scheduled { Selector = selector, Interval = interval });
            }
        }

        public void Unschedule(Action<float> selector)
        {
            lock (Sync) schedules.RemoveAll(s => s.Selector == selector);
        }

        // One tick of this node's schedules and actions; finished async actions are handed to the scene.
        internal void Step(float dt, CCScene scene)
        {
            foreach (var s in schedules.ToList())
            {
                if (!schedules.Contains(s)) continue;
                s.Elapsed += dt;
                if (s.Elapsed < s.Interval) continue;
                float passed = s.Elapsed;
                s.Elapsed = 0;
                s.Selector(passed);
            }
            foreach (var state in actions.ToList())
            {
                if (!actions.Contains(state)) continue;
                state.Step(dt);
                if (!state.IsDone || !actions.Remove(state)) continue;
                state.Stop();
                scene.Finished(state);
            }
        }

        // ----- touch -----

        public void AddEventListener(CCEventListener listener) => AddEventListener(listener, this);

        /// <summary>Registers the listener for the given node; it hears touches while that node is in a running scene.</summary>
        public void AddEventListener(CCEventListener listener, CCNode node)
        {
            lock (Sync)
            {
                listener.Node = node;
                node.listeners.Add(listener);
            }
        }
    }
}
