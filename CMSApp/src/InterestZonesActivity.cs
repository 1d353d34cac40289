/*
 * Lets the user choose the categories they want push messages about. OnCreate picks a layout by
 * application type and calls LoadControls. LoadControls asks the web service for the app's user
 * category content, deserializes each item into a Category, filters the list, sorts it by name and
 * binds it to a switch list. A category's ContribConnection1 is 0 when its id is stored in the
 * user's InterestCategories setting and 1 otherwise. Each flip rewrites that setting and saves it,
 * so the save action only has to close the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;

using MobileCMS_DTO;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Helpers;

namespace CMSApp
{
	[Activity (Label = "interestzones")]			
	public class InterestZonesActivity : BaseVelrivelActivity
	{
		public InterestZonesActivity() : base() 
		{
		}

		public override void OnCreate (Bundle bundle)
		{

			base.OnCreate (bundle);


			// With application type NONE the home button is hidden and OnBackPressed ignores the
			// back key.
			if(Configuration.I.AppConfig.AppType ==  (int)ApplicationType.NONE) 
			{
				this.TitleBar.HideHomeButton_Up();
				this.SetView(Resource.Layout.InterestZonesActivity);
			}
			else
			{
				this.SetView(Resource.Layout.PlainInterestZonesActivity);	
			}

			// A failure while setting up the controls is written to the console and does not end
			// OnCreate.
			try
			{
				this.LoadControls();
			}catch(Exception e)
			{
				Console.WriteLine("Exception LoadControls InterestzonesActivity " + e.ToString());
			}

		}


		public override void OnBackPressed ()
		{
			if(Configuration.I.AppConfig.AppType != (int)ApplicationType.NONE) 
			{
				base.OnBackPressed ();
			}

		}


		private void LoadControls()
		{

			this.TitleBar.ShowActionButton_Save(delegate(IMenuItem arg1) {
				this.Finish ();	
			});


			MobileCMSWebservice ws = Helper.GetWebService();
			ws.GetContribContentItemsCompleted += delegate(object sender, GetContribContentItemsCompletedEventArgs args) {

				// A failed call or a null or empty result leaves the list unset.
				if(args.Error != null || args.Cancelled) return;
				if(args.Result == null) return;
				if (args.Result.Count() <= 0) {
					return;
				}

				List<Category> categories = new List<Category>();
				List<Category> objects = new List<Category>();

				foreach(ContribContent contribContent in args.Result) {
					Category c = ObjectSerializer.DeserializeObject<Category>(contribContent.ContribContentObject);
					categories.Add(c);
				}

				categories = Velrivel.Core.PCL.UsersGroupsModel.I.FilterGroups(categories);

				objects = categories.OrderBy(b => b.Name).ToList();

				foreach (Category c in objects) {
					c.ContribConnection1 = 1;
				}

				// Saved ids are separated by ';' with a trailing separator, so splitting "4;9;"
				// gives "4", "9" and an empty entry that matches no category.
				string interestCategories = Configuration.I.UserPushSettings.InterestCategories;
				if (!String.IsNullOrEmpty(interestCategories)) {

					string[] intCatIds = interestCategories.Split(new Char[] { ';' });
					foreach(string id in intCatIds) {
						Category c = objects.Find(m => m.ContribId.ToString().Equals(id));
						if(c != null)
							c.ContribConnection1 = 0;
					}
				}

				InterestZonesAdapter adapter = new InterestZonesAdapter(this.BaseAsActivity, objects);
				ListView listView = this.FindViewById<ListView>(Resource.Id.lstZonesForTourism);
				listView.Adapter = adapter;

				adapter.OnSwitchFlipped += delegate (int Index) {
					// Because + binds tighter than &, this toggles the value: 1 becomes 2 & 1 = 0,
					// and 0 becomes 1 & 1 = 1. Index is a position in objects, the same list that
					// was given to the adapter.
					objects[Index].ContribConnection1 = objects[Index].ContribConnection1 + 1 & 1;

					string interestcats = string.Empty;
					foreach (Category c in objects) {
						//We save the opposite, since "subscription" means not selecting any category
						if (c.ContribConnection1 == 0) {
							interestcats = interestcats + c.ContribId.ToString() + ";";
						}
					}
					Configuration.I.UserPushSettings.InterestCategories = interestcats;
					Configuration.I.SaveUserPushSettings();
				};

				listView.ItemClick += delegate(object bm, AdapterView.ItemClickEventArgs e) {

					// The row's switch is flipped, so OnSwitchFlipped updates the value and saves the
					// settings as on a flip of the switch itself.
					var Switch = e.View.FindViewById<CompoundButton>(Resource.Id.Text2);
					Switch.Checked = !Switch.Checked;


				};

			};

			ws.GetContribContentItemsAsync(ContentType.USR_CATEGORY, Configuration.I.AppConfig.AppId);

		}


	}
}
