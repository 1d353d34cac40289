/*
 * Makes a support-library Fragment behave like an Android Activity, so a screen can run either in
 * its own window or inside a container view of a BaseFragmentActivity host. Content is given to
 * SetView as a layout id or a ready view, and is built lazily in OnCreateView or on the first
 * FindViewById call. OnInit has to run before the lifecycle overrides, because it creates the
 * TitleBar they call without a null check and reads the Intent extras and orientation from
 * Arguments. Starting another screen writes string extras such as ReplaceOwnView, ShouldPush,
 * IsInView and AffectTitlebar, which decide between launching a real activity and placing a
 * fragment into a container. Finish later reads ShouldPush to choose between popping the fragment
 * stack and asking the host to close. Lifecycle steps raise the Resume, Pause and Destroy events,
 * report screen timings to Xamarin Insights when enabled, and drop queued UI work once the screen
 * is finishing, detached or about to be popped.
 */
using System;
using System.Reflection;
using Xamarin;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.PM;
using Android.Views.InputMethods;
using Android.Graphics.Drawables;
using System.Collections.Generic;
using Velrivel.Core;
using Velrivel.CMSApi;
using Android.Graphics;
using System.Threading;
using System.Timers;
using System.ComponentModel;
using ZXing.Mobile;

namespace CMSApp
{
	public class BaseActivityV2 : Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// Set in OnInit. Used as the parent for text and spinner loaders, and as the place to
		/// inflate content when FindViewById or GetContentView runs before OnCreateView.
		/// </summary>
		public ViewGroup Container;

		private bool shouldExit=false;
		public bool ShouldExit{ get { return shouldExit; } }
		public Result resultCode{get;set;}
		public Intent  resultData{get;set;}
		/// <summary>
		/// Built in OnInit from the "Extras" bundle in Arguments. StartActivity copies its
		/// ReplaceOwnView into outgoing intents, Finish reads its ShouldPush, and IsBaseOfWindow
		/// reads its IsInView.
		/// </summary>
		public Intent  Intent{get;set;}

		/// <summary>
		/// Set only at the end of a Finish that went through. It stays false when the host refuses
		/// to close on the last fragment, so Finish can be tried again.
		/// </summary>
		private bool _IsFinishing=false;
		public bool IsFinishing{ get { return _IsFinishing; } }
		/// <summary>
		/// Within this class it is only read by RunOnUiThread, where true makes queued actions be
		/// skipped.
		/// </summary>
		public bool WillBePopped{set;get;}

		/// <summary>
		/// Null when the host is not a BaseFragmentActivity; StartActivity_InView calls through it
		/// without a check.
		/// </summary>
		private BaseFragmentActivity BaseFragAct{get{ return (Activity is BaseFragmentActivity) ? (BaseFragmentActivity)Activity : null;}}

		private View ContentView;
		/// <summary>
		/// -1 means no layout id is pending, so InflateContentView does nothing and the view given
		/// to SetView is used.
		/// </summary>
		private int ContentViewId=-1;
		/// <summary>
		/// Flags passed along with SetView. They are read by OnCreateView, OnConfigurationChanged
		/// and HasSideMargins; the overloads without Params keep whatever value was set last.
		/// </summary>
		private InitArguments ContentViewInitArgs;
		/// <summary>
		/// True only while the Finish call made from OnBackPressed runs, which lets Finish walk the
		/// no-push chain.
		/// </summary>
		private bool ExitByBackPress=false;
		/// <summary>
		/// Lets OnResume refresh the TitleBar only when it follows a pause, not on the first
		/// resume.
		/// </summary>
		private bool OnPauseCalled=false;

		private int CurrentFeedbackLoaderType=0; //0=none,1=text,2=bar

		////////////////////////////////////
		//ON SCREEN STATISTICS AND VARIABLES
		////////////////////////////////////
		DateTime OnCreateDateTime=new DateTime();
		DateTime OnResumeDateTime=new DateTime();
		/// <summary>
		/// Sum of all resumed intervals, added in OnPause. Resumed for 10 s, paused, then resumed
		/// for 5 s gives 15 after the second pause.
		/// </summary>
		double  ScreenAliveTotalSecs=0;

		/// <summary>
		/// Started by each resume report and stopped and cleared by the pause report, so it only
		/// lives while the screen is resumed.
		/// </summary>
		ITrackHandle TimeTracker=null;

		/// <summary>
		/// One Updater per screen; every Updater_ method passes this screen to it so jobs are kept
		/// per screen.
		/// </summary>
		Updater updater = new Updater();
		///

		///////////////////////
		//EVENTS
		///////////////////////
		public event EventHandler Resume; 
		public event EventHandler Pause; 
		public event EventHandler Destroy; 

		public BaseActivityV2()
		{
			// A screen that finishes without calling SetResult reports Canceled with no data.
			resultCode=Result.Canceled;
			resultData=null;
			WillBePopped=false;

			// Runs from the constructor, before the fragment is attached, so Activity is still
			// null; the host is taken from LatestFragmentActivity instead.
			OnSpawn (BaseFragmentActivity.LatestFragmentActivity);
		}

		public override void OnResume() 
		{
			Console.WriteLine ("BaseActivityV2::OnResume Called");

			// Stamped before the report and before any Resume handler, so OnPause can measure this
			// resumed interval.
			OnResumeDateTime=DateTime.Now;
			ReportOnScreenResume ();

			// -1 is Unspecified. OnResume reapplies the stored value, read from Arguments in OnInit
			// or set through RequestedOrientation, each time the screen returns.
			if (BaseAsActivity.RequestedOrientation != requestedOrientation) {
				BaseAsActivity.RequestedOrientation = requestedOrientation;
			}
			if (Resume != null) {
				Resume (this, null);
			}

			base.OnResume ();

			TitleBar.OnResume ();
			// The first resume follows OnCreate, not a pause, so the TitleBar is only refreshed
			// when coming back from a pause.
			if (OnPauseCalled) {
				TitleBar.Refresh ();
			}
		}

