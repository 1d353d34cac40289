using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Velrivel.CMSApi;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Helpers;
using Velrivel.Forms;

namespace CMSApp
{
	/// <summary>
	/// Glue between the app's screens and its Xamarin.Forms pages: which page a section type
	/// gets, the Android activity that shows a page (FormsPageActivity) and the back/home/close
	/// requests of the page that Activity_FormsBase passes on.
	/// </summary>
	public static class FormsActivityHelper
	{
		static Action closeSection;

		public static TitleBar TitleBar { get; private set; }

		/// <summary>
		/// The navigation of the page that is showing.
		/// </summary>
		public static Xamarin.Forms.NavigationPage CurrentNavigation { get; set; }

		public static Type FormsAndroidActivityType {
			get { return typeof(FormsPageActivity); }
		}

		public static void Init_FormsOnly (Activity activity, Bundle bundle)
		{
			Xamarin.Forms.Forms.Init (activity, bundle);
		}

		public static void Init (TitleBar titleBar)
		{
			TitleBar = titleBar;
			closeSection = null;
		}

		public static View StartFormsActivityInActivityGroup (LocalActivityManager manager, Intent intent)
		{
			return manager.StartActivity ("FormsPage", intent).DecorView;
		}

		/// <summary>
		/// Home goes one page back inside the Forms navigation; true when it did (the host then
		/// stays).
		/// </summary>
		public static bool CallOnHomeClicked ()
		{
			return CallGoback ();
		}

		public static bool CallGoback ()
		{
			var nav = CurrentNavigation;
			if (nav == null || nav.Navigation.NavigationStack.Count < 2)
				return false;
			nav.PopAsync ();
			return true;
		}

		public static void OnRequestCloseSection (Action action)
		{
			closeSection = action;
		}

		/// <summary>
		/// Called by a page that is done (e.g. after sending): closes the hosting section.
		/// </summary>
		public static void RequestCloseSection ()
		{
			if (closeSection != null)
				closeSection ();
		}

		/// <summary>
		/// The Forms page for a section type, or null when the type has none.
		/// </summary>
		public static Type GetFormsTypeFromContentType (ContentType type, AppSection section)
		{
			switch (type) {
			case ContentType.ContactForm:
				return typeof(ContactFormPage);
			case ContentType.InsuranceSchadeFormulier:
				return typeof(InsuranceSchadeFormulierPage);
			case ContentType.BusinessCard:
				return typeof(BusinessCardPage);
			case ContentType.PersonalInbox:
				return typeof(MessagesOverviewPage);
			case ContentType.Location:
				if (section != null && section.ContentSpecificValue == ContentSpecificType.OnlineContactForms)
					return typeof(OnlineContactFormsPage);
				return null;
			default:
				return null;
			}
		}
	}

	/// <summary>
	/// Shows the Forms page named by the "PCLPage" extra (an assembly-qualified type name), made
	/// with the section of "SectionSerialized", inside a NavigationPage.
	/// </summary>
	[Activity (Label = "FormsPageActivity")]
	public class FormsPageActivity : Xamarin.Forms.Platform.Android.FormsApplicationActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			FormsActivityHelper.Init_FormsOnly (this, bundle);
			Type type = Type.GetType (Intent.GetStringExtra ("PCLPage"));
			string json = Intent.GetStringExtra ("SectionSerialized");
			AppSection section = (string.IsNullOrEmpty (json) ? null : ObjectSerializer.DeserializeObject<AppSection> (json)) ?? new AppSection ();
			var page = (Xamarin.Forms.Page)Activator.CreateInstance (type, section);
			var nav = new Xamarin.Forms.NavigationPage (page);
			FormsActivityHelper.CurrentNavigation = nav;
			LoadApplication (new Xamarin.Forms.Application { MainPage = nav });
		}
	}
}
