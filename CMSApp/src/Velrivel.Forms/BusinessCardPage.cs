/*
 * Builds a static page with a bold name and then one button for each contact value that is set.
 * The phone and website come from stored preferences and the e-mail from branch data. A value that
 * is missing or empty just leaves its button out.
 */
using System;
using Xamarin.Forms;
using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;

namespace Velrivel.Forms
{
	/// <summary>
	/// Business card of the branch (or app): name and the branch's phone, e-mail and website as
	/// taps that call, mail or open the site.
	/// </summary>
	public class BusinessCardPage : ContentPage
	{
		public BusinessCardPage (AppSection section)
		{
			// The title falls back to the app name when there is no section or the section has no
			// name.
			Title = section == null || string.IsNullOrEmpty (section.Name) ? Configuration.I.AppConfig.AppName : section.Name;
			var layout = new StackLayout { Padding = 12 };
			string name = Configuration.I.SelectedBranch != null ? Configuration.I.SelectedBranch.Name : Configuration.I.AppConfig.AppName;
			layout.Children.Add (new Label { Text = name, FontAttributes = FontAttributes.Bold });
			Add (layout, UserDataHelper.Prefs_GetString ("branchPhone", string.Empty), "tel:");
			Add (layout, Configuration.I.GetBranchData ("CustomerEmail"), "mailto:");
			Add (layout, UserDataHelper.Prefs_GetString ("branchWebsite", string.Empty), string.Empty);
			// The section's Data1, if any, is shown as plain text under the buttons.
			if (section != null && !string.IsNullOrEmpty (section.Data1))
				layout.Children.Add (new Label { Text = section.Data1 });
			Content = new ScrollView { Content = layout };
		}

		static void Add (StackLayout layout, string value, string scheme)
		{
			if (string.IsNullOrEmpty (value))
				return;
			var button = new Button { Text = value };
			string uri = scheme + value;
			if (scheme == string.Empty && !value.StartsWith ("http"))
				uri = "http://" + value;
			button.Clicked += (s, e) => Device.OpenUri (new Uri (uri));
			layout.Children.Add (button);
		}
	}
}