		public override void OnPause() 
		{
			// Added before the pause report so the Paused event already includes the interval that
			// is ending.
			ScreenAliveTotalSecs+=(DateTime.Now-OnResumeDateTime).TotalSeconds;
			ReportOnScreenPause ();

			Console.WriteLine ("BaseActivityV2::OnPause Called");

			OnPauseCalled = true;
			if (Pause != null) {
				Pause (this, null);
			}
			base.OnPause ();

			TitleBar.OnPause ();
		}

		private ScreenOrientation requestedOrientation=(ScreenOrientation)(-1);
		/// <summary>
		/// The setter applies the value to the host at once. OnResume reapplies it, so it survives
		/// other screens changing the host orientation.
		/// </summary>
		public ScreenOrientation RequestedOrientation
		{
			get{
				return requestedOrientation;
			}
			set{
				requestedOrientation=value;
				BaseAsActivity.RequestedOrientation=value;
			}
		}

		/// <summary>
		/// Hook for subclasses, called from the constructor with the latest host activity; the base
		/// version does nothing.
		/// </summary>
		public virtual void OnSpawn(Activity HostActivity){
		}

		/// <summary>
		/// Each report runs only when Utils.IsInsightsEnabled is set and Insights is initialized;
		/// Time uses the full date and time ("F") pattern.
		/// </summary>
		private void ReportOnScreenEnter()
		{
			if (Utils.IsInsightsEnabled) {
				string EventName="Activity";
				string Time=DateTime.Now.ToString("F");
				if (Insights.IsInitialized) {
					Dictionary<string, string> ToReport=new Dictionary<string, string> {
						{"Event","Create"},
						{"Time",Time},
						{"ScreenName",ActivityTypeName}
					};
					Insights.Track (EventName, ToReport);
				}
			}
		}
		private void ReportOnScreenDestroy()
		{
			if (Utils.IsInsightsEnabled) {
				double ScreenAliveSinceOnCreateSecs=(DateTime.Now-OnCreateDateTime).TotalSeconds;
				string EventName="Activity";
				string Time=DateTime.Now.ToString("F");
				if (Insights.IsInitialized) {
					Dictionary<string, string> ToReport=new Dictionary<string, string> {
						{"Event","Destroy"},
						{"Time",Time},
						{"ScreenAliveTotalSecs",""+ScreenAliveTotalSecs},
						{"ScreenName",ActivityTypeName}
					};
					Insights.Track (EventName, ToReport);
				}
			}
		}
		private void ReportOnScreenResume()
		{
			if (Utils.IsInsightsEnabled) {
				if (Insights.IsInitialized) {
					// Starts a fresh named timer on every resume. ReportOnScreenPause stops it, so
					// each resumed interval is timed separately.
					TimeTracker=Insights.TrackTime("ScreenAliveTime", "ScreenName", ActivityTypeName);
					TimeTracker.Start();
				}
				double ScreenAliveSinceOnCreateSecs=(DateTime.Now-OnCreateDateTime).TotalSeconds;
				string EventName="Activity";
				string Time=DateTime.Now.ToString("F");
				if (Insights.IsInitialized) {
					Dictionary<string, string> ToReport=new Dictionary<string, string> {
						{"Event","Resumed"},
						{"Time",Time},
						{"ScreenAliveTotalSecs",""+ScreenAliveTotalSecs},
						{"ScreenName",ActivityTypeName}
					};
					Insights.Track (EventName, ToReport);
				}
			}
		}
		private void ReportOnScreenPause()
		{
			if (Utils.IsInsightsEnabled) {
				// The null check covers a pause that arrives without a tracker, for example when
				// Insights was not initialized at resume.
				if (Insights.IsInitialized && TimeTracker != null) {
					TimeTracker.Stop ();
					TimeTracker = null;
					Console.Write ("Xamarin.Insights: [ScreenAliveTime] (Cant show results in logcat, but will be send to insights.)");
				}

				double ScreenAliveSinceOnCreateSecs=(DateTime.Now-OnCreateDateTime).TotalSeconds;
				double ScreenAliveSinceResumeSecs=(DateTime.Now-OnResumeDateTime).TotalSeconds;
				string EventName="Activity";
				string Time=DateTime.Now.ToString("F");
				if (Insights.IsInitialized) {
					Dictionary<string, string> ToReport=new Dictionary<string, string> {
						{"Event","Paused"},
						{"Time",Time},
						{"ScreenAliveSinceResumeSecs",""+ScreenAliveSinceResumeSecs},
						{"ScreenAliveTotalSecs",""+ScreenAliveTotalSecs},
						{"ScreenName",ActivityTypeName}
					};
					Insights.Track (EventName, ToReport);
				}
			}
		}

		public override void OnCreate(Bundle bundle) 
		{
			Console.WriteLine ("BaseActivityV2::OnCreate Called");

			OnCreateDateTime=DateTime.Now;
			ReportOnScreenEnter ();

			base.OnCreate(bundle);

			// TitleBar is created in OnInit, so OnInit must already have run when the fragment is
			// created.
			TitleBar.OnCreate();
			HasOptionsMenu = true;

			TitleBar.ShowHomeButton_Up();

		}

		public override void OnDestroy()
		{
			Console.WriteLine ("BaseActivityV2::OnDestroy Called");

			ReportOnScreenDestroy ();

			// Raised before images are released and before base.OnDestroy. Updater_StartDelayed
			// hooks this event to cancel pending starts.
			if (Destroy != null) {
				Destroy (this, null);
			}

			ImageObjects.I.DestroyAllItems (this);

			base.OnDestroy();

			TitleBar.OnDestroy();
		}

