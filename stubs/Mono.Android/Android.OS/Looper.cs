// Stand-in for Android.OS Looper, Handler and the UI thread's SynchronizationContext
// (Mono.Android): a thread that runs posted work in due-time order.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    /// <summary>
    /// A per-thread message loop. Post inserts work into a list kept in due-time order, after any
    /// item with the same due time, and Run takes each item once it falls due, passing anything it
    /// throws to AndroidEnvironment.Raise. UiContext sends awaits onto that loop and counts pending
    /// async operations so Idle can tell when the loop is quiet.
    /// </summary>
    public class Looper : Java.Lang.Object
    {
        sealed class Item { public long Due; public Action Run; }
        readonly List<Item> q = new List<Item>();
        long last; bool quit; internal int Busy, Ops;
        [ThreadStatic] static Looper mine;
        public static Looper MainLooper { get; internal set; }
        public static Looper MyLooper() => mine;
        public Java.Lang.Thread Thread { get; private set; }
        internal System.Threading.Thread Os;
        internal readonly UiContext Context;
        Looper() { Context = new UiContext(this); }
        public static void Prepare() { if (mine == null) { mine = new Looper { Os = System.Threading.Thread.CurrentThread }; mine.Thread = Java.Lang.Thread.CurrentThread(); } }
        public static void PrepareMainLooper() { Prepare(); MainLooper = mine; }
        static long Now => System.Environment.TickCount64;
        internal void Post(Action a, long delayMs)
        {
            lock (q)
            {
                var it = new Item { Due = Now + Math.Max(0, delayMs), Run = a };
                int i = q.Count; while (i > 0 && q[i - 1].Due > it.Due) i--;
                q.Insert(i, it); Monitor.PulseAll(q);
            }
        }
        internal bool IsCurrent => System.Threading.Thread.CurrentThread == Os;
        /// <summary>Runs the action on the looper's thread and waits until it has run; what it threw, else null.</summary>
        internal Exception RunAndWait(Action a)
        {
            Exception err = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() => { try { a(); } catch (Exception e) { err = e; } finally { done.Set(); } }, 0);
                done.Wait();
            }
            return err;
        }
        /// <summary>True when nothing runs, no work is due within the window and no async operation is pending
        /// (one that has shown no progress for 3 s no longer counts).</summary>
        internal bool Idle(long windowMs) { lock (q) return Busy == 0 && (Ops <= 0 || Now - last > 3000) && (q.Count == 0 || q[0].Due > Now + windowMs); }
        public void Quit() { lock (q) { quit = true; Monitor.PulseAll(q); } }
        public static void Loop() => mine.Run();
        void Run()
        {
            SynchronizationContext.SetSynchronizationContext(Context);
            while (true)
            {
                Item it;
                lock (q)
                {
                    while (!quit && (q.Count == 0 || q[0].Due > Now)) Monitor.Wait(q, q.Count == 0 ? 1000 : (int)Math.Max(1, Math.Min(1000, q[0].Due - Now)));
                    if (quit) return;
                    it = q[0]; q.RemoveAt(0); Busy++; last = Now;
                }
                try { it.Run(); }
                catch (Exception e) { Android.Runtime.AndroidEnvironment.Raise(e); }
                finally { lock (q) { Busy--; Monitor.PulseAll(q); } }
            }
        }
        internal void Op(int d) { lock (q) { Ops += d; last = Now; Monitor.PulseAll(q); } }
    }

    /// <summary>The UI thread's SynchronizationContext: awaits resume on the looper; async operations are counted for idleness.</summary>
    internal sealed class UiContext : SynchronizationContext
    {
        readonly Looper l;
        public UiContext(Looper l) { this.l = l; }
        public override void Post(SendOrPostCallback d, object state) => l.Post(() => d(state), 0);
        public override void Send(SendOrPostCallback d, object state)
        {
            if (l.IsCurrent) { d(state); return; }
            var err = l.RunAndWait(() => d(state));
            if (err != null) throw err;
        }
        public override void OperationStarted() => l.Op(1);
        public override void OperationCompleted() => l.Op(-1);
        public override SynchronizationContext CreateCopy() => this;
    }

    public class Handler : Java.Lang.Object
    {
        /// <summary>
        /// With no looper on the calling thread this falls back to the main looper, whereas
        /// Android's Handler() throws.
        /// </summary>
        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper) { }
        public Handler(Looper looper) { Looper = looper ?? throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()"); }
        public Looper Looper { get; }
        public bool Post(Action a) => PostDelayed(a, 0);
        public bool Post(Java.Lang.IRunnable r) => PostDelayed(r, 0);
        public bool PostDelayed(Action a, long ms) { Looper.Post(a, ms); return true; }
        public bool PostDelayed(Java.Lang.IRunnable r, long ms) { Looper.Post(r.Run, ms); return true; }
    }
}
