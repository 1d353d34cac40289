using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;

namespace CMSApp
{
	/// <summary>
	/// Contact card of a location (Configuration.I.CurrentContentObject, set by the list or map
	/// that opens it) or, for an OnlineContactPlus section, of the chosen branch: name, address
	/// (tap: route), phone (tap: call), e-mail (tap: mail), website (tap: open), tags. Rows
	/// without a value are hidden.
	/// Location fields: Title name, Val6 street, Val7 postcode, Val3 city, Val4 phone, Val5 e-mail,
	/// Val9 website, Val8 tags (";"-separated), Body visiting hours, Link1/Link2 latitude/longitude.
	/// </summary>
	[Activity (Label = "ContactActivity")]
	public class ContactActivity : BaseVelrivelActivity
	{
		public ContactActivity () : base ()
		{
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetView (Resource.Layout.contact);

			var section = Section;
			bool branchCard = section != null && section.SectionType == ContentType.Location && section.ContentSpecificValue == ContentSpecificType.OnlineContactPlus;
			ContentObject item = branchCard ? null : Configuration.I.CurrentContentObject;
			string name, address, phone, email, site, tags = null, hours = null, route;
			if (item != null) {
				name = item.Title;
				address = string.Join (", ", new [] { item.Val6, item.Val7, item.Val3 }.Where (v => !string.IsNullOrEmpty (v)));
				phone = item.Val4;
				email = item.Val5;
				site = item.Val9;
				tags = item.Val8 == null ? null : string.Join (", ", item.Val8.Split (new [] { ';' }, StringSplitOptions.RemoveEmptyEntries));
				hours = item.Body;
				route = string.IsNullOrEmpty (item.Link1) || string.IsNullOrEmpty (item.Link2) ? address : item.Link1 + "," + item.Link2;
			} else {
				name = Configuration.I.SelectedBranch != null ? Configuration.I.SelectedBranch.Name : Configuration.I.AppConfig.AppName;
				address = null;
				route = null;
				phone = UserDataHelper.Prefs_GetString ("branchPhone", string.Empty);
				email = Configuration.I.GetBranchData ("CustomerEmail");
				site = UserDataHelper.Prefs_GetString ("branchWebsite", string.Empty);
			}

			FindViewById<TextView> (Resource.Id.lblName).Text = name;
			Bind (Resource.Id.barAddress, Resource.Id.txtAddress, address, () => Open (Intent.ActionView, "geo:0,0?q=" + Android.Net.Uri.Encode (route)));
			Bind (Resource.Id.barPhone, Resource.Id.txtPhone, phone, () => Open (Intent.ActionDial, "tel:" + phone));
			Bind (Resource.Id.barEmail, Resource.Id.txtEmail, email, () => Open (Intent.ActionSendto, "mailto:" + email));
			Bind (Resource.Id.barWebsite, Resource.Id.txtSite, site, () => Open (Intent.ActionView, site.StartsWith ("http") ? site : "http://" + site));
			Bind (Resource.Id.barTags, Resource.Id.txtTags, tags, null);
			Bind (Resource.Id.barVisitingHours, Resource.Id.txtVisitingHours, hours == null ? null : System.Text.RegularExpressions.Regex.Replace (hours, "<[^>]*>", string.Empty), null);
		}

		void Bind (int barId, int textId, string value, Action onClick)
		{
			View bar = FindViewById (barId);
			if (string.IsNullOrEmpty (value)) {
				bar.Visibility = ViewStates.Gone;
				return;
			}
			FindViewById<TextView> (textId).Text = value;
			if (onClick != null)
				bar.Click += (sender, e) => onClick ();
		}

		void Open (string action, string uri)
		{
			StartActivity (new Intent (action, Android.Net.Uri.Parse (uri)));
		}
	}
}
