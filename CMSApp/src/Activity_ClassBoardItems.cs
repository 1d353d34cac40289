/*
 * Shows the content items of one category within an app section as a list. OnCreate loads fonts,
 * sets the layout with the empty-state container visible, and reads the section id and category
 * name from the launching intent. OnResume calls LoadItems each time the screen comes back, so the
 * list is fetched again. LoadItems sends an asynchronous request filtered by that category and
 * deserializes each returned item. Then, on the UI thread, it either shows an empty message or
 * binds the items, newest first, to a ClassBoardItemsAdapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Velrivel.CMSApi;
using Velrivel.Core.PCL;
using MobileCMS_DTO;
using MobileCMS_DTO.Helpers;
using MobileCMS_DTO.Objects;

namespace CMSApp
{
	[Activity (Label = "ClassBoardItems")]			
	public class Activity_ClassBoardItems : BaseVelrivelActivity
	{
		AppSection section;  
		string categoryName;
		Typeface typeface_KalamBold;
		Typeface typeface_SourceSansPro_Regular;

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			this.typeface_KalamBold = Typeface.CreateFromAsset(this.Base.Assets, "fonts/Kalam-Bold.ttf");
			this.typeface_SourceSansPro_Regular = Typeface.CreateFromAsset(this.Base.Assets, "fonts/SourceSansPro-Regular.ttf");

			// The empty view is shown at once so the screen is not blank while the request is
			// pending; LoadItems hides it again only when items arrive.
			this.SetView (Resource.Layout.assortimant_vc, InitArguments.SidemarginsAutomatic);
			var MyLinearLayout = this.FindViewById<LinearLayout> (Resource.Id.emptyView);
			MyLinearLayout.Visibility = Android.Views.ViewStates.Visible;

			// Both values come from the intent that started this screen; LoadItems uses
			// categoryName as its only category filter.
			this.section = Configuration.I.GetAppSection (this.Intent.GetStringExtra ("SectionId"));  
			this.categoryName = this.Intent.GetStringExtra ("CategoryName");
		}
		public override void OnResume ()
		{
			base.OnResume ();
			this.LoadItems();
		}
		public void LoadItems(){

			var svc = Helper.GetWcfService  ();
			// The handler is attached before GetContentItemsAsync is called so the completion is
			// not missed; on an error it returns and leaves the screen as it is.
			svc.GetContentItemsCompleted += delegate(object sender, MobileCMSServiceReference.GetContentItemsCompletedEventArgs e) {
				if (e.Error != null) {
					return;
				}

				// Execution goes on after this block; the UI-thread block posted after it also
				// handles zero items and sets the message again from a string resource, so that
				// later text is the one left showing.
				if (e.Result.ContentItems.Count () == 0) {
					// no items
					RunOnUiThread (() => {                         
						var Tw_Message = this.FindViewById<TextView>(Resource.Id.emptyView_TextView);
						Tw_Message.Text = "Geen items gevonden";                       
					}); 
				}

				var items = new List<MobileCMSServiceReference.Content> (e.Result.ContentItems);
				var listItems = new List<ContentObject>();
				foreach (var i in items) {
					// Each service Content carries its payload as serialized text; the service id
					// is copied into ContentId because the adapter uses it as the parent id for
					// like and comment lookups.
					var item = ObjectSerializer.DeserializeObject<ContentObject> (i.ContentObject);
					item.ContentId = i.Id;
					listItems.Add (item);
				}
				RunOnUiThread (() => {                         
					var MyLinearLayout = this.FindViewById<LinearLayout> (Resource.Id.emptyView);
					var listView = this.FindViewById<ListView>(Resource.Id.listView);
					if(listItems.Count.Equals(0)){
						listView.Visibility = Android.Views.ViewStates.Gone;
						MyLinearLayout.Visibility = Android.Views.ViewStates.Visible;
						TextView Tw_Message = this.FindViewById<TextView>(Resource.Id.emptyView_TextView);
						Tw_Message.Text =  this.GetString(Resource.String.assortimant_none);
					}
					else 
					{
						MyLinearLayout.Visibility = Android.Views.ViewStates.Gone;
						// Newest PublishDate first; the adapter's row positions index into this
						// sorted list.
						listItems =  listItems.OrderByDescending (it => it.PublishDate).ToList();
						listView.Adapter = new ClassBoardItemsAdapter (this.Activity, listItems, this.Section.Id, this.section, this.categoryName, base.Base);

					}
				});
			};
			// The request asks for a single category and content type 260, scoped to this app and
			// section.
			MobileCMSServiceReference.GetContentItemsRequest request = new MobileCMSServiceReference.GetContentItemsRequest ();
			request.CategoryFilter = new MobileCMSServiceReference.GetContentItemsRequest.CategoryFilterData();
			request.CategoryFilter.Categories = new String[]{ this.categoryName.ToString() };
			request.CategoryFilter.ContentType = 260;
			request.AppId = Configuration.I.AppConfig.AppId;
			request.BranchId = null;
			request.SectionId = this.Section.Id;
			// The hash is built from SectionId concatenated with AppId, so it must be computed
			// after both are set.
			request.Hash = Helper.PasswordHash (request.SectionId + request.AppId);


			svc.GetContentItemsAsync (request);
		}
	}
}
