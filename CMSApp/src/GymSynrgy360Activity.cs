/*
 * Shows a submenu built from the sections of a fixed other app id. On create it inflates a logo
 * layout and requests that id's sections asynchronously; when they arrive, the callback posts to
 * the main looper, which stores them, writes them with menu options into the activity's own Intent
 * extras and then adds a ViewMenu to the content container. Any result returned from a started
 * child closes this screen, and resuming resets app settings to defaults before resuming the menu.
 */
using Android.Content;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Locations;
using CMSApp;
using Android.Support.V4.App;
using System.Collections.Generic;
using GooglePlayServicesUtility = Android.Gms.Common.GooglePlayServicesUtil;
using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Helpers;
using Android.Views;
using Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
	[Activity (Label = "GymSynergy360Activity")]			
	public class GymSynrgy360Activity :  BaseVelrivelActivity
	{
		/// <summary>
		/// App id from configuration at creation time.
		/// </summary>
		int OriginalAppId;
		int NewAppId;
		ViewGroup SubMenuView;
		ViewMenu MenuView;
		List<AppSection> LoadedSections = new List<AppSection>();
		AppSettingsModefier AppSettingsMod = new AppSettingsModefier();

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			View view = GetView();
			SetView(view, InitArguments.SidemarginsAutomatic);

			OriginalAppId = Configuration.I.AppConfig.AppId;
			// The id whose sections are requested and passed on as CustomAppId.
			NewAppId = 344;

			MobileCMSWebservice service = Helper.GetWebService();
			// The handler can run off the UI thread, so the views are updated on the main
			// looper.
			service.GetAppSectionsCompleted += (sender, e) => {
				// On an error or cancellation nothing is posted, so the loading text stays
				// visible.
				if (e.Error != null || e.Cancelled)
					return;
				// Deserialization runs in the callback; only the assignment and view work go to
				// the main thread.
				List<AppSection> sections = ObjectSerializer.DeserializeObject<List<AppSection>>(e.Result);
				new Handler(Looper.MainLooper).Post(() => {
					LoadedSections = sections;
					OnLoadSections(LoadedSections);
				});
			};
			service.GetAppSectionsAsync(NewAppId);
		}

		protected View GetView()
		{
			// Inflated without a parent; SetView attaches it.
			ViewGroup viewGroup = (ViewGroup)LayoutInflater.Inflate(Resource.Layout.GymSynrgy360, null);
			ImageView img = viewGroup.FindViewById<ImageView>(Resource.Id.result_image);
			viewGroup.SetBackgroundColor(Utils.GetAppColor3());
			img.SetImageDrawable(Resources.GetDrawable(Velrivel.CMSApi.Resource.Drawable.logo_96x65));
			return viewGroup;
		}

		public override void OnActivityResult (int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
			// Whatever the request code or result, this screen closes.
			Finish();
		}

		protected virtual void OnLoadSections(List<AppSection> Sections)
		{
			SubMenuView = this.FindViewById<ViewGroup>(Resource.Id.superschwimKidsContent);
			// Clearing first keeps a repeated load from stacking menus.
			SubMenuView.RemoveAllViews();

			string data = ObjectSerializer.SerializeObject(Sections);

			Intent intent = new Intent(Base, typeof(MenuViewActivity));
			intent.PutExtra("AppSections", data);
			// MenuType is sent as its number in a string, IsSubMenu as the string "1", CustomAppId
			// as an int.
			intent.PutExtra("MenuType", "" + (int)MenuType.ICON_LEFT);
			intent.PutExtra("CustomAppId", NewAppId);
			intent.PutExtra("IsSubMenu", "1");

			// The extras are placed on the activity's Intent before the ViewMenu is built.
			Intent = intent;
			MenuView = new ViewMenu(Base, MenuType.ICON_LEFT, true, null);
			// -1 is match_parent for width and height.
			MenuView.LayoutParameters = new LinearLayout.LayoutParams(-1, -1);
			SubMenuView.AddView(MenuView);
			FeedbackHelper.DoStartAnimation(Base, MenuView);
			// Hidden only once the menu has been added.
			FindViewById<TextView>(Resource.Id.LoadingText).Visibility = ViewStates.Gone;
		}

		public override void OnResume ()
		{
			AppSettingsMod.SetToDefaultSettings();
			if(MenuView != null)
				MenuView.Resume();
			base.OnResume ();
		}
	}
}
