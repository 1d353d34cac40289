using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Helpers;

namespace Velrivel.Forms
{
	/// <summary>
	/// Personal inbox: the push messages received, newest first. The push handlers keep only the
	/// last one (prefs last_alert, last_alertdate); this page adds it to its own list (pref
	/// personal_inbox_messages) when it opens, and clears the "new message" flags.
	/// </summary>
	public class MessagesOverviewPage : ContentPage
	{
		public MessagesOverviewPage (AppSection section)
		{
			var context = Android.App.Application.Context;
			Title = context.GetString (CMSApp.Resource.String.messages_title);
			string json = UserDataHelper.Prefs_GetString ("personal_inbox_messages", string.Empty);
			var messages = (string.IsNullOrEmpty (json) ? null : ObjectSerializer.DeserializeObject<List<string>> (json)) ?? new List<string> ();
			string alert = UserDataHelper.Prefs_GetString ("last_alert", string.Empty);
			if (!string.IsNullOrEmpty (alert)) {
				string entry = new DateTime (UserDataHelper.Prefs_GetLong ("last_alertdate", 0)).ToString ("g") + "\n" + alert;
				if (messages.Count == 0 || messages [0] != entry) {
					messages.Insert (0, entry);
					UserDataHelper.Prefs_PutString ("personal_inbox_messages", ObjectSerializer.SerializeObject (messages));
				}
			}
			var layout = new StackLayout { Padding = 12 };
			if (messages.Count == 0)
				layout.Children.Add (new Label { Text = context.GetString (CMSApp.Resource.String.nopush_message) });
			foreach (string message in messages)
				layout.Children.Add (new Label { Text = message });
			Content = new ScrollView { Content = layout };
			UserDataHelper.Prefs_PutBool ("personal_inbox_push", false);
			UserDataHelper.Prefs_PutBool ("show_notification_icon", false);
		}
	}
}
