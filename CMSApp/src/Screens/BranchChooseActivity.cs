/*
 * Loads the app's branches through LoadContrib, sorted by name, and lists them by name once they
 * arrive; until then the list is empty. FilterHomeActivity uses the same static LoadContrib for
 * its category and branch filters. Tapping a row makes that branch the selected one and writes it,
 * with its contact values, to preferences in one edit batch. The caller then gets Result.Ok with
 * the branch's ContribId as the int extra "branchId".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Helpers;

namespace CMSApp
{
	/// <summary>
	/// Lists the app's branches (WS GetContribContentItems of type Branch). The tapped one becomes
	/// Configuration.I.SelectedBranch and is kept in the branch* preferences that MainActivity,
	/// MenuView and MainApp read back; the screen then closes with Result.Ok.
	/// </summary>
	[Activity (Label = "BranchChooseActivity")]
	public class BranchChooseActivity : BaseVelrivelActivity
	{
		/// <summary>
		/// Replaced as a whole by the loaded list. The click handler indexes this field, so a
		/// tapped position always matches the adapter built from the same list.
		/// </summary>
		List<Branch> branches = new List<Branch> ();

		public BranchChooseActivity () : base ()
		{
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetView (Resource.Layout.branches_listview);

			FindViewById<TextView> (Resource.Id.textIntro).Text = GetString (Resource.String.branch_intro);
			ListView list = FindViewById<ListView> (Resource.Id.listview);
			list.ItemClick += (sender, e) => Choose (branches [e.Position]);
			// The field and adapter are swapped inside RunOnUiThread because the adapter change
			// touches the ListView.
			LoadContrib<Branch> (MobileCMS_DTO.ContentType.Branch, loaded => RunOnUiThread (() => {
				branches = loaded;
				list.Adapter = new GenericListAdapter<Branch> (BaseAsActivity, branches, Resource.Layout.generic_chooser_listitem,
					(b, index, tv) => tv.Text = b.Name);
			}));
		}

		/// <summary>
		/// The app's contributed content of a type (branches, categories), by name; none on a failure.
		/// </summary>
		public static void LoadContrib<T> (MobileCMS_DTO.ContentType type, Action<List<T>> onLoaded) where T : ContribContentObject
		{
			var ws = Helper.GetWebService ();
			// The handler is attached before GetContribContentItemsAsync starts, so the completion
			// is not missed.
			ws.GetContribContentItemsCompleted += (sender, args) => {
				// On a service error or a null result the caller is still called back, with an
				// empty list, so screens show nothing instead of waiting.
				if (args.Error != null || args.Result == null) {
					onLoaded (new List<T> ());
					return;
				}
				// Payloads that deserialize to null are dropped and the rest are ordered by Name,
				// e.g. "Utrecht", "Almere" becomes "Almere", "Utrecht".
				onLoaded (args.Result.Select (c => ObjectSerializer.DeserializeObject<T> (c.ContribContentObject))
					.Where (c => c != null).OrderBy (c => c.Name).ToList ());
			};
			ws.GetContribContentItemsAsync (type, Configuration.I.AppConfig.AppId);
		}

		void Choose (Branch branch)
		{
			// SelectedBranch is set before the GetBranchData calls below, and those calls fill the
			// branchEmail..branchTwitter preferences.
			Configuration.I.SelectedBranch = branch;
			// All branch* preferences are written between Prefs_StartEdit and Prefs_EndEdit as one
			// batch.
			UserDataHelper.Prefs_StartEdit ();
			UserDataHelper.Prefs_PutString ("branchSerialized", ObjectSerializer.SerializeObject (branch));
			UserDataHelper.Prefs_PutString ("branchName", branch.Name ?? string.Empty);
			UserDataHelper.Prefs_PutString ("branchId", branch.ContribId.ToString ());
			UserDataHelper.Prefs_PutString ("branchEmail", Configuration.I.GetBranchData ("CustomerEmail"));
			UserDataHelper.Prefs_PutString ("branchPhone", Configuration.I.GetBranchData ("CustomerPhone"));
			UserDataHelper.Prefs_PutString ("branchWebsite", Configuration.I.GetBranchData ("CustomerWebsite"));
			UserDataHelper.Prefs_PutString ("branchFacebook", Configuration.I.GetBranchData ("CustomerFacebook"));
			UserDataHelper.Prefs_PutString ("branchTwitter", Configuration.I.GetBranchData ("CustomerTwitter"));
			UserDataHelper.Prefs_EndEdit ();

			Toast.MakeText (Base, GetString (Resource.String.selected_branch) + " " + branch.Name, ToastLength.Short).Show ();
			Intent data = new Intent ();
			// The id goes back both in the result intent and, as text, in the "branchId"
			// preference.
			data.PutExtra ("branchId", branch.ContribId);
			SetResult (Result.Ok, data);
			Finish ();
		}
	}
}
