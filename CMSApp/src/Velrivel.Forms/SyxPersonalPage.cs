using Xamarin.Forms;
using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;

namespace Velrivel.Forms
{
	/// <summary>
	/// Settings of the swim-school child chosen in GymSyxPersonActivity (pref
	/// syx_personid_selected): make this child the profile that the app opens by default
	/// (pref syx_personid_default).
	/// </summary>
	public class SyxPersonalPage : ContentPage
	{
		public SyxPersonalPage (AppSection section)
		{
			var context = Android.App.Application.Context;
			Title = context.GetString (CMSApp.Resource.String.dialog_saveprofile);
			string personId = UserDataHelper.Prefs_GetString ("syx_personid_selected", string.Empty);
			var status = new Label ();
			var save = new Button { Text = context.GetString (CMSApp.Resource.String.dialog_saveprofile), AutomationId = "save" };
			save.Clicked += (s, e) => {
				UserDataHelper.Prefs_PutString ("syx_personid_default", personId);
				status.Text = context.GetString (CMSApp.Resource.String.dialog_saveprofilesuccess);
			};
			var layout = new StackLayout { Padding = 12 };
			layout.Children.Add (new Label { Text = context.GetString (CMSApp.Resource.String.dialog_saveprofiledescription) });
			layout.Children.Add (save);
			layout.Children.Add (status);
			Content = layout;
		}
	}
}
