// Stand-in for Java.Util (Mono.Android): Calendar, Timer/TimerTask (on a timer thread), and
// Concurrent.Atomic.
using System;
using System.Collections.Generic;

namespace Java.Util
{
    public class Calendar : Java.Lang.Object
    {
        DateTime t = DateTime.Now;
        public const int Year = 1, Month = 2, DayOfMonth = 5, HourOfDay = 11, Minute = 12, Second = 13, Millisecond = 14;
        public static Calendar Instance => new Calendar();
        public long TimeInMillis
        {
            get => new DateTimeOffset(t).ToUnixTimeMilliseconds();
            set => t = DateTimeOffset.FromUnixTimeMilliseconds(value).LocalDateTime;
        }
        /// <summary>Fields roll over as Java's lenient Calendar does (minute 65 is the next hour's minute 5).</summary>
        public void Set(int year, int month, int day, int hour, int minute) => t = new DateTime(year, 1, 1).AddMonths(month).AddDays(day - 1).AddHours(hour).AddMinutes(minute);
    }

    public abstract class TimerTask : Java.Lang.Object, Java.Lang.IRunnable
    {
        internal Timer Owner; internal bool Cancelled;
        public abstract void Run();
        /// <summary>
        /// Returns true whenever the task was scheduled and not yet cancelled, even for a one-time
        /// task that has already run; Java's cancel returns false in that case.
        /// </summary>
        public bool Cancel() { var was = !Cancelled && Owner != null; Cancelled = true; Owner?.Drop(this); return was; }
    }

    /// <summary>java.util.Timer: runs its tasks one at a time on its own background thread.</summary>
    public class Timer : Java.Lang.Object
    {
        readonly List<(TimerTask task, System.Threading.Timer t)> tasks = new List<(TimerTask, System.Threading.Timer)>();
        readonly object run = new object(); bool cancelled;
        public Timer() { }
        public void Schedule(TimerTask task, long delay) => Add(task, delay, System.Threading.Timeout.Infinite);
        public void Schedule(TimerTask task, long delay, long period) => Add(task, delay, period);
        void Add(TimerTask task, long delay, long period)
        {
            lock (tasks)
            {
                if (cancelled) throw new Java.Lang.IllegalStateException("Timer was canceled");
                if (task.Owner != null || task.Cancelled) throw new Java.Lang.IllegalStateException("Task already scheduled or cancelled");
                task.Owner = this;
                // The delay and period go straight to a System.Threading.Timer, so a period of 0
                // runs the task once where Java throws, and each tick is timed from the previous
                // tick's start, not from the end of the previous run as in Java's fixed-delay
                // schedule.
                var t = new System.Threading.Timer(_ =>
                {
                    lock (run)
                    {
                        if (task.Cancelled || cancelled) return;
                        try { task.Run(); } catch (Exception e) { Android.Runtime.AndroidEnvironment.Raise(e); Cancel(); }
                    }
                }, null, delay, period);
                tasks.Add((task, t));
            }
        }
        internal void Drop(TimerTask task) { lock (tasks) foreach (var x in tasks.FindAll(x => x.task == task)) { x.t.Dispose(); tasks.Remove(x); } }
        public void Cancel() { lock (tasks) { cancelled = true; foreach (var x in tasks) { x.task.Cancelled = true; x.t.Dispose(); } tasks.Clear(); } }
    }
}

namespace Java.Util.Concurrent.Atomic
{
    public class AtomicBoolean : Java.Lang.Object
    {
        volatile bool v;
        public AtomicBoolean() { }
        public AtomicBoolean(bool initial) { v = initial; }
        public bool Get() => v;
        public void Set(bool value) => v = value;
        public override string ToString() => v ? "true" : "false";
    }
    public class AtomicInteger : Java.Lang.Object
    {
        int v;
        public AtomicInteger() { }
        public AtomicInteger(int initial) { v = initial; }
        public int Get() => System.Threading.Volatile.Read(ref v);
        public void Set(int value) => System.Threading.Volatile.Write(ref v, value);
        public int IncrementAndGet() => System.Threading.Interlocked.Increment(ref v);
        public int DecrementAndGet() => System.Threading.Interlocked.Decrement(ref v);
        public int GetAndIncrement() => System.Threading.Interlocked.Increment(ref v) - 1;
        public override string ToString() => Get().ToString();
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        public Locale(string language) { Language = language; }
        public Locale(string language, string country) { Language = language; Country = country; }
        public string Language { get; }
        public string Country { get; } = "";
        public override string ToString() => Country == "" ? Language : Language + "_" + Country;
    }
}
