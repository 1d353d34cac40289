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
			LoadBranches (loaded => RunOnUiThread (() => {
				branches = loaded;
				list.Adapter = new GenericListAdapter<Branch> (BaseAsActivity, branches, Resource.Layout.generic_chooser_listitem,
					(b, index, tv) => tv.Text = b.Name);
			}));
		}

		/// <summary>
		/// The app's branches (contributed content of type Branch), by name; none on a failure.
		/// </summary>
		public static void LoadBranches (Action<List<Branch>> onLoaded)
		{
			var ws = Helper.GetWebService ();
			ws.GetContribContentItemsCompleted += (sender, args) => {
				if (args.Error != null || args.Result == null) {
					onLoaded (new List<Branch> ());
					return;
				}
				onLoaded (args.Result.Select (c => ObjectSerializer.DeserializeObject<Branch> (c.ContribContentObject))
					.Where (b => b != null).OrderBy (b => b.Name).ToList ());
			};
			ws.GetContribContentItemsAsync (MobileCMS_DTO.ContentType.Branch, Configuration.I.AppConfig.AppId);
		}

		void Choose (Branch branch)
		{
			Configuration.I.SelectedBranch = branch;
			UserDataHelper.Prefs_StartEdit ();
			UserDataHelper.Prefs_PutString ("branchSerialized", ObjectSerializer.SerializeObject (branch));
			UserDataHelper.Prefs_PutString ("branchName", branch.Name ?? string.Empty);
			UserDataHelper.Prefs_PutString ("branchId", branch.ContribId.ToString ());
			UserDataHelper.Prefs_PutString ("branchEmail", Configuration.I.GetBranchData ("CustomerEmail") ?? string.Empty);
			UserDataHelper.Prefs_PutString ("branchPhone", Configuration.I.GetBranchData ("CustomerPhone") ?? string.Empty);
			UserDataHelper.Prefs_PutString ("branchWebsite", Configuration.I.GetBranchData ("CustomerWebsite") ?? string.Empty);
			UserDataHelper.Prefs_PutString ("branchFacebook", Configuration.I.GetBranchData ("CustomerFacebook") ?? string.Empty);
			UserDataHelper.Prefs_PutString ("branchTwitter", Configuration.I.GetBranchData ("CustomerTwitter") ?? string.Empty);
			UserDataHelper.Prefs_EndEdit ();

			Toast.MakeText (Base, GetString (Resource.String.selected_branch) + " " + branch.Name, ToastLength.Short).Show ();
			Intent data = new Intent ();
			data.PutExtra ("branchId", branch.ContribId);
			SetResult (Result.Ok, data);
			Finish ();
		}
	}
}
