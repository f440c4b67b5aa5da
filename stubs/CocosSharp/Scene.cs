// Stand-in for CocosSharp: the scene, the game view that runs it on the device's timer, CocosSharp.Forms'
// CocosSharpView that hosts the game view in a Xamarin.Forms page, and touch listeners.
// The device delivers a touch with CocosSharpView.DispatchTouch(x, y) (or CCGameView / CCScene.DispatchTouch):
// x, y are in the scene's design coordinates, origin at the lower left, as the nodes' positions are.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CocosSharp
{
    public class CCTouch
    {
        public CCTouch(CCPoint location) { Location = location; }

        /// <summary>Where the touch is, in world (scene) space.</summary>
        public CCPoint Location { get; }
    }

    public class CCEvent
    {
    }

    public abstract class CCEventListener
    {
        /// <summary>The node the listener belongs to; it hears touches while that node is in a running scene.</summary>
        internal CCNode Node { get; set; }
    }

    /// <summary>Hears one touch at a time: the first listener whose OnTouchBegan returns true gets the touch's end.</summary>
    public class CCEventListenerTouchOneByOne : CCEventListener
    {
        public bool IsSwallowTouches { get; set; }
        public Func<CCTouch, CCEvent, bool> OnTouchBegan { get; set; }
        public Action<CCTouch, CCEvent> OnTouchEnded { get; set; }
        public Action<CCTouch, CCEvent> OnTouchCancelled { get; set; }
    }

    public class CCScene : CCNode
    {
        readonly List<TaskCompletionSource<bool>> finished = new List<TaskCompletionSource<bool>>();

        public CCScene(CCGameView gameView) { GameView = gameView; }

        public CCGameView GameView { get; }

        public override CCSize ContentSize
        {
            get => GameView == null ? base.ContentSize : new CCSize(GameView.DesignResolution.Width, GameView.DesignResolution.Height);
            set => base.ContentSize = value;
        }

        public new bool IsRunning => GameView?.RunningScene == this;

        public void AddLayer(CCLayer layer, int zOrder = 0) => AddChild(layer, zOrder);

        internal void Finished(CCActionState state)
        {
            if (state.Completion != null) finished.Add(state.Completion);
        }

        /// <summary>Moves every node of the scene on by dt seconds: schedules first, then actions.</summary>
        public void Tick(float dt)
        {
            List<TaskCompletionSource<bool>> done;
            lock (Sync)
            {
                foreach (var node in InDrawOrder().ToList())
                    if (node.Scene == this) node.Step(dt, this);
                done = finished.ToList();
                finished.Clear();
            }
            // Awaited RunActionsAsync calls go on after the tick, outside the lock.
            foreach (var task in done) task.TrySetResult(true);
        }

        /// <summary>A tap at (x, y) in scene space: began goes to the top-most listeners first, then ended to those that took it.</summary>
        public void DispatchTouch(float x, float y)
        {
            var touch = new CCTouch(new CCPoint(x, y));
            var touchEvent = new CCEvent();
            var taken = new List<CCEventListenerTouchOneByOne>();
            lock (Sync)
            {
                var listeners = InDrawOrder().Reverse().SelectMany(n => n.listeners.AsEnumerable().Reverse())
                    .OfType<CCEventListenerTouchOneByOne>().ToList();
                foreach (var listener in listeners)
                {
                    if (listener.OnTouchBegan == null || listener.Node?.Scene != this) continue;
                    if (!listener.OnTouchBegan(touch, touchEvent)) continue;
                    taken.Add(listener);
                    if (listener.IsSwallowTouches) break;
                }
                foreach (var listener in taken) listener.OnTouchEnded?.Invoke(touch, touchEvent);
            }
        }
    }

    /// <summary>Runs one scene at a time, ticking it on the device's timer (Device.StartTimer) while not paused.</summary>
    public class CCGameView
    {
        /// <summary>The timer's interval.</summary>
        public const float TickSeconds = 1 / 30f;
        // A tick moves the scene on by the time that really passed since the last, at most a quarter second.
        const float LongestTick = 0.25f;
        System.Diagnostics.Stopwatch clock;

        public CCSizeI DesignResolution { get; set; } = new CCSizeI(720, 1280);
        public CCViewResolutionPolicy ResolutionPolicy { get; set; } = CCViewResolutionPolicy.ShowAll;
        public CCContentManager ContentManager => CCContentManager.SharedContentManager;
        public CCScene RunningScene { get; private set; }
        public bool Paused { get; set; }

        public void RunWithScene(CCScene scene)
        {
            RunningScene = scene;
            if (clock != null) return;
            clock = System.Diagnostics.Stopwatch.StartNew();
            Xamarin.Forms.Device.StartTimer(TimeSpan.FromSeconds(TickSeconds), () =>
            {
                float dt = Math.Min(LongestTick, (float)clock.Elapsed.TotalSeconds);
                clock.Restart();
                if (!Paused) RunningScene?.Tick(dt);
                return true;
            });
        }

        public void DispatchTouch(float x, float y) => RunningScene?.DispatchTouch(x, y);
    }

    /// <summary>CocosSharp.Forms' view: it makes its CCGameView when it is placed on a page and hands it to ViewCreated.</summary>
    public class CocosSharpView : Xamarin.Forms.View
    {
        EventHandler viewCreated;

        /// <summary>Raised once, with the CCGameView as sender, when the view is on a page and this is set.</summary>
        public EventHandler ViewCreated
        {
            get => viewCreated;
            set { viewCreated = value; Create(); }
        }

        public Xamarin.Forms.Size DesignResolution { get; set; } = new Xamarin.Forms.Size(720, 1280);
        public CCGameView GameView { get; private set; }

        public bool Paused
        {
            get => GameView?.Paused ?? false;
            set { if (GameView != null) GameView.Paused = value; }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            Create();
        }

        void Create()
        {
            if (Parent == null || viewCreated == null || GameView != null) return;
            GameView = new CCGameView
            {
                DesignResolution = new CCSizeI((int)DesignResolution.Width, (int)DesignResolution.Height)
            };
            viewCreated(GameView, EventArgs.Empty);
        }

        /// <summary>A tap at (x, y) in the running scene's design coordinates (origin lower left).</summary>
        public void DispatchTouch(float x, float y) => GameView?.DispatchTouch(x, y);
    }
}