		/// <summary>
		/// Walks the view tree depth first and sets every ImageView's drawable to null, recursing
		/// into child ViewGroups.
		/// </summary>
		private void ClearImageviews(View view)
		{
			if (view is ViewGroup) {
				ViewGroup tLay = (ViewGroup)view;
				for (int i=0; i < tLay.ChildCount; i++) {
					if(tLay is ViewImageViewer){continue;}
					View tChild = tLay.GetChildAt (i);
					if (tChild is ImageView) {
						ImageView tImg = (ImageView)tChild;
						tImg.SetImageDrawable (null);
					}
					if (tChild is ViewGroup) {
						ClearImageviews ((ViewGroup)tChild);
					}
				}
			}
		}

		public override void OnDetach() 
		{
			Console.WriteLine ("BaseActivityV2::OnDetach Called");

			// Drawables are released on detach, not on destroy, so a content view kept for reuse
			// has no images until they are set again.
			if (ContentView != null) {
				ClearImageviews (ContentView);
			}

			base.OnDetach();
		}

		/// <summary>
		/// Must run before the lifecycle overrides: it creates the TitleBar and fills Intent from
		/// Arguments, and both are used without null checks later.
		/// </summary>
		public virtual void OnInit(ViewGroup container) 
		{
			titleBar = new TitleBar (BaseAsActivity);

			TitleBar.OnInit();
			Intent = new Intent ();
			Intent.ReplaceExtras (Arguments.GetBundle ("Extras"));

			// The stored orientation is only replaced when Arguments carry a value other than -1;
			// OnResume applies it to the host.
			int intRequestedOrientation = Arguments.GetInt ("RequestedOrientation", -1);
			if (intRequestedOrientation != -1) {
				requestedOrientation=(ScreenOrientation)intRequestedOrientation;
			}

			Container = container;
		}

		/// <summary>
		/// Shows a blank full-size layout whose background comes from the AppColor3 configuration
		/// value.
		/// </summary>
		public void SetEmptyView(){
			LinearLayout tLay = new LinearLayout (Base);
			tLay.LayoutParameters = new ViewGroup.LayoutParams (-1, -1);
			tLay.SetBackgroundColor (Helper.GetColorForString(Configuration.I.GetValue("AppColor3")));
			SetView (tLay);
		}

		/// <summary>
		/// The SetView overloads only record what to show; the view is built later by OnCreateView
		/// or on the first lookup.
		/// </summary>
		public void SetView(int LayoutID) // layout must be 0-weight
		{
			SetContentView(LayoutID);
		}

		public void SetView(int LayoutID, InitArguments Params) // layout must be 0-weight
		{
			ContentViewInitArgs=Params;
			SetContentView(LayoutID);
		}

		public void SetView(View view, InitArguments Params)// layout must be 0-weight
		{
			ContentViewInitArgs = Params;
			SetContentView (view);
		}

		public void SetView(View view) // layout must be 0-weight
		{
			SetContentView (view);
		}

		private void SetContentView(int Id)
		{
			ContentView = null; //force nullify because now we are not inflating the ContentView, but the id
			ContentViewId = Id;
		}
		private void SetContentView(View view) 
		{
			// A view without layout params gets match_parent in both directions (-1, -1).
			if (view.LayoutParameters == null) {
				view.LayoutParameters=new ViewGroup.LayoutParams(-1,-1);
			}
			ContentView=VelrivelInflaterHelper.AdaptView(BaseAsActivity, view, ContentViewInitArgs);
		}

		/// <summary>
		/// Clears the container and marks its Tag as true, then inflates the layout id or reuses
		/// the view given to SetView. A reused view is first removed from any other parent, because
		/// Android lets a view have only one parent.
		/// </summary>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			container.RemoveAllViews();

			container.Tag = true; //implying that content has not been changed yet or added

			if (ContentView == null) {
				InflateContentView (container);

			} else if(ContentView.Parent != container && ContentView.Parent!=null ) {
				((ViewGroup)ContentView.Parent).RemoveView (ContentView);
			}

			// Fails when neither a layout id nor a view was set before the fragment's view is
			// created.
			SystemHelper.Assert (ContentView != null, "No view set");

			if (ContentViewInitArgs.HasFlag (InitArguments.CustomTitlebar)) {
				TitleBar.ShowBar ();
			}

