/*
 * Hosts several activities inside one container view of this activity, using the
 * LocalActivityManager, and keeps a registry of them keyed by the child activity.
 * StartActivity_InContainer registers the group itself as the root entry on first use, pauses the
 * caller and the visible activity, starts the child under a fresh GUID id, wraps its window view
 * and swaps it into the container. FinishFromChild destroys a child, puts its parent's view and
 * titlebar buttons back, delivers any pending result and resumes the parent. Key, back and
 * configuration events are forwarded to whichever activity is currently shown, tracked in
 * ActiveActivity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;

namespace CMSApp
{
	public class BaseActivityGroup : BaseActivity
	{
		public ViewGroup CurrentActivityContainer { get; set; }
		/// <summary>
		/// Keyed by the child activity itself, with the root entry keyed by this group; most
		/// methods here index it directly, so an unregistered key throws KeyNotFoundException.
		/// </summary>
		public Dictionary<Context, ChildActivity> ChildActivities { get; private set; }
		/// <summary>
		/// Starts as this group; OnKeyDown, OnBackPressed and OnConfigurationChanged forward to it
		/// whenever it is another activity.
		/// </summary>
		public Activity ActiveActivity { get; set; }

		/// <summary>
		/// The child most recently started; a non-result finish of exactly this child restores its
		/// parent's view on screen.
		/// </summary>
		private Activity StartingChild;

		/// <summary>
		/// Incremented by every embedded start; a start compares its own snapshot against it to
		/// detect a nested start made while it was still running.
		/// </summary>
		private int TotalCreatedActivities;
		/// <summary>
		/// Set by OnResume when no registered active entry exists; from then on each newly started
		/// child needs an explicit DispatchResume.
		/// </summary>
		private bool OwnResumeCalled;
		private bool temp;

		public class ChildActivity
		{
			public Activity activity;
			public string activityId;
			public Activity parentActivity;
			/// <summary>
			/// Hash code of the activity that started this child, or -1 for the root entry.
			/// </summary>
			public int parentButtonsStatesId;
			public View view;
			public Intent InitialIntent;
			/// <summary>
			/// Together with Result_requestCode, tells FinishFromChild whether and with which
			/// request code to call the parent's CallOnActivityResult.
			/// </summary>
			public bool Result_IsForResult;
			public int Result_requestCode;
		}

		public BaseActivityGroup()
		{
			ChildActivities = new Dictionary<Context, ChildActivity>();
			ActiveActivity = this;
		}

		public void SetView(int LayoutID, int ActivityContainerViewId, InitArguments Params)
		{
			SetView(LayoutID, Params);
			CurrentActivityContainer = FindViewById<ViewGroup>(ActivityContainerViewId);
		}

		/// <summary>
		/// Returns the first registered entry, in dictionary enumeration order, whose parent is the
		/// given activity, or null if it started none; throws if the activity itself is not
		/// registered.
		/// </summary>
		public Activity GetSubActivity(Context activity)
		{
			var childInfo = ChildActivities[activity];
			Activity ChildAct = null;

			foreach (KeyValuePair<Context, ChildActivity> entry in ChildActivities)
			{
				if (entry.Value.parentActivity == childInfo.activity)
					return entry.Value.activity;
			}

			return null;
		}

		public void RestoreActivity(Context activity)
		{
			RestoreActivity(activity, true);
		}

		/// <summary>
		/// With RestoreActiveChildren it descends to the deepest open child: if root A started B
		/// and B started C, restoring A shows C. Otherwise it shows this entry's view and rebuilds
		/// the titlebar from it.
		/// </summary>
		private void RestoreActivityView(Context activity, bool RestoreActiveChildren)
		{
			var childInfo = ChildActivities[activity];

			if (RestoreActiveChildren)
			{
				var subActivity = GetSubActivity(activity);
				if (subActivity != null)
				{
					RestoreActivity(subActivity);
					return;
				}
			}

			CurrentActivityContainer.RemoveAllViews();
			CurrentActivityContainer.AddView(childInfo.view);

			ActiveActivity = childInfo.activity;

			//restore titlebar
			TitlebarManager.I.ClearButtons(childInfo.activity);

			// The buttons are shown on this group's titlebar from the list the child kept, then
			// the child rebinds its own click handlers to them.
			if (ActivityHelper.IsTypeOf(childInfo.activity, typeof(BaseActivity)))
			{
				var buttons = ((BaseActivity)childInfo.activity).VisibleTitlebarButtons;

				for (int i = 0; i < buttons.Count; i++)
					TitlebarManager.I.ShowButton(this, buttons[i]);

				((BaseActivity)childInfo.activity).RecoverTitlebarOnClickEvents();
			}
			else if (ActivityHelper.IsTypeOf(childInfo.activity, typeof(BaseActivityV7)))
			{
				var buttons = ((BaseActivityV7)childInfo.activity).VisibleTitlebarButtons;

				for (int i = 0; i < buttons.Count; i++)
					TitlebarManager.I.ShowButton(this, buttons[i]);

				((BaseActivityV7)childInfo.activity).RecoverTitlebarOnClickEvents();
			}
		}

		/// <summary>
		/// Starting an already running id with SingleTop hands the existing child a new intent
		/// instead of creating another; DispatchResume then resumes it. The root entry just runs
		/// this group's OnResume.
		/// </summary>
		private void ResumeActivity(Context activity)
		{
			var childInfo = ChildActivities[activity];

			if (childInfo.activity == this)
				OnResume();
			else
			{
				LocalActivityManager.StartActivity(childInfo.activityId, childInfo.activity.Intent.AddFlags(ActivityFlags.SingleTop));
				LocalActivityManager.DispatchResume();
			}

			childInfo.view.RequestFocus();
		}

		/// <summary>
		/// View first, then lifecycle, so the resumed child is already shown and set as
		/// ActiveActivity.
		/// </summary>
		public void RestoreActivity(Context activity, bool RestoreActiveChildren)
		{
			RestoreActivityView(activity, RestoreActiveChildren);
			ResumeActivity(activity);
		}

		public Activity StartActivityForResult_InContainer(Activity context, Intent intent, int requestCode)
		{
			return StartActivityForResult_InContainer(context, intent, requestCode, null);
		}

		public Activity StartActivityForResult_InContainer(Activity context, Intent intent, int requestCode, View ViewToReplace)
		{
			return StartActivity_InContainer(context, intent, true, requestCode, ViewToReplace);
		}

		public Activity StartActivity_InContainer(Activity context, Intent intent)
		{
			return StartActivity_InContainer(context, intent, false);
		}

		/// <summary>
		/// ActiveContainer comes from the base class; this group is passed as the starting context.
		/// </summary>
		public virtual Activity StartActivity_ReplaceView(Intent intent)
		{
			return ActiveContainer.StartActivity_InContainer(this, intent);
		}

		public virtual Activity StartActivityForResult_ReplaceView(Intent intent, int requestCode)
		{
			return ActiveContainer.StartActivityForResult_InContainer(this, intent, requestCode);
		}

		public virtual Activity StartActivityForResult_ReplaceView(Intent intent, int requestCode, View ViewToReplace)
		{
			return ActiveContainer.StartActivityForResult_InContainer(this, intent, requestCode, ViewToReplace);
		}

		/// <summary>
		/// The activity is embedded only when the active container's intent carries IsFlyout = "1";
		/// otherwise it starts as a normal Android activity.
		/// </summary>
		public virtual void StartActivity_ReplaceViewIfNeeded(Intent intent)
		{
			var container = ActiveContainer;
			if (container != null && container.Intent.GetStringExtra("IsFlyout") == "1")
				StartActivity_ReplaceView(intent);
			else
				StartActivity(intent);
		}

		public virtual void StartActivityForResult_ReplaceViewIfNeeded(Intent intent, int requestCode)
		{
			var container = ActiveContainer;
			if (container != null && container.Intent.GetStringExtra("IsFlyout") == "1")
				StartActivityForResult_ReplaceView(intent, requestCode);
			else
				StartActivityForResult(ActivityHelper.ConvertToActivityIntent(this, intent), requestCode);
		}

		public Activity StartActivity_InContainer(Activity context, Intent intent, bool IsForResult = false, int requestCode = -1, View ViewToReplace = null)
		{
			if (CurrentActivityContainer == null)
				CurrentActivityContainer = (ViewGroup)FindViewById(Android.Resource.Id.Content);

			//if there is no parent the root activity is this
			if (ChildActivities.Count == 0)
			{
				// On the first embedded start the group registers itself with id "base", so
				// children it starts can later return to its view.
				var rootActivityInfo = new ChildActivity();
				rootActivityInfo.activityId = "base";
				rootActivityInfo.activity = this;
				//ActivityGroup has no view the first time. Create a wrapper view.
				if (CurrentActivityContainer.ChildCount == 0)
				{
					var wrapperView = new LinearLayout(this);
					wrapperView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
					CurrentActivityContainer.AddView(wrapperView);
				}
				// After the wrapper step the container must hold exactly one view, which becomes
				// the root entry's view.
				ActivityHelper.Assert(CurrentActivityContainer.ChildCount == 1, "The app asserted");

				rootActivityInfo.view = CurrentActivityContainer.GetChildAt(0);
				rootActivityInfo.parentActivity = null;
				rootActivityInfo.parentButtonsStatesId = -1;
				rootActivityInfo.Result_IsForResult = false;
				rootActivityInfo.Result_requestCode = -1;

				ChildActivities[rootActivityInfo.activity] = rootActivityInfo;
				ActiveActivity = this;
			}

			// Marks the intent so the started child can tell it runs inside a group, and passes on
			// the grouped-main-section flag of the caller.
			intent.PutExtra("StartedFromActivityGroup", "1");
			intent.PutExtra("ReplaceOwnView", "1");
			if (context.Intent.GetStringExtra("IsGroupedMainSection") == "1")
				intent.PutExtra("LaunchedFromGroupedMainSection", "1");

			// The caller is paused unless it is this group; the currently shown activity is paused
			// below.
			if (context != this)
			{
				if (ActivityHelper.IsTypeOf(context, typeof(BaseActivity)))
					((BaseActivity)context).CallOnPause();

				if (ActivityHelper.IsTypeOf(context, typeof(BaseActivityV7)))
					((BaseActivityV7)context).CallOnPause();
			}

			int contextHash = context.GetHashCode();
			string newActivityId = string.Empty + Guid.NewGuid();

			if (ActiveActivity != null)
			{
				if (ActivityHelper.IsTypeOf(ActiveActivity, typeof(BaseActivity)))
					((BaseActivity)ActiveActivity).CallOnPause();

				if (ActivityHelper.IsTypeOf(ActiveActivity, typeof(BaseActivityV7)))
					((BaseActivityV7)ActiveActivity).CallOnPause();
			}

			// If this start makes the counter 4 and a nested start made before the check below
			// raises it to 5, this call skips showing its child and leaves the later one on
			// screen.
			TotalCreatedActivities++;
			var myTotalCreatedActivities = TotalCreatedActivities;

			var childActivityInfo = new ChildActivity();
			childActivityInfo.activityId = newActivityId;

			TitlebarManager.I.ClearButtons(this);

			childActivityInfo.InitialIntent = intent;

			// ClearTop is added to the intent before conversion; the child runs under its new GUID
			// id.
			var activityIntent = ActivityHelper.ConvertToActivityIntent(this, intent.AddFlags(ActivityFlags.ClearTop));
			Window w = LocalActivityManager.StartActivity(newActivityId, activityIntent);

			// Once the group has resumed, the manager does not resume the new child by itself, so
			// it is dispatched here.
			if (OwnResumeCalled)
				LocalActivityManager.DispatchResume();

			childActivityInfo.activity = (Activity)w.Context;
			childActivityInfo.view = w.DecorView;
			childActivityInfo.parentActivity = context;
			childActivityInfo.parentButtonsStatesId = contextHash;
			childActivityInfo.Result_IsForResult = IsForResult;
			childActivityInfo.Result_requestCode = requestCode;

			ChildActivities[childActivityInfo.activity] = childActivityInfo;

			if (childActivityInfo.activity is BaseActivity)
				((BaseActivity)childActivityInfo.activity).GroupedParent = context;

			// The child's window view goes into a weighted container inside a parent painted with
			// AppColor3, and that parent becomes the entry's view.
			var newParent = new LinearLayout(this);
			newParent.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1);
			newParent.SetBackgroundColor(Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3")));
			ViewGroup tempContainer = new LinearLayout(this);
			tempContainer.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1);
			// A window view without layout params gets match-parent params before it is added.
			if (childActivityInfo.view.LayoutParameters == null)
				childActivityInfo.view.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			tempContainer.AddView(w.DecorView);
			newParent.AddView(tempContainer);

			childActivityInfo.view = newParent;
			w.MakeActive();
			childActivityInfo.view.RequestFocus();

			// Only the newest start swaps the container and plays the start animation.
			if (myTotalCreatedActivities == TotalCreatedActivities)
			{
				ActiveActivity = childActivityInfo.activity;

				CurrentActivityContainer.RemoveAllViews();
				CurrentActivityContainer.AddView(childActivityInfo.view);

				ActivityHelper.DoStartAnimation(childActivityInfo.activity);
			}

			StartingChild = childActivityInfo.activity;

			return childActivityInfo.activity;
		}

		protected override void OnResume()
		{
			base.OnResume();
			// Before the first embedded start ActiveActivity is this group without an entry, so
			// the else branch runs.
			if (ChildActivities.ContainsKey(ActiveActivity))
			{
				var childInfo = ChildActivities[ActiveActivity];

				//for flyout
				if (childInfo.activity != this)
					LocalActivityManager.StartActivity(childInfo.activityId, childInfo.activity.Intent.AddFlags(ActivityFlags.SingleTop));
				LocalActivityManager.DispatchResume();

				childInfo.view.RequestFocus();
			}
			else
			{
				StartingChild = null;
				OwnResumeCalled = true;

				//für intercept submit
				if (LocalActivityManager.CurrentActivity != this)
					LocalActivityManager.DispatchResume();
			}
		}

		public ChildActivity GetChildDetail(Activity Child)
		{
			return ChildActivities[Child];
		}

		/// <summary>
		/// Unlike FinishFromChild, this restores no view and resumes no parent.
		/// </summary>
		public void DestroyActivity(Activity activity)
		{
			var childInfo = ChildActivities[activity];

			LocalActivityManager.DestroyActivity(childInfo.activityId, true);

			ChildActivities.Remove(childInfo.activity);
		}

		/// <summary>
		/// While the group itself finishes, the base handling is used; a child not registered, such
		/// as one finished twice, is ignored.
		/// </summary>
		public override void FinishFromChild(Activity child)
		{
			if (this.IsFinishing)
			{
				base.FinishFromChild(child);
				return;
			}

			if (!ChildActivities.ContainsKey(child))
				return;
			var childInfo = ChildActivities[child];

			LocalActivityManager.DestroyActivity(childInfo.activityId, true);

			ChildActivities.Remove(childInfo.activity);

			// For a result, the parent's view is restored first, a parent that is not this group
			// also gets FinishFromChild, then the result and resumption are delivered.
			if (childInfo.Result_IsForResult)
			{
				if (ActivityHelper.IsTypeOf(child, typeof(BaseActivity)))
				{
					var parentActivity = (BaseActivity)childInfo.parentActivity;
					var setResultActivity = (BaseActivity)childInfo.activity;

					RestoreActivityView(childInfo.parentActivity, true);

					if (childInfo.parentActivity != this)
						childInfo.parentActivity.FinishFromChild(child);

					// The result code and data are read from the finished child's resultCode and
					// resultData.
					parentActivity.CallOnActivityResult(childInfo.Result_requestCode, setResultActivity.resultCode, setResultActivity.resultData);

					ResumeActivity(childInfo.parentActivity);
				}
				else if (ActivityHelper.IsTypeOf(child, typeof(BaseActivityV7)))
				{
					// The result is delivered through whichever base type the parent has.
					var parentActivity = childInfo.parentActivity;
					var setResultActivity = (BaseActivityV7)childInfo.activity;

					RestoreActivityView(childInfo.parentActivity, true);

					if (childInfo.parentActivity != this)
					{
						childInfo.parentActivity.FinishFromChild(child);

						if (childInfo.parentActivity is BaseActivityV7)
							RestoreActivity(childInfo.parentActivity);
					}

					if (parentActivity is BaseActivityV7)
						((BaseActivityV7)parentActivity).CallOnActivityResult(childInfo.Result_requestCode, setResultActivity.resultCode, setResultActivity.resultData);
					else
						((BaseActivity)parentActivity).CallOnActivityResult(childInfo.Result_requestCode, setResultActivity.resultCode, setResultActivity.resultData);

					ResumeActivity(childInfo.parentActivity);
				}
				else
				{
					// A child of neither base type cannot report a result; the parent is still
					// restored and resumed.
					ActivityHelper.Assert(false, "OnActivityResult cant be called from there. is the activity of type BaseActivity?");
					RestoreActivityView(childInfo.parentActivity, true);
					if (childInfo.parentActivity != this)
						childInfo.parentActivity.FinishFromChild(child);

					ResumeActivity(childInfo.parentActivity);
				}
			}
			else
			{
				// Only finishing the most recently started child puts the parent's own view back,
				// without descending into other children.
				if (StartingChild == child)
					RestoreActivity(childInfo.parentActivity, false);

				//avoid calling another activities' FinishFromChild - otherwise the Grouped parenting could be affected
				if (childInfo.parentActivity != this)
				{
					// A nested group that does not hold this child cannot restore anything for it,
					// so this group restores the parent afterwards.
					var returnActivity = true;
					if (childInfo.parentActivity is BaseActivityGroup && !((BaseActivityGroup)childInfo.parentActivity).ChildActivities.ContainsKey(child))
						returnActivity = false;
					
					childInfo.parentActivity.FinishFromChild(child);

					if (childInfo.parentActivity is BaseActivityV7)
						RestoreActivity(childInfo.parentActivity);

					if (!returnActivity)
						RestoreActivity(childInfo.parentActivity, false);
				}

				if (childInfo.parentActivity == this)
					StartingChild = null;
			}
		}

		/// <summary>
		/// Back from the group's own view is consumed here; any other key goes to the base class.
		/// </summary>
		public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
		{
			//propagate call
			if (ActiveActivity == this)
			{
				if (keyCode == Keycode.Back)
				{
					OnBackPressed();
					return true; //prevent propagation to parent container
				}
				else
					return base.OnKeyDown(keyCode, e);
			}
			else
			{
				if (keyCode == Keycode.Back)
					ActiveActivity.OnBackPressed();
				else
					ActiveActivity.OnKeyDown(keyCode, e);
				// Forwarded events still report false to the caller.
				return false;
			}
		}

		public override void OnBackPressed()
		{
			//propagate call
			if (ActiveActivity == this)
			{
				//prevent usercontrol from crashing the app, because onbackpressed can get called twice
				if (!this.IsFinishing)
					base.OnBackPressed();
				else
					ActivityHelper.Assert(false, "The app asserted");
			}
			else
			{
				if (ActiveActivity != null)
					ActiveActivity.OnBackPressed();
				else
					base.OnBackPressed(); //fallback
			}
		}

		/// <summary>
		/// The shown child handles the change first, then the group.
		/// </summary>
		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			//propagate call
			if (ActiveActivity != this && ActiveActivity != null)
				ActiveActivity.OnConfigurationChanged(newConfig);

			base.OnConfigurationChanged(newConfig);
		}
	}
}
