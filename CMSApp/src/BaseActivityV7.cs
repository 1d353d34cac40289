/*
 * Support-library counterpart of BaseActivity, built on ActionBarActivity, with the same titlebar
 * button bookkeeping, SetView initialisation and result mirroring, plus the app theme applied
 * before creation. Because it is not an activity group, it is never its own container, and
 * ActiveContainer only searches its ancestors. It also routes back presses to the container's
 * active activity. It adds start methods that open the target inside the container when one
 * exists, and in the AndNeeded forms only when that container was started as a flyout.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using System;
using System.Collections.Generic;
using System.Threading;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Helpers;
using Velrivel.CMSApi;
using V7 = Android.Support.V7;


namespace CMSApp
{
	public class BaseActivityV7 : V7.App.ActionBarActivity, View.IOnClickListener
	{
		
		#region Variables
		public Result resultCode { get; set; }
		public Intent resultData { get; set; }
		#endregion

		#region Properties
		/// <summary>
		/// When set, Parent returns it ahead of the container's record and the platform parent.
		/// </summary>
		public Activity GroupedParent;
		/// <summary>
		/// Ids shown through this object, replayed in order by RestoreTitlebarButtons; repeated
		/// calls add duplicates.
		/// </summary>
		public List<int> VisibleTitlebarButtons = new List<int>();
		/// <summary>
		/// Click handlers by view id, dispatched by OnClick.
		/// </summary>
		private Dictionary<int, EventHandler> OnClickEvents = new Dictionary<int, EventHandler>();

		/// <summary>
		/// Topmost ancestor reached through Parent; this activity itself when it has no parent.
		/// </summary>
		public Activity Base
		{
			get
			{
				// Only the first hop honours GroupedParent and container records; later hops use
				// Activity.Parent.
				Activity Parent = this.Parent ?? this;
				while (Parent.Parent != null)
				{

					Parent = Parent.Parent;
				}
				return Parent;
			}
		}

		public Activity Parent
		{
			get
			{
				if (GroupedParent != null)
					return GroupedParent;

				// ActiveContainer walks base.Parent, so calling it here does not recurse into this
				// getter.
				if (ActiveContainer != null
					&& ActiveContainer.ChildActivities.ContainsKey(this))
				{
					var ChildDetail = ActiveContainer.GetChildDetail(this);

					return ChildDetail.parentActivity;
				}
				else
					return base.Parent;
			}
		}
		#endregion

		#region Constructor
		public BaseActivityV7()
			: base()
		{
			this.resultCode = 0;
			this.resultData = null;
		}
		#endregion
		
		#region Methods
		public void SetEmptyView()
		{
			var view = new Android.Widget.LinearLayout(this);
			view.LayoutParameters = new Android.Views.ViewGroup.LayoutParams(-1, -1);
			view.SetBackgroundColor(Velrivel.CMSApi.Helper.GetColorForString(Configuration.I.GetValue("AppColor3")));
			SetView(view);
		}
		public void SetEmptyView(InitArguments Params)
		{
			var view = new Android.Widget.LinearLayout(this);
			view.LayoutParameters = new Android.Views.ViewGroup.LayoutParams(-1, -1);
			view.SetBackgroundColor(Velrivel.CMSApi.Helper.GetColorForString(Configuration.I.GetValue("AppColor3")));
			SetView(view, Params);
		}

		public string GetString(int resId)
		{
			return CMSApp.ActivityHelper.GetString(this, resId);
		}
		public void HideTitlebarButton(int ButtonResourceId)
		{
			CMSApp.TitlebarManager.I.HideButton(this, ButtonResourceId);
			// Removes all copies of the id; the handler in OnClickEvents stays.
			VisibleTitlebarButtons.RemoveAll(id => id == ButtonResourceId);
		}
		public View ShowTitlebarButton(Android.Widget.Button btn)
		{
			var r = CMSApp.TitlebarManager.I.ShowButton(this, btn);
			VisibleTitlebarButtons.Add(btn.Id);
			return r;
		}
		public void RecoverTitlebarOnClickEvents()
		{
			// Reattaches this object as listener for each handled id, so OnClick keeps dispatching
			// after the titlebar is rebuilt.
			foreach (var entry in OnClickEvents)
			{
				var btn = CMSApp.TitlebarManager.I.GetButton(this, entry.Key);
				btn.SetOnClickListener(this);
			}
		}
		public View ShowTitlebarButton(int ButtonResourceId, EventHandler OnClick)
		{
			// The requested id is shown, recorded and keyed unchanged.
			var r = CMSApp.TitlebarManager.I.ShowButton(this, ButtonResourceId);
			VisibleTitlebarButtons.Add(ButtonResourceId);

			if (r != null)
			{
				r.SetOnClickListener(this);
				// A later call for the same id replaces its handler.
				if (OnClickEvents.ContainsKey(ButtonResourceId)) OnClickEvents[ButtonResourceId] = OnClick;
				else OnClickEvents.Add(ButtonResourceId, OnClick);
			}

			return r;
		}
		public View ShowTitlebarButton_Share(string textToShare, Uri link = null)
		{
			return ShowTitlebarButton(Resource.Id.BackToTitleButton, (sender, args) =>
			{
				CMSApp.ActivityHelper.ShowShareDialog(this, textToShare, link : link);
			});
		}
		public View ShowTitlebarButton_Form(string SectionId, int FormId)
		{
			var formIntent = new Intent(this, typeof(CustomFormActivity));

			// Returned immediately. A pool thread fetches the form, then adds FormSerialized to
			// the shared intent and sets the button text to the form name, so clicks before that
			// reply open the form without the serialized copy.
			var btnForm = (Android.Widget.Button)ShowTitlebarButton(Resource.Id.TitlebarButton_Forms, (sender, args) =>
			{
				formIntent.PutExtra("SectionId", SectionId);
				formIntent.PutExtra("FormId", FormId);
				formIntent.PutExtra("CustomTitle", this.Intent.GetStringExtra("CustomTitle"));
				StartActivity(formIntent);
			});

			//Button
			ThreadPool.QueueUserWorkItem(delegate(object state)
			{
				var client = Velrivel.CMSApi.Helper.GetWebService();
				client.GetFormCompleted += (sender, e) =>
				{
					// An error or null result leaves the button and the intent as they were.
					if (e.Error != null) return; if (e.Result == null) return;

					formIntent.PutExtra("FormSerialized", e.Result);
					var form = ObjectSerializer.DeserializeObject<CustomForm>(e.Result);
					var ButtonText = form.FormName;

					// View changes are posted to the UI thread, the only thread Android lets touch
					// views.
					RunOnUiThread(() =>
							{
								btnForm.Text = ButtonText;
							});
				};

				client.GetFormByIdCompleted += (sender, e) =>
				{
					if (e.Error != null) return; if (e.Result == null) return;

					formIntent.PutExtra("FormSerialized", e.Result);
					var form = ObjectSerializer.DeserializeObject<CustomForm>(e.Result);
					var ButtonText = form.FormName;

					RunOnUiThread(() =>
						{
							btnForm.Text = ButtonText;
						});
				};

				// FormId 0 selects the form by section, app id and branch (0 without a selected
				// branch); any other value selects it by id.
				if (FormId == 0)
					client.GetFormAsync(SectionId, Configuration.I.AppConfig.AppId, Configuration.I.SelectedBranch == null ? 0 : Configuration.I.SelectedBranch.ContribId);
				else
					client.GetFormByIdAsync(FormId);
			});

			return btnForm;
		}
		public View ShowTitlebarButton_OptionsWithFavorite(string SectionId, MobileCMS_DTO.ContentObject contentObject, string textToShare, Uri link = null)
		{
			return ShowTitlebarButton(Resource.Id.BackToTitleButton_2, (sender, args) =>
			{
				CMSApp.ActivityHelper.ShowOptionsDialog_CanFavorite(this, SectionId, contentObject, textToShare, link);
			});
		}

		public void RestoreTitlebarButtons()
		{
			// Clears the titlebar, re-shows each recorded id in order, then restores click
			// routing.
			CMSApp.TitlebarManager.I.ClearButtons(this);

			for (int i = 0; i < VisibleTitlebarButtons.Count; i++)
			{
				CMSApp.TitlebarManager.I.ShowButton(this, VisibleTitlebarButtons[i]);
			}

			RecoverTitlebarOnClickEvents();
		}

		public void OnClick(View v)
		{
			// Precondition: the clicked view's id was registered through ShowTitlebarButton;
			// otherwise the dictionary indexer throws.
			var eventDelegated = OnClickEvents[v.Id];
			if (eventDelegated != null) eventDelegated(v, new EventArgs());
		}

		protected override void OnCreate(Bundle bundle)
		{
			// The theme is applied before base.OnCreate so that views created from then on use it.
			SetTheme(Resource.Style.Theme);
			base.OnCreate(bundle);
		}
		protected bool viewHasBeenSet = false;
		public void SetView(int LayoutID)
		{
			// The first call does full initialisation, and later ones pass DontPreinit. Example:
			// calling SetView(view, X) twice passes X, then X | DontPreinit.
			if (viewHasBeenSet == false)
				CMSApp.ActivityHelper.InitActivity(this, LayoutID);
			else //Si ya se puso una vez (y por tanto se inicializó), no lo repetimos
				CMSApp.ActivityHelper.InitActivity(this, LayoutID, InitArguments.DontPreinit);

			OnViewSet();
		}
		public void SetView(int LayoutID, InitArguments Params)
		{
			//Si ya se puso una vez (y por tanto se inicializó), no lo repetimos
			if (viewHasBeenSet == false)
				CMSApp.ActivityHelper.InitActivity(this, LayoutID, Params);
			else
				CMSApp.ActivityHelper.InitActivity(this, LayoutID, Params | InitArguments.DontPreinit);

			OnViewSet();
		}
		public void SetView(View view, InitArguments Params)
		{
			//Si ya se puso una vez (y por tanto se inicializó), no lo repetimos
			if (viewHasBeenSet == false)
				CMSApp.ActivityHelper.InitActivity(this, view, Params);
			else //Si ya se puso una vez (y por tanto se inicializó), no lo repetimos
				CMSApp.ActivityHelper.InitActivity(this, view, Params | InitArguments.DontPreinit);

			OnViewSet();
		}
		public void SetView(View view)
		{
			if (viewHasBeenSet == false)
				CMSApp.ActivityHelper.InitActivity(this, view);
			else //Si ya se puso una vez (y por tanto se inicializó), no lo repetimos
				CMSApp.ActivityHelper.InitActivity(this, view, InitArguments.DontPreinit);

			OnViewSet();
		}
		/// <summary>
		/// Subclasses overriding this must call base; otherwise every SetView runs full
		/// initialisation.
		/// </summary>
		public virtual void OnViewSet()
		{
			viewHasBeenSet = true;
		}

		protected override void OnResume()
		{
			base.OnResume();
		}

		bool isPaused = true;

		public override void FinishFromChild(Activity child)
		{
		}

		public void CallOnPause()
		{
		}

		public void CallOnResume()
		{

		}


		public void CallOnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			// Lets other objects deliver a result to this activity's protected handler.
			this.OnActivityResult(requestCode, resultCode, data);
		}
		
		public void SetResult(Result resultCode)
		{
			// Mirrored so holders of this activity can read the result back.
			this.resultCode = resultCode;
			base.SetResult(resultCode);
		}

		public void SetResult(Result resultCode, Intent data)
		{
			this.resultCode = resultCode;
			this.resultData = data;
			base.SetResult(resultCode, data);
		}

		public BaseActivityGroup ActiveContainer
		{
			get
			{
				// Returns the nearest ancestor that is a BaseActivityGroup not flagged
				// StartedFromActivityGroup "1", or null; it walks platform parents only.
				for (Activity _Parent = base.Parent; _Parent != null; _Parent = _Parent.Parent)
				{
					if (ActivityHelper.IsTypeOf(_Parent, typeof(BaseActivityGroup))
						&& _Parent.Intent.GetStringExtra("StartedFromActivityGroup") != "1")
					{
						return (BaseActivityGroup)_Parent;
					}
				}
				return null;
			}
		}

		public virtual bool OnKeyDown_Rooted(Keycode keyCode, KeyEvent e) { return false; }
		public override void Finish()
		{
			// base.Finish runs once, even if Finish is called again while finishing.
			if (!IsFinishing)
				base.Finish();
		}
		public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
		{
			if (ActiveContainer != null)
			{
				// The container sees the key first through OnKeyDown_Rooted; true consumes it.
				if (!ActiveContainer.OnKeyDown_Rooted(keyCode, e))
					return base.OnKeyDown(keyCode, e);
				else
					return true;
			}
			else
				return base.OnKeyDown(keyCode, e);
		}
		public override void OnBackPressed()
		{
			if (ActiveContainer != null)
			{
				// When this is the container's active activity, back behaves normally unless the
				// activity is already finishing, in which case it asserts instead.
				if (ActiveContainer.ActiveActivity == this)
				{
					if (!IsFinishing)
						base.OnBackPressed();
					else
						CMSApp.ActivityHelper.Assert(false, "The app asserted");
				}
				else
				{
					// Otherwise the press is forwarded to the active activity, or handled here
					// when there is none.
					if (ActiveContainer.ActiveActivity != null)
						ActiveContainer.ActiveActivity.OnBackPressed();
					else
						base.OnBackPressed();
				}
			}
			else
				base.OnBackPressed();
		}

		public override void StartActivity(Intent intent)
		{
			// Every intent goes through ActivityHelper.ConvertToActivityIntent first.
			base.StartActivity(ActivityHelper.ConvertToActivityIntent(this, intent));
		}

		public virtual void StartActivity_ReplaceViewIfPossible(Intent intent)
		{
			// Without a container the target starts as a normal activity; with one, the container
			// shows it in place of this view.
			BaseActivityGroup Container = ActiveContainer;

			if (Container == null)
			{
				this.StartActivity(intent);
				return;
			}

			if (ActiveContainer != null)
				ActiveContainer.StartActivity_InContainer(this, intent);
			else
				this.StartActivity(intent);
		}

		public virtual void StartActivity_ReplaceViewIfPossibleAndNeeded(Intent intent)
		{
			BaseActivityGroup Container = ActiveContainer;
			if (Container == null)
			{
				this.StartActivity(intent);
				return;
			}
			// Only a container whose intent carries IsFlyout "1" hosts the target; for example,
			// IsFlyout "0" or a missing extra starts a separate activity.
			if (Container.Intent.GetStringExtra("IsFlyout") == "1")
			{
				StartActivity_ReplaceViewIfPossible(intent);
			}
			else
				this.StartActivity(intent);
		}

		public virtual void StartActivityForResult_ReplaceViewIfPossible(Intent intent, int requestCode)
		{
			// Inside a container, the request and its code go to
			// StartActivityForResult_InContainer.
			if (ActiveContainer != null)
				ActiveContainer.StartActivityForResult_InContainer(this, intent, requestCode);
			else
				this.StartActivityForResult(intent, requestCode);
		}

		public virtual void StartActivityForResult_ReplaceViewIfPossibleAndNeeded(Intent intent, int requestCode)
		{
			if (ActiveContainer == null)
			{
				this.StartActivityForResult(intent, requestCode);
				return;
			}
			// Same flyout test as StartActivity_ReplaceViewIfPossibleAndNeeded.
			if (ActiveContainer.Intent.GetStringExtra("IsFlyout") == "1")
			{
				StartActivityForResult_ReplaceViewIfPossible(intent, requestCode);
			}
			else
				this.StartActivityForResult(intent, requestCode);
		}
		#endregion
	}
}