			return ContentView;
		}

		/// <summary>
		/// Only acts when a layout id is pending. When the container already has children, which
		/// happens when a lookup triggers inflation after OnCreateView has tagged it, the old views
		/// are removed and the new view is added directly. Otherwise the view is inflated with the
		/// container as the source of layout params but is not attached, and OnCreateView returns
		/// it to be added.
		/// </summary>
		private void InflateContentView(ViewGroup container)
		{
			if (ContentViewId != -1) {
				bool InflateExact = false;

				if (container.ChildCount > 0) { 
					container.RemoveAllViews (); //remove all old content
					//inflate new content anyway
					if (container.Tag != null && (bool)container.Tag==true) { //check if this is not the first, so that we can remove it
						View view = LayoutInflater.Inflate (ContentViewId, null, false);
						view.LayoutParameters = new Android.Widget.LinearLayout.LayoutParams (-1, -1);
						View adapted_view = VelrivelInflaterHelper.AdaptView (BaseAsActivity, view, ContentViewInitArgs);
						ContentView = VelrivelInflaterHelper.ApplyAppconfigToView (Base, adapted_view); //set the contentview to this new view
						container.AddView (ContentView);
						InflateExact = true;

					}
				}
				// Taken on every inflate through OnCreateView, since that method empties the
				// container first.
				if (!InflateExact) {//inflate new content
					View view=LayoutInflater.Inflate (ContentViewId, container, false);
					View adapted_view = VelrivelInflaterHelper.AdaptView (BaseAsActivity, view, ContentViewInitArgs);
					ContentView =VelrivelInflaterHelper.ApplyAppconfigToView (Base, adapted_view); //set the contentview to this new view
				}
			}
		}

		/// <summary>
		/// Switches to the text loader only when it is not already showing, then replaces its text.
		/// </summary>
		public void ShowLoader_Text(string text)
		{
			if (CurrentFeedbackLoaderType != 1) {
				ShowLoader_Text ();
			}
			Utils.ChangeLoadingText (BaseAsActivity, text);
		}

		/// <summary>
		/// Prefers a LoadingText view inside the content, which this lookup may inflate. Without
		/// one it adds a loading text to Container; with neither, it only records the mode.
		/// </summary>
		public void ShowLoader_Text()
		{
			CurrentFeedbackLoaderType = 1;
			TextView LoadingText = FindViewById<TextView> (Resource.Id.LoadingText);
			if (LoadingText != null) {
				LoadingText.Visibility = ViewStates.Visible;
				LoadingText.Text = ResourceHelper.GetString(Base,Resource.String.Loading);
			}else if (Container != null) {
				Utils.ShowLoadingText (Base, Container, null);
			}
		}

		/// <summary>
		/// The mode is recorded only when Container exists, so HideLoader never tries to remove a
		/// spinner that was never placed.
		/// </summary>
		public void ShowLoader_Spinner()
		{
			if (Container != null) {
				CurrentFeedbackLoaderType = 2;
				FeedbackHelper.PutLoaderAt (Base, Container);
			}
		}

		/// <summary>
		/// Undoes whichever loader CurrentFeedbackLoaderType records, then resets the mode to none.
		/// The in-content LoadingText is hidden and its text reset, not removed.
		/// </summary>
		public void HideLoader()
		{
			if (CurrentFeedbackLoaderType == 1) {
				TextView LoadingText = FindViewById<TextView> (Resource.Id.LoadingText);
				if (LoadingText != null) {
					LoadingText.Visibility = ViewStates.Gone;
					LoadingText.Text = ResourceHelper.GetString (Base, Resource.String.Loading);
				} else {
					Utils.HideLoadingText (Container);
				}
			} else if (CurrentFeedbackLoaderType == 2) {
				FeedbackHelper.RemoveLoaderFrom(Container);
			}
			CurrentFeedbackLoaderType = 0;
		}

		/// <summary>
		/// Builds the content on demand from Container when OnCreateView has not run yet. Returns
		/// null when there is no Container.
		/// </summary>
		public T FindViewById<T>(int id) where T : View
		{
			if (ContentView == null) {
				if (Container != null) {
					InflateContentView (Container);
				} else {
					return null;
				}
			}
			return ContentView.FindViewById<T>(id);
		}

		public View FindViewById(int id)
		{
			if (ContentView == null) {
				if (Container != null) {
					InflateContentView (Container);
				} else {
					return null;
				}
			}
			return ContentView.FindViewById (id);
		}

		public override void OnAttach(Activity activity) 
		{
			Console.WriteLine ("BaseActivityV2::OnAttach Called");

			// Lets the host register this screen before the base attach runs.
			if (activity is BaseFragmentActivity) {
				((BaseFragmentActivity)activity).OnBaseFragmentAttached (this);
			}
			base.OnAttach(activity);
		}

		public virtual void OnBackPressed()
		{
			Console.WriteLine ("BaseActivityV2::OnBackPressed Called");

			ExitByBackPress = true; //Once Finish is called, we will know whether it was forcefuly done through code or by the back button key
			Finish ();
			// Reset right after the call, so only Finish calls made during this back press see the
			// flag.
			ExitByBackPress = false;
		}

		/// <summary>
		/// Calls the Fragment base directly, skipping this class's override with its TitleBar and
		/// side-margin handling.
		/// </summary>
		protected void CallFragmentConfigChanged(global::Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged (newConfig);
		}

		public override void  OnConfigurationChanged(global::Android.Content.Res.Configuration newConfig)
		{
			Console.WriteLine ("BaseActivityV2::OnConfigurationChanged Called");

			TitleBar.OnConfigurationChanged (newConfig);

			if (ContentViewInitArgs.HasFlag (InitArguments.SidemarginsAutomatic)) {
				View right = FindViewById (VelrivelInflaterHelper.GetSidemarginRightID ());
				View left = FindViewById (VelrivelInflaterHelper.GetSidemarginLeftID ());
				if (right != null && left != null) {
					// Side margins get the configured weight in landscape or on an extra-large
					// tablet, and weight 0 otherwise. With width 0, the LinearLayout parent
					// divides space by weight, so weight 0 collapses them.
					if (newConfig.Orientation == global::Android.Content.Res.Orientation.Landscape || SystemHelper.IsTabletXL(Base)) {
						right.LayoutParameters = new LinearLayout.LayoutParams (0, -1, VelrivelInflaterHelper.GetSidemarginWeight ());
						left.LayoutParameters = new LinearLayout.LayoutParams (0, -1, VelrivelInflaterHelper.GetSidemarginWeight ());
					} else {
						right.LayoutParameters = new LinearLayout.LayoutParams (0, -1, 0f);
						left.LayoutParameters = new LinearLayout.LayoutParams (0, -1, 0f);
					}
				}
			}

			base.OnConfigurationChanged(newConfig);
		}

		public ISharedPreferences GetSharedPreferences(string name, FileCreationMode creationMode)
		{
			return Base.GetSharedPreferences (name, creationMode);
		}

		public string GetString(int resId)
		{
			return ResourceHelper.GetString (Base, resId);
		}

		/// <summary>
		/// Runs once: the result is handed to the host only when the stored RequestCode is not -1.
		/// Then either the top fragment is popped or the host decides whether to close.
		/// </summary>
		public virtual void Finish()
		{
			Console.WriteLine ("BaseActivityV2::Finish Called");

			if (!IsFinishing) {
				int intRequestCode = Arguments.GetInt ("RequestCode");
				if (intRequestCode != -1) {
					SetResult (resultCode, resultData);
				}

				if (Base is BaseFragmentActivity) {
					BaseFragmentActivity baseFragAct = (BaseFragmentActivity)Base;
					bool IsLastFrag = false; //will be used to determine whether to call PopFragment or OnLastFragmentFinish
					if (ExitByBackPress) {
						BaseActivityV2 this_ = this;
						// Climbs the stack while each screen was started with ShouldPush "0". With
						// stack [cat, horse, dog] and dog's ShouldPush "0", the loop moves to
						// horse; if horse pushed normally it stops and dog is popped. If horse is
						// also "0", it moves to cat, which has no parent, so the host is asked to
						// close.
						while (this_.Intent.GetStringExtra ("ShouldPush") == "0") {
							//   cat => horse => dog 
							this_ = this_.ParentFrag; //checking whether dog did not replace horse directly
							if (this_ == null) {
								IsLastFrag = true;
								break;
							}
							if (this_.ParentFrag == null) {
								IsLastFrag = true;
								break;
							}
							//going upwards to see if the parent was invoked at _And_Replace or if it was invoked at _And_Keep
						}
					}
					// A single entry is always the last fragment, however it was started.
					if (baseFragAct.FragStack.Count == 1) {
						IsLastFrag = true;
					}
					if (!IsLastFrag) {
						baseFragAct.PopFragment ();
					} else {
						// When the host returns false, Finish returns without marking itself as
						// finishing, so the screen stays usable and can call Finish again.
						if (baseFragAct.OnLastFragmentFinish (intRequestCode, resultCode, resultData)) {
							if (Activity != null) {
								Activity.Finish (); //We will only finish it if the host activity allowed it
							}
						}else{
							return;
						}
					}
				} else {
					if (Activity != null) {
						Activity.Finish ();
					}
				}

				_IsFinishing = true;

			}
		}

		public override void OnPrepareOptionsMenu(IMenu menu)
		{
			base.OnPrepareOptionsMenu (menu);
			if (TitleBar != null) {
				TitleBar.OnPrepareOptionsMenu (menu);
			}
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu (menu, inflater);
			if (TitleBar != null) {
				TitleBar.OnCreateOptionsMenu (menu, inflater);
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item) 
		{
			// The base result is returned; the TitleBar is only notified and cannot change it.
			var ret=base.OnOptionsItemSelected (item);

			if (TitleBar != null) {
				TitleBar.OnOptionsItemSelected (item);
			}

			return ret;
		}
		public virtual void OnOptionsMenuCreated(){
		}

		/// <summary>
		/// Subclasses may replace or extend each outgoing intent. Every start path passes the
		/// intent through here just before launching.
		/// </summary>
		protected virtual Intent OnStartingNewActivity(Intent intent){return intent;}

		#region Start Activity

		/// <summary>
		/// Starts the activity in a view.
		/// </summary>
		/// <param name="intent">Intent.</param>
		/// <param name="RequestCode">request code for a later onactivityresult, pass -1 if you dont need one.</param>
		/// <param name="view">View, views can be same depth (sibling) or the same view, to replace it.</param>
		/// <param name="UseSameViewForChildActivities">If set to <c>true</c> use same view for child activities </param> so that this view becomes the view for all the child activities
		/// <param name="AffectTitlebar">If set to <c>true</c> affect titlebar for childs </param> Otherwise the child view
		public void StartActivityForResult_InView(Intent intent, int RequestCode, View view, bool UseSameViewForChildActivities=false, bool AffectTitlebar = false)
		{
			StartActivity_InView (intent, view, UseSameViewForChildActivities, AffectTitlebar,RequestCode,true);
		}

		/// <summary>
		/// Checks that the intent can be started and shows a toast if not. It then tags the intent
		/// with in-view extras and starts either a real activity or a fragment in the given
		/// container. ShouldPush is written only when false, so a "0" already set by a NoPush
		/// variant survives.
		/// </summary>
		public void StartActivity_InView (Intent intent, View view, bool UseSameViewForChildActivities=false, bool AffectTitlebar = false, int RequestCode=-1, bool ShouldPush=true)
		{
			string errorMsg;
			if (!ActivityHelper.CanStartActivity (intent, Base, out errorMsg)) {
				Toast.MakeText (Base, errorMsg, ToastLength.Short).Show ();
				return;
			}

			var OriginalIntent=intent;
			if (intent.Component != null) {
				Console.WriteLine ("Starting activity in view: " + intent.Component.ClassName);
			}

			intent.PutExtra ("ReplaceOwnView",(UseSameViewForChildActivities)?"1":"0");
			if (!ShouldPush) {
				intent.PutExtra ("ShouldPush", "0");
			}
			intent.PutExtra ("IsInView", "1");
			intent.PutExtra ("AffectTitlebar", (AffectTitlebar==true)?"1":"0");

			int FragContainerViewId=-1;
			if (view != null) {
				// A view without an id gets one derived from the class names of the activity chain
				// plus the target type, as the absolute value of the string's hash. The same chain
				// and target therefore always yield the same id.
				if (view.Id == -1) {
					var tag="";
					var vActivity=BaseAsActivity;
					while(vActivity!=null){
						tag+=vActivity.Class.GetType().Name;
						vActivity=vActivity.Parent;
					}
					tag += ActivityHelper.GetIntentType(intent).Name;
					view.Id = Math.Abs(tag.GetHashCode ());
				}
				FragContainerViewId = view.Id;
			}

			SystemHelper.Assert (ActivityHelper.IntentContainsFragment (Base as Context, OriginalIntent), "The app asserted");
			// Intents that don't resolve to a fragment fall back to a normal activity start, with
			// or without a request code. FragContainerViewId stays -1 when no view was passed.
			if (!ActivityHelper.IntentContainsFragment (Base as Context, OriginalIntent)) {
				if (RequestCode == -1) {
					BaseFragAct.StartActivity (OnStartingNewActivity(OriginalIntent));
				} else {
					BaseFragAct.StartActivityForResult (OnStartingNewActivity(OriginalIntent), RequestCode);
				}
			} else {

				BaseFragAct.StartFragment (ActivityHelper.GetIntentType (OriginalIntent), OnStartingNewActivity(OriginalIntent), FragContainerViewId, RequestCode, FragmentStart.FlagAsIfInView);
				return;
			}
		}

		/// <summary>
		/// These variants only set ReplaceOwnView and/or ShouldPush before delegating to
		/// StartActivity; "1" keeps the new screen in this screen's own container.
		/// </summary>
		public void StartActivity_InOwnView (Intent intent)
		{
			intent.PutExtra ("ReplaceOwnView", "1");
			StartActivity (intent);
		}
		public void StartActivity_InOwnView_NoPush(Intent intent)
		{
			intent.PutExtra ("ReplaceOwnView", "1");
			intent.PutExtra ("ShouldPush", "0");
			StartActivity (intent);
		}
		public void StartActivity_ForceNewWindow(Intent intent)
		{
			intent.PutExtra ("ReplaceOwnView", "0");
			StartActivity (intent);
		}
		public void StartActivity_NoPush(Intent intent)
		{
			intent.PutExtra ("ShouldPush", "0");
			StartActivity (intent);
		}
		public override void StartActivity (Intent intent)
		{
			string errorMsg;
			if (!ActivityHelper.CanStartActivity (intent, Base, out errorMsg)) {
				Toast.MakeText (Base, errorMsg, ToastLength.Short).Show ();
				return;
			}

			// An intent that does not set ReplaceOwnView inherits this screen's value, so screens
			// opened in place keep opening their children in place.
			if (!intent.HasExtra ("ReplaceOwnView") && Intent.HasExtra ("ReplaceOwnView")) {
				intent.PutExtra ("ReplaceOwnView",Intent.GetStringExtra ("ReplaceOwnView"));
			}
			var OriginalIntent=intent;
			if (intent.Component != null) {
				Console.WriteLine ("Starting activity: " + intent.Component.ClassName);
			} else {
				Console.WriteLine ("Starting external thing: "+intent);
			}

			// With ReplaceOwnView "1" the in-view path gets a null view. AffectTitlebar counts as
			// true unless it is exactly "0", so a missing extra affects the title bar.
			bool vIsInView= intent.GetStringExtra ("ReplaceOwnView")=="1";
			if (!vIsInView) {
				base.StartActivity (ActivityHelper.ConvertToActivityIntent (Base, OnStartingNewActivity(intent)));
			}else {
				StartActivity_InView (intent, null, vIsInView, intent.GetStringExtra ("AffectTitlebar") != "0", -1, true);
			}
		}

		public void StartActivityForResult_InOwnView (Intent intent, int RequestCode)
		{
			intent.PutExtra ("ReplaceOwnView", "1");
			StartActivityForResult (intent, RequestCode);
		}
		public void StartActivityForResult_InOwnView_NoPush (Intent intent, int RequestCode)
		{
			intent.PutExtra ("ReplaceOwnView", "1");
			intent.PutExtra ("ShouldPush", "0");
			StartActivityForResult (intent, RequestCode);
		}
		public void StartActivityForResult_ForceNewWindow(Intent intent, int RequestCode)
		{
			intent.PutExtra ("ReplaceOwnView", "0");
			StartActivityForResult (intent, RequestCode);
		}
		public void StartActivityForResult_NoPush(Intent intent, int RequestCode)
		{
			intent.PutExtra ("ShouldPush", "0");
			StartActivityForResult (intent, RequestCode);
		}
		/// <summary>
		/// Same routing as StartActivity, but passes RequestCode on. This path does not run the
		/// CanStartActivity check before launching a real activity.
		/// </summary>
		public override void StartActivityForResult (Intent intent, int RequestCode)
		{

			if (!intent.HasExtra ("ReplaceOwnView") && Intent.HasExtra ("ReplaceOwnView")) {
				intent.PutExtra ("ReplaceOwnView",Intent.GetStringExtra ("ReplaceOwnView"));
			}
			if (intent.Component != null) {
				Console.WriteLine ("Starting activity for result: " + intent.Component.ClassName);
			} 

			bool vIsInView= intent.GetStringExtra ("ReplaceOwnView")=="1";
			if (!vIsInView) {
				base.StartActivityForResult (ActivityHelper.ConvertToActivityIntent (Base, OnStartingNewActivity(intent)), RequestCode);
			}else {
				StartActivity_InView (intent, null, vIsInView, intent.GetStringExtra ("AffectTitlebar") != "0", RequestCode, true);
			}
		}

		#endregion


		/// <summary>
		/// Stores the result for Finish and also passes it straight to the host when it is a
		/// BaseFragmentActivity.
		/// </summary>
		public void SetResult(Result resultCode)
		{
			this.resultCode = resultCode;
			if (ParentFragmentActivity != null) {
				ParentFragmentActivity.SetResult (resultCode);
			}
		}

		public void SetResult(Result resultCode, Intent data) 
		{
			this.resultCode = resultCode;
			this.resultData = data;
			if (ParentFragmentActivity != null) {
				ParentFragmentActivity.SetResult (resultCode, data);
			}
		}

		/// <summary>
		/// The activity is read once, before posting. The finishing, detached and WillBePopped
		/// checks run when the action executes, not when it is posted.
		/// </summary>
		public void RunOnUiThread(Action action)
		{
			Activity tAct=BaseAsActivity; //When collecting the memory, the activity might get collected in the middle of the run
			if (tAct != null) {
				tAct.RunOnUiThread (() => 
				{
					if(IsFinishing){return;}
					if(IsDetached){return;}
					if(WillBePopped){return;}
					action();
				});
			}
		}

		public int Updater_Start(Action action)
		{
			return Updater_Start (0, action);
		}
			
		public int Updater_Start(float Interval, Action action)
		{
			// The action's hash code becomes the job id, so passing the same delegate instance
			// twice gives the same id; the Updater's bool result is dropped.
			int Id = action.GetHashCode ();
			Updater_Start (Id, Interval, action);
			return Id;
		}

		public bool Updater_Start(int Id, float Interval, Action action)
		{
			return updater.Updater_Start (this, Id, Interval, action);
		}

		public void Updater_StartDelayed(float Interval, float DelayInSeconds, Action action)
		{
			Updater_StartDelayed (action.GetHashCode (), Interval, DelayInSeconds, action);
		}

		/// <summary>
		/// The Destroyed flag is captured by both lambdas and set by the Destroy event. It is
		/// checked on the timer thread and again on the UI thread, since the screen can be
		/// destroyed between the two. The timer fires after DelayInSeconds * 1000 ms, so 2.5 s
		/// gives 2500 ms.
		/// </summary>
		public void Updater_StartDelayed(int Id, float Interval, float DelayInSeconds, Action action)
		{
			bool Destroyed=false;
			Destroy += (object sender, EventArgs e) => {
				Destroyed = true;
			};

			var i=new System.Timers.Timer(DelayInSeconds*1000);
			i.Elapsed += (sender, e) => 
			{
				if(!Destroyed && Base!=null)
				{
					RunOnUiThread (() => {
						if(!Destroyed){
							updater.Updater_Start (this, Id, Interval, action);
						}
					});
				}
				// System.Timers.Timer repeats by default; stopping it in its own handler makes the
				// delayed start fire only once.
				i.Stop();
				i=null;
			};
			i.Start();
		}

		public void Updater_Kill(int Id)
		{
			updater.Updater_Kill (this, Id);
		}

		public void Updater_KillAll()
		{
			updater.Updater_KillAll(this);
		}

		/// <summary>
		/// A delayed Updater job whose interval is float.MaxValue; the id is the action's hash
		/// code.
		/// </summary>
		public void PostDelayed(float DelayInSeconds, Action action)
		{
			Updater_StartDelayed(float.MaxValue, DelayInSeconds, action);
		}

		public void HideSoftKeyboard(IBinder TextViewWindowToken){
			var imm = Base.GetSystemService(Context.InputMethodService) as InputMethodManager;
			imm.HideSoftInputFromWindow (TextViewWindowToken, HideSoftInputFlags.None);
		}

		/// <summary>
		/// Inflates on demand like FindViewById. Returns null when there is no Container or when
		/// the content is not a ViewGroup.
		/// </summary>
		public ViewGroup GetContentView()
		{
			if (ContentView == null) {
				if (Container != null) {
					InflateContentView (Container);
				} else {
					return null;
				}
			}
			return ContentView as ViewGroup;
		}

		/// <summary>
		/// NO is bit 1, DATAERROR is 6 and NORESULT is 10, so both error values also carry the NO
		/// bit, and HasFlag(NO) is true for all three. Only YES (1) carries bit 0.
		/// </summary>
		public enum EShouldContinueFlag{
			YES=			1<<0,
			NO= 			1<<1,
			DATAERROR= 		1<<1 | 1<<2,
			NORESULT=		1<<1 | 1<<3
		}

		/// <summary>
		/// Returns NO when the screen is detached or finishing, and DATAERROR when the async call
		/// failed. It returns NORESULT when a public Result property exists and is null, and YES
		/// otherwise. Error and no-data cases write a message into LoadingText when one exists,
		/// falling back to the ErrorLoadingData string.
		/// </summary>
		public EShouldContinueFlag ShouldContinueSpecific(AsyncCompletedEventArgs OnCompletedArgs, string OnDataErrorMsg="", string OnNoDataFoundMsg="", bool ShouldToast=false)
		{
			if (!ShouldContinue ())
				return EShouldContinueFlag.NO;

			if (OnCompletedArgs.Error != null) {
				Utils.LogErrorMessage (OnCompletedArgs.Error);
				string ErrorMsg = OnDataErrorMsg;
				if (string.IsNullOrEmpty (OnDataErrorMsg)) {
					ErrorMsg = GetString (Resource.String.ErrorLoadingData);
				}
				if (ShouldToast) {
					RunOnUiThread (() => {
						Toast.MakeText (Base, ErrorMsg, ToastLength.Short).Show ();
					});
				}
				var LoadingText = FindViewById<TextView> (Resource.Id.LoadingText);
				if (LoadingText != null) {
					RunOnUiThread (() => {
						LoadingText.Text = ErrorMsg;
					});
				}
				return EShouldContinueFlag.DATAERROR;
			}

			EShouldContinueFlag ReturnValue = EShouldContinueFlag.YES;
			// Result is read by reflection because only derived event-args types have it. A
			// missing property or a throwing getter counts as YES.
			PropertyInfo PInfo = OnCompletedArgs.GetType ().GetProperty ("Result");
			if (PInfo != null) {
				try {
					object result = PInfo.GetValue (OnCompletedArgs, null);
					if (result == null) {
						ReturnValue = EShouldContinueFlag.NORESULT;
					}
				}catch(Exception e) {
					ReturnValue = EShouldContinueFlag.YES;
				}
			}

			if (ReturnValue.HasFlag(EShouldContinueFlag.NO)) {
				string ErrorMsg = OnNoDataFoundMsg;
				if (string.IsNullOrEmpty (OnNoDataFoundMsg)) {
					ErrorMsg = GetString (Resource.String.ErrorLoadingData);
				}

				var LoadingText = FindViewById<TextView> (Resource.Id.LoadingText);
				if (LoadingText != null) {
					RunOnUiThread (() => {
						LoadingText.Text = ErrorMsg;
					});
				}
			}

			return ReturnValue;
		}

		public bool ShouldContinue(AsyncCompletedEventArgs OnCompletedArgs, bool ShouldToast=false)
		{
			// True only for YES, since DATAERROR (6) and NORESULT (10) share no bit with YES (1).
			// Passing null messages selects the default error string.
			return ShouldContinueSpecific (OnCompletedArgs,null,null,ShouldToast).HasFlag(EShouldContinueFlag.YES);
		}

		public bool ShouldContinue()
		{
			if (Activity == null)
				return false;

			if (IsFinishing)
				return false;

			return true;
		}

		public global::Android.Content.PM.PackageManager PackageManager
		{ 
			get{
				return Base.PackageManager;
			}
		}

		public String PackageName
		{
			get{ 
				return Base.PackageName;
			}
		}

		public global::Android.Views.LayoutInflater LayoutInflater
		{
			get{
				if (BaseAsActivity != null) {
					return BaseAsActivity.LayoutInflater;
				}
				return null;
			}
		}
			
		public global::Android.Views.Window Window
		{
			get{
				if (BaseAsActivity != null) {
					return BaseAsActivity.Window;
				}
				return null;
			}
		}
			
		public global::Android.Views.IWindowManager WindowManager
		{
			get{
				if (BaseAsActivity != null) {
					return BaseAsActivity.WindowManager;
				}
				return null;
			}
		}

		public global::Android.Content.Res.AssetManager Assets
		{
			get{
				return Base.Assets;
			}
		}

		private TitleBar titleBar;
		public TitleBar TitleBar{ get {
				return titleBar;
			}
		}

		/// <summary>
		/// While attached it returns the host cast to BaseFragmentActivity, which is null for any
		/// other host; while detached it returns the application context.
		/// </summary>
		public Context Base
		{
			get{
				if (Activity != null) {
					return Activity as BaseFragmentActivity;
				}
				return Application.Context;
			}
		}

		/// <summary>
		/// Returns the attached activity, or Base when that is an activity, or else null.
		/// </summary>
		public Activity BaseAsActivity
		{
			get{
				if (Activity != null) {
					return Activity;
				}
				Context tContext = Base;
				if (tContext is Activity) {
					return (Activity)tContext;
				}
				return null;
			}
		}

		public BaseFragmentActivity ParentFragmentActivity
		{
			get{ 
				if (Activity is BaseFragmentActivity) {
					return Activity as BaseFragmentActivity;
				}
				return null;
			}
		}

		public bool IsBaseOfWindow
		{
			//Has its own window (not in a view). If started with startactivityinview, it wont be
			get
			{
				return Intent.GetStringExtra ("IsInView") != "1";
			}
		}

		/// <summary>
		/// Finds this fragment in the host's stack and returns the entry just below it when that is
		/// a BaseActivityV2. It returns null for the bottom entry, for a fragment not in the stack,
		/// or for a host that is not a BaseFragmentActivity.
		/// </summary>
		public BaseActivityV2 ParentFrag
		{
			get{
				if (Activity is BaseFragmentActivity) {
					var FA=(BaseFragmentActivity)Activity;
					int Index = FA.FragStack.Count - 1; //If we cant find this fragment, then we assume its the last one
					for (int i=FA.FragStack.Count-1;i>=0;i--)
					{
						if (FA.FragStack [i].Frag == this) {
							if (i != 0) {
								if (FA.FragStack [i - 1].Frag is BaseActivityV2) {
									return (BaseActivityV2)FA.FragStack [i - 1].Frag;
								}
							}
						}
					}	
				}
				return null;
			}
		}

		/// <summary>
		/// An extra-large tablet always counts as having side margins; otherwise the SetView flags
		/// decide, with some flags applying only on tablets or in landscape.
		/// </summary>
		public bool HasSideMargins
		{
			get
			{
				InitArguments flags = ContentViewInitArgs;
				return flags.HasFlag (InitArguments.Sidemargins) 
										|| (flags.HasFlag (InitArguments.SidemarginsIfTablet) && SystemHelper.IsTablet (Base))
										|| (flags.HasFlag (InitArguments.SidemarginsAutomatic) && SystemHelper.IsTablet (Base) && SystemHelper.IsLandscape (Base))
										|| SystemHelper.IsTabletXL(Base);
			}
		}

		/// <summary>
		/// With side margins the content gets 60% of the screen width, so a 1080 px wide display
		/// gives (int)(1080 * 0.6f) = 648.
		/// </summary>
		public int ContentWidth
		{
			get
			{
				if (HasSideMargins) {
					return (int)(Base.Resources.DisplayMetrics.WidthPixels * 0.6f);
				} else {
					return Base.Resources.DisplayMetrics.WidthPixels;
				}
			}
		}
			
		/// <summary>
		/// Counts parent activities and this fragment's stack index. One parent activity and index
		/// 2 give "ActivityDepth[1].FragmentDepth[2]"; a fragment missing from the stack shows
		/// int.MaxValue.
		/// </summary>
		public String ActivityScopeInfo
		{
			get{
				if (BaseAsActivity is BaseFragmentActivity) {
					var ActAsBaseFragAct = (BaseFragmentActivity)BaseAsActivity;	
					var ParentItem= ActAsBaseFragAct.FragStack.Find(v=>v.Frag==this);
					int FragStackPos=int.MaxValue;
					if (ParentItem != null) {
						FragStackPos = ActAsBaseFragAct.FragStack.IndexOf (ParentItem);
					}
					int ActivityNestation=0;
					var Act = ActAsBaseFragAct.Parent;
					while (Act != null) {
						Act = Act.Parent;
						ActivityNestation++;
					}
					return "ActivityDepth["+ActivityNestation+"].FragmentDepth["+FragStackPos+"]";
				} else if (BaseAsActivity != null) {
					int ActivityNestation=0;
					var Act = BaseAsActivity.Parent;
					while (Act != null) {
						Act = Act.Parent;
						ActivityNestation++;
					}
					return "ActivityDepth["+ActivityNestation+"]";
				}
				return string.Empty;
			}
		}
		/// <summary>
		/// Returns the simple class name of this screen.
		/// </summary>
		/// <value>The name of the activity type.</value>
		public String ActivityTypeName
		{
			// Used as the ScreenName value in every Insights report.
			get{
				return Class.SimpleName;
			}
		}

	}
}
