using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;

namespace CMSApp {
/**
	 * This class is responsible for invoking methods in certain intervals for reactive controls.
	 * 
	 **/
	public class Updater {
		private class UpdaterInfo {
			public int Id = -1;
			public float LastUpdate = 0;
			public float Interval = 0;
			public bool ShouldDestroy = false;
			public bool IsDestroyed = false;
			public UpdaterInfo () { }
		}
		
		private BaseActivityV2 Base;

		private Thread Updater_Thread = null;
		private bool Updater_Thread_ShouldKill = false;
		private Dictionary<UpdaterInfo, Action> Updater_Actions = new Dictionary<UpdaterInfo, Action> ();

		public Updater () { }

		private void Updater_StartThread () {
			if (Updater_Thread == null) {
				// The loop runs on a background thread, so every action is invoked off the UI
				// thread and must marshal its own UI work.
				Updater_Thread = new Thread (new ThreadStart (() => {
					while (!Updater_Thread_ShouldKill) {
						Thread.Sleep (33);
						float now = Utils.ClockF ();
						// Iterating backwards lets the current entry be removed inside the loop
						// without skipping the next one.
						lock (Updater_Actions) {
						for (int i = Updater_Actions.Count - 1; i >= 0; i--) {
							KeyValuePair<UpdaterInfo, Action> pair = Updater_Actions.ElementAt (i);

							//call the action if required
							float d = now - pair.Key.LastUpdate;
							// LastUpdate starts at 0, so a new entry fires on the first tick once
							// the clock passes its interval; with a 33 ms sleep the real period is
							// rounded up to the next tick.
							if (d > pair.Key.Interval || pair.Key.Interval == float.MaxValue) {
								pair.Value ();
								pair.Key.LastUpdate = now;

								//set the destroyed flag, so that the updater will be destroyed after the next invoke
								//in order to invoke the action at least ONE time
								if (pair.Key.Interval == float.MaxValue) {
									pair.Key.ShouldDestroy = true;
								}
							}

							//now destroy the object if required
							if (pair.Key.ShouldDestroy) {
								pair.Key.IsDestroyed = true;
								Updater_Actions.Remove (pair.Key);
							}
						}
						}
					}
				}));
				Updater_Thread.Start ();
			}
		}

		/// <summary>
		/// Starts a new updater trigger.
		/// </summary>
		/// <returns>True if the updater trigger could be started, false if it is already running, or has already been destroyed</returns>
		public bool Updater_Start (BaseActivityV2 context, int Id, float Interval, Action action) {
			Base = context;
			// Ids are unique; a second start with an existing id is rejected before anything is
			// added.
			lock (Updater_Actions) {
			foreach (KeyValuePair<UpdaterInfo, Action> pair in Updater_Actions) {
				if (pair.Key.Id == Id) {
					//there is already an updater with this id
					return false;
				}
			}

			UpdaterInfo info = new UpdaterInfo ();
			info.Id = Id;
			info.Interval = Interval;
			Updater_Actions.Add (info, action);
			}

			Updater_StartThread ();

			//add the pause and resume event for this updater trigger
			Base.Pause += (object sender, EventArgs e) => {
				Updater_Thread_ShouldKill = true;
				// Clearing the reference lets a later Updater_StartThread create a fresh thread;
				// the old one exits once it sees the kill flag.
				Updater_Thread = null;
			};
			Base.Resume += (object sender, EventArgs e) => {
				Updater_Thread_ShouldKill = false;
				Updater_StartThread ();
			};
			return true;
		}

		/// <summary>
		/// Destroys the updater with the provided Id.
		/// </summary>
		public void Updater_Kill (BaseActivityV2 context, int Id) {
			Base = context;
			lock (Updater_Actions) {
			foreach (KeyValuePair<UpdaterInfo, Action> pair in Updater_Actions) {
				if (pair.Key.Id == Id) {
					pair.Key.ShouldDestroy = true;
					break;
				}
			}

			//check if all updater triggers are destroyed and close the updater thread if true
			foreach (KeyValuePair<UpdaterInfo, Action> pair in Updater_Actions) {
				if (!pair.Key.ShouldDestroy) {
					return;
				}
			}
			}
			Updater_Thread_ShouldKill = true;
			Updater_Thread = null;
		}

		/// <summary>
		/// Destroys all updater triggers.
		/// </summary>
		public void Updater_KillAll (BaseActivityV2 context) {
			Base = context;
			Updater_Thread_ShouldKill = true;
			Updater_Thread = null;
			lock (Updater_Actions) { Updater_Actions.Clear (); }
		}
	}
}
