using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Helpers;

namespace Velrivel.Forms
{
	/// <summary>
	/// Personal inbox: the personal-inbox push messages received, newest first, which the push
	/// handlers add (AddMessage) to pref personal_inbox_messages as they arrive. Opening it clears
	/// the "new message" flags.
	/// </summary>
	public class MessagesOverviewPage : ContentPage
	{
		// The stored messages, newest first.
		static List<string> Messages () =>
			ObjectSerializer.DeserializeObject<List<string>> (UserDataHelper.Prefs_GetString ("personal_inbox_messages", string.Empty)) ?? new List<string> ();

		public static void AddMessage (string alert)
		{
			var messages = Messages ();
			messages.Insert (0, DateTime.Now.ToString ("g") + "\n" + alert);
			UserDataHelper.Prefs_PutString ("personal_inbox_messages", ObjectSerializer.SerializeObject (messages));
		}

		public MessagesOverviewPage (AppSection section)
		{
			var context = Android.App.Application.Context;
			Title = context.GetString (CMSApp.Resource.String.messages_title);
			var messages = Messages ();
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
