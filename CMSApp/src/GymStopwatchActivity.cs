/*
 * A stopwatch screen. The start button toggles a free-running clock, and three preset buttons
 * toggle it too; when a preset starts the clock, it zeroes the clock and adds a repeating sound
 * every 30, 60 or 120 seconds. A System.Timers.Timer ticks about every 47 ms on a pool thread,
 * recomputes elapsedTime from startTime and posts the label text through RunOnUiThread. Pausing
 * stops and drops both timers but keeps elapsedTime, so a plain start resumes by backdating
 * startTime.
 */
using Android.Widget;
using Android.OS;
using CMSApp;
using Android.App;
using Android.Media;
using System;
using Android.Util;
using System.Threading;
using System.Timers;
using Android.Views;
using Velrivel.Core.PCL;

namespace CMSApp
{
	[Activity (Label = "GymStopwatchActivity")]			
	public class GymStopwatchActivity :  BaseVelrivelActivity
	{
		/// <summary>
		/// Drives the display; null or disabled means stopped, which every button checks to choose
		/// between starting and stopping.
		/// </summary>
		System.Timers.Timer timer;
		/// <summary>
		/// Only created by the preset buttons, to play the interval sound.
		/// </summary>
		System.Timers.Timer lapTimer;

		/// <summary>
		/// Backdated by elapsedTime on each start so that Now - startTime continues from the last
		/// pause: paused at 12 s and restarted at T gives T - 12 s, and a tick 1 s later shows
		/// 00:13.
		/// </summary>
		DateTime startTime;
		TimeSpan elapsedTime;

		/// <summary>
		/// Seconds between sounds; 0 means no sound and no reset.
		/// </summary>
		int interval;

		public override void OnEnter ()
		{
			base.OnEnter ();
			UsageStats.I.AddAppLogMessage(UsageStats.MESSAGE_SUBSECTIONENTER, SectionId , UsageStats.SUBSECTION_STOPWATCH);
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetView (Resource.Layout.GymStopwatch);
			var btnStart = FindViewById<Button> (Resource.Id.btnStart);
			btnStart.SetStyle_DefaultButton();
			// Passes 0, so a paused clock resumes from its last value without sound.
			btnStart.Click += (sender, e) => {
				if (timer == null || !timer.Enabled)
					StartTimer (0);
				else
					StopTimer();
			};
			var btnReset = FindViewById<Button> (Resource.Id.btnReset);
			btnReset.SetStyle_GreyedButtonA ();
			btnReset.Click += (sender, e) => {
				Reset();
			};
			var btn30Sec = FindViewById<Button> (Resource.Id.btn1);
			btn30Sec.SetStyle_GreyedButtonB ();
			// Any of the four buttons stops a running clock, whichever button started it.
			btn30Sec.Click += (sender, e) => {
				if (timer == null || !timer.Enabled)
					StartTimer (30);
				else
					StopTimer();	
			};
			var btn1Min = FindViewById<Button> (Resource.Id.btn2);
			btn1Min.SetStyle_GreyedButtonB ();
			btn1Min.Click += (sender, e) => {
				if (timer == null || !timer.Enabled)
					StartTimer (60);
				else
					StopTimer();							
			};
			var btn2Min = FindViewById<Button> (Resource.Id.btn3);
			btn2Min.SetStyle_GreyedButtonB ();
			btn2Min.Click += (sender, e) => {
				if (timer == null || !timer.Enabled)
					StartTimer (120);
				else
					StopTimer();	
			};
		}

		private void Reset()
		{
			// Does not stop the timers, so a running clock keeps counting from the new startTime.
			startTime = DateTime.Now;
			elapsedTime = TimeSpan.Zero;
			var lbTime = FindViewById<TextView> (Resource.Id.lbStopwatchTime);
			var lbMilli = FindViewById<TextView> (Resource.Id.lbStopwatchMilli);
			RunOnUiThread(() => {
				lbTime.Text = "00:00";
				lbMilli.Text = ".00";
			});
		}

		private void StopTimer(){
			var btnStart = FindViewById<Button> (Resource.Id.btnStart);
			if (timer != null) {
				// Nulled after stopping so the next start builds a fresh timer.
				timer.Stop ();
				timer = null;
			}
			if (lapTimer != null) {
				lapTimer.Stop ();
				lapTimer = null;
			}
			RunOnUiThread (() => {
				btnStart.Text = GetString(GymResourceHandle.Start);		
			});
		}

		private void StartTimer(int intervalSoundSeconds)
		{
			var btnStart = FindViewById<Button> (Resource.Id.btnStart);

			timer = new System.Timers.Timer();
			interval = intervalSoundSeconds;
			if (interval > 0) {
				Reset ();
			}
			timer.Elapsed += (sender, e) => updateClock();
			// The shown time comes from the clock, not from counting ticks, so uneven tick spacing
			// does not add up to drift.
			timer.Interval = 47;
			timer.Start();

			if (interval > 0) {
				lapTimer = new System.Timers.Timer ();
				interval = intervalSoundSeconds;
				if (interval > 0) {
					Reset ();
				}
				lapTimer.Elapsed += (sender, e) => updateLapTimer ();
				// Seconds to milliseconds, e.g. 30 gives 30000 ms; the timer repeats until
				// stopped.
				lapTimer.Interval = intervalSoundSeconds * 1000;
				lapTimer.Start ();
			}

			// After a preset reset elapsedTime is zero, so this sets startTime to now.
			startTime = DateTime.Now - elapsedTime;

			RunOnUiThread (() => {
				btnStart.Text = GetString(GymResourceHandle.Pause);
			});
		}

		private void updateLapTimer()
		{
			RunOnUiThread (() => {
				// A new player is created for every sound.
				var player = MediaPlayer.Create (Base, Resource.Raw.sound1);
				player.Start ();
			});
		}
		private void updateClock()
		{
			var lbTime = FindViewById<TextView> (Resource.Id.lbStopwatchTime);
			var lbMilli = FindViewById<TextView> (Resource.Id.lbStopwatchMilli);
			// Written on the timer thread and kept after a pause, which is what lets a plain start
			// resume.
			elapsedTime = DateTime.Now - startTime;
			var t = elapsedTime;
			// Only the Minutes and Seconds components are shown, so hours are dropped: at 1 h 2
			// min 5.37 s this gives 02:05.
			string text = string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds, t.Milliseconds/10);
			// Only the third argument is used: 378 ms / 10 gives ".37".
			string milli = string.Format(".{2:00}", t.Minutes, t.Seconds, t.Milliseconds/10);
			RunOnUiThread(() => {
				lbTime.Text = text;
				lbMilli.Text = milli;
			});
		}
	}
}
