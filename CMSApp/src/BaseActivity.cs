/*
 * Base for the app's activity groups and screens: it adds titlebar button handling, view setup
 * through ActivityHelper, and navigation that respects a hosting BaseActivityGroup container.
 * Parent and ActiveContainer together resolve the logical parent: an explicit GroupedParent wins,
 * then the parent recorded for this activity in the container's ChildActivities, then the platform
 * parent. Titlebar buttons are shown through TitlebarManager, and their click handlers are kept in
 * a dictionary keyed by view id, with this object as the single listener that dispatches them. Key
 * presses go to the container first, and result codes are mirrored into properties.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using System;
using System.Threading;

using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Helpers;
using Velrivel.CMSApi;
using System.Collections.Generic;

namespace CMSApp
{
	public class BaseActivity : ActivityGroup, View.IOnClickListener
	{
		#region Variables
		/// <summary>
		/// Copy of the last result passed to SetResult, readable by whoever holds this activity.
		/// </summary>
		public Result resultCode { get; set; }
		public Intent resultData { get; set; }
		#endregion

		#region Properties
		/// <summary>
		/// When set, Parent returns it ahead of any container or platform parent.
		/// </summary>
		public Activity GroupedParent;
		/// <summary>
		/// Ids shown through this object, in order, replayed by RestoreTitlebarButtons; may hold
		/// the same id more than once.
		/// </summary>
		public List<int> VisibleTitlebarButtons = new List<int>();
		/// <summary>
		/// Click handlers by view id, looked up by OnClick. HideTitlebarButton leaves entries in
		/// place.
		/// </summary>
		private Dictionary<int, EventHandler> OnClickEvents = new Dictionary<int, EventHandler>();
		
		public Activity Base
		{
			get
			{
				// The first step uses this class's Parent, so GroupedParent and container records
				// count; every later step goes through Activity.Parent, the platform parent only.
				Activity Parent = this.Parent ?? this;
				while (Parent.Parent != null)
				{
					
					Parent = Parent.Parent;
				}
				return Parent;
			}
		}

		public BaseActivityGroup ActiveContainer
		{
			get
			{
				// A group not started from another group is its own container.
				if (ActivityHelper.IsTypeOf(this, typeof(BaseActivityGroup))
					&& this.Intent.GetStringExtra("StartedFromActivityGroup") != "1")
				{
					return (BaseActivityGroup)this;
				}

				// A group whose platform parent is not a BaseActivity is also its own container.
				if (ActivityHelper.IsTypeOf(this, typeof(BaseActivityGroup))
					&& base.Parent != null
					&& !(base.Parent is BaseActivity))
				{
					return (BaseActivityGroup)this;
				}

				// Otherwise the nearest ancestor group not flagged StartedFromActivityGroup is
				// returned, or null when there is none. The walk uses the platform parent, so
				// Parent can call this without recursing.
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

		public Activity Parent
		{
			get
			{
				if (GroupedParent != null)
					return GroupedParent;

				// Only when the container has registered this activity as a child does the parent
				// it recorded replace the platform one.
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

		public BaseActivity()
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
			// Removes every copy of the id, since ShowTitlebarButton adds one per call.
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
			foreach (var entry in OnClickEvents)
			{
				var btn = CMSApp.TitlebarManager.I.GetButton(this, entry.Key);
				btn.SetOnClickListener(this);
			}
		}
		public View ShowTitlebarButton(int ButtonResourceId, EventHandler OnClick)
		{
			var buttonId = ButtonResourceId;
			// TitlebarManager may place the button under a different id, returned in buttonId;
			// that id, not the requested one, is recorded and keyed.
			var r = CMSApp.TitlebarManager.I.ShowButton_BestSide(this, ButtonResourceId, out buttonId);
			VisibleTitlebarButtons.Add(buttonId);

			if (r != null)
			{
				r.SetOnClickListener(this);
				// A repeat call for the same id replaces the earlier handler.
				if (OnClickEvents.ContainsKey(buttonId)) OnClickEvents[buttonId] = OnClick;
				else OnClickEvents.Add(buttonId, OnClick);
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

			// The button is returned at once with its default text. The form is fetched on a pool
			// thread, and the reply later renames the button and adds FormSerialized to the shared
			// intent, so clicks before the reply open the form without it.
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
					// A failed or empty reply leaves the button and the intent unchanged.
					if (e.Error != null) return; if (e.Result == null) return;

					formIntent.PutExtra("FormSerialized", e.Result);
					var form = ObjectSerializer.DeserializeObject<CustomForm>(e.Result);
					var ButtonText = form.FormName;

					// The text change is posted to the UI thread, since Android allows view
					// changes only there.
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

				// FormId 0 means look the form up by section, app and selected branch, with branch
				// 0 when none is selected; any other value fetches that form directly.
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
			// Clears the titlebar, re-shows each recorded id in order, then reattaches listeners
			// so the stored handlers fire again.
			CMSApp.TitlebarManager.I.ClearButtons(this);

			for (int i = 0; i < VisibleTitlebarButtons.Count; i++)
			{
				CMSApp.TitlebarManager.I.ShowButton(this, VisibleTitlebarButtons[i]);
			}

			RecoverTitlebarOnClickEvents();
		}
		#endregion

		public void OnClick(View v)
		{
			// Every view dispatched here must have an entry in OnClickEvents; an unknown id makes
			// the indexer throw KeyNotFoundException.
			var eventDelegated = OnClickEvents[v.Id];
			if (eventDelegated != null) eventDelegated(v, new EventArgs());
		}

		protected bool viewHasBeenSet = false;
		/// <summary>
		/// The first SetView fully initialises the activity, and later calls add
		/// InitArguments.DontPreinit. Example: SetView(id, X) first passes X, and a second call
		/// passes X | DontPreinit.
		/// </summary>
		public void SetView(int LayoutID)
		{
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
		/// Overrides must call this base; otherwise viewHasBeenSet stays false and each SetView
		/// repeats full initialisation.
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

		/// <summary>
		/// Empty override: a child's finish request is not passed on by this group.
		/// </summary>
		public override void FinishFromChild(Activity child)
		{
		}

		/// <summary>
		/// Expose the protected lifecycle and result methods so other objects can drive them.
		/// </summary>
		public void CallOnPause()
		{
			this.OnPause();
		}

		public void CallOnResume()
		{
			this.OnResume();
		}


		public void CallOnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			this.OnActivityResult(requestCode, resultCode, data);
		}

		public void SetResult(Result resultCode)
		{
			// Stored before passing to the base, so resultCode matches what was set.
			this.resultCode = resultCode;
			base.SetResult(resultCode);
		}

		public void SetResult(Result resultCode, Intent data)
		{
			this.resultCode = resultCode;
			this.resultData = data;
			base.SetResult(resultCode, data);
		}

		public virtual bool OnKeyDown_Rooted(Keycode keyCode, KeyEvent e) { return false; }
		public override void Finish()
		{
			// Repeated Finish calls reach base.Finish only once.
			if (!IsFinishing)
				base.Finish();
		}
		
		public override void StartActivity(Intent intent)
		{
			base.StartActivity(ActivityHelper.ConvertToActivityIntent(this, intent));
		}
		
		public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
		{
			if (ActiveContainer != null)
			{
				// The container's OnKeyDown_Rooted gets the key first. True consumes it, and
				// false, the default, falls through to normal handling.
				if (!ActiveContainer.OnKeyDown_Rooted(keyCode, e))
					return base.OnKeyDown(keyCode, e);
				else
					return true;
			}
			else
				return base.OnKeyDown(keyCode, e);
		}


		#region MyRegion
		#endregion
	}
}
