/*
 * Shows the user's favorites grouped by app section, each item opening its detail page or
 * removable after confirmation. GetFavorites groups the stored favorites by section id, resolves
 * section names and sorts them; OnResume rebuilds the views only when that result differs from the
 * cached Favorites list. LoadControls builds one inflated section view per group with divided item
 * rows, and a titlebar send button that mails all favorite titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using Java.Lang;
using MobileCMS_DTO.Objects;

namespace CMSApp
{
	[Activity(Label = "FavoritesActitivy")]
	public class FavoritesActivity : BaseActivity
	{
		/// <summary>
		/// Background of the first inflated list item, put back on an item after its click
		/// highlight.
		/// </summary>
		Drawable OriginalListItemBackgroundDrawable;

		private class FavoriteSection
		{
			public MobileCMS_DTO.Objects.AppSection Section;
			public string SectionName;
			public string SectionId;
			public List<MobileCMS_DTO.ContentObject> FavoriteObjects = new List<MobileCMS_DTO.ContentObject>();
		}

		List<FavoriteSection> Favorites;

		/// <summary>
		/// Kept so a rebuild can detach the previous send handler before attaching a new one.
		/// </summary>
		EventHandler sendClickHandler;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

		    SetView(Resource.Layout.FavoritesLayout);
		}

		/// <summary>
		/// Compares positionally by section id and each item's content and section ids; a null list
		/// counts as different, so the first OnResume always builds the views.
		/// </summary>
		private bool CompareFavorites(List<FavoriteSection> Fav1, List<FavoriteSection> Fav2)
		{
			if (Fav1 == null)
				return false;
			if (Fav2 == null)
				return false;
			if (Fav1.Count != Fav2.Count)
				return false;

			for (int i = 0; i < Fav1.Count; i++)
			{
				if (Fav1[i].FavoriteObjects.Count != Fav2[i].FavoriteObjects.Count)
					return false;

				if (Fav1[i].SectionId != Fav2[i].SectionId)
					return false;

				for (int j = 0; j < Fav1[i].FavoriteObjects.Count; j++)
					if (Fav1[i].FavoriteObjects[j].ContentId != Fav2[i].FavoriteObjects[j].ContentId
						|| Fav1[i].FavoriteObjects[j].SectionId != Fav2[i].FavoriteObjects[j].SectionId)
						return false;
			}

			return true;
		}

		protected override void OnResume()
		{
			var fav = GetFavorites();
			if (!CompareFavorites(fav,Favorites))
			{
				Favorites = fav;
				var ContentView = FindViewById<ViewGroup>(Resource.Id.lytContentContainer);
				ContentView.RemoveAllViews();
				LoadControls();
			}

            base.OnResume();
		}

        private void ShowSendButton()
        {
            var btn = TitlebarManager.I.ShowButton(this, Resource.Id.imgSend);
			// LoadControls runs again after every removal; without this step the handlers would
			// stack on the returned button.
			if (sendClickHandler != null)
				btn.Click -= sendClickHandler;
			sendClickHandler = (object sender, EventArgs e) => {
				
				string Subject = string.Format(GetString(Resource.String.FavoritesSendMailSubject), Configuration.I.AppConfig.AppName);

				var AllFavContent = string.Empty;

				// Favorites are read again at click time, so the mail matches the stored state,
				// not the built views.
				var Favorites = GetFavorites();

				foreach(var sect in Favorites)
				{
					AllFavContent += "<b>" + sect.SectionName + "</b><br>";
					foreach(var cont in sect.FavoriteObjects)
					{
						AllFavContent += cont.Title + "<br>";
					}
					AllFavContent += "<br>";
				}

				string Body = string.Format(GetString(Resource.String.FavoritesSendMailText), AllFavContent);

				var email = new Intent(Android.Content.Intent.ActionSend);
				// The single recipient comes from the branch value CustomerEmail.
				email.PutExtra(Android.Content.Intent.ExtraEmail, new string[] { Configuration.I.GetBranchData("CustomerEmail") });
				email.PutExtra(Android.Content.Intent.ExtraSubject, Subject);
			    // Newlines become line breaks before the HTML body is turned into styled text.
			    email.PutExtra(Android.Content.Intent.ExtraText, Html.FromHtml(Body.Replace("\n","<br>")));
                email.SetType("text/html");
                  StartActivity(email);
			};
			btn.Click += sendClickHandler;
        }

		private void LoadControls()
		{
            ShowSendButton();

			var ContentView = FindViewById<ViewGroup>(Resource.Id.lytContentContainer);

			foreach (var FavSection in Favorites)
			{
				var FavsectView = ActivityHelper.InflateAndCheckForChangedAppColors(this, Resource.Layout.FavoritesSection);

				var FavsectViewText = FavsectView.FindViewById<TextView>(Resource.Id.txtSectionTitle);
				FavsectViewText.Text = FavSection.SectionName;

				var FavSectContainer = FavsectView.FindViewById<ViewGroup>(Resource.Id.lytContentContainer);

				ContentView.AddView(FavsectView);

				if (FavSection.FavoriteObjects.Count != 0)
				{
					var divider = new View(this);
					divider.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, 1);
					divider.SetBackgroundColor(Color.Gray);
					FavSectContainer.AddView(divider);
				}

				for (int i = 0; i < FavSection.FavoriteObjects.Count; i++)
				{
					var FavItem = FavSection.FavoriteObjects[i];

					var ItemView = ActivityHelper.InflateAndCheckForChangedAppColors(this, Resource.Layout.ListItem);

					var textTop = ItemView.FindViewById(Resource.Id.text_top) as TextView;
					textTop.Text = FavItem.Title;

					var image = ItemView.FindViewById(Resource.Id.image) as ImageView;
					// The sum of the item's and this activity's hash codes is passed as the image
					// key; int addition wraps instead of overflowing.
					if (image != null)
						ContentListAdapter.LoadImage(this, this, FavItem.GetHashCode() + GetHashCode(), image, FavSection.Section, FavItem, 0);

					var lytPressable = ItemView.FindViewById<View>(Resource.Id.lytPressable);

					if (OriginalListItemBackgroundDrawable == null)
						OriginalListItemBackgroundDrawable = ItemView.Background;

					lytPressable.Click += (object sender, EventArgs e) =>
					{
						// The row is tinted with AppColor1 and reset to the saved background just
						// before the detail page starts.
						ItemView.SetBackgroundColor(Helper.GetColorForString(Configuration.I.GetValue("AppColor1")));

						var mIntent = new Intent(this, typeof(ContentDetailActivity));
						mIntent.PutExtra("SectionId", FavItem.SectionId);
						mIntent.PutExtra("CustomTitle", "1");
						Configuration.I.CurrentContentObject =FavItem;
						// this solves a visual bug, caused by the late calling of onbackpressed, so first show animation and then open the new detailspage
						System.Threading.ThreadPool.QueueUserWorkItem(delegate (object result)
						{
							System.Threading.Thread.Sleep(30); //please if u change this, also take care of minimum resolution time, the navigation button gets hidden after some time (android prevents to show unwanted ui controls)
							RunOnUiThread(()=>{
								ItemView.SetBackgroundDrawable(OriginalListItemBackgroundDrawable);
								StartActivity(mIntent);
							});
						});
					};

					var lytRemove = ItemView.FindViewById<LinearLayout>(Resource.Id.btnRemove);
					var imgRemove = ItemView.FindViewById<ImageView>(Resource.Id.imgRemove);
					var c = Helper.GetColorForString(Configuration.I.GetValue("AppColor6"));
					// Alpha 150 of 255 makes the AppColor6 tint partly transparent when multiplied
					// onto the remove icon.
					c.A = 150;
					imgRemove.Drawable.SetColorFilter(c, PorterDuff.Mode.Multiply);
					lytRemove.Click += (object sender, EventArgs e) =>
					{
						ActivityHelper.ShowConfirmationDialog(this, GetString(Resource.String.DeleteItemFavTitle), string.Format(GetString(Resource.String.DeleteItemFavMessage), textTop.Text), () =>
						{
							// After removal the list is reread and all views are rebuilt rather
							// than removing the single row.
							ActivityHelper.RemoveFavorite(this, FavItem, FavSection.SectionId);
							Toast.MakeText(this, GetString(Resource.String.DeleteItemFavSuccess), ToastLength.Short).Show();
							Favorites = GetFavorites();
							ContentView.RemoveAllViews();
							LoadControls();
						});
					};

					FavSectContainer.AddView(ItemView);

					var divider = new View(this);
					divider.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, 1);
					divider.SetBackgroundColor(Color.Gray);
					FavSectContainer.AddView(divider);
				}

			}
		}

        protected override void OnDestroy()
        {
			 base.OnDestroy();

		    ImageObjects.I.DestroyAllItems(this);
        }

        /// <summary>
        /// Favorites without a section id, or whose section the configuration doesn't know, are
        /// skipped; the rest are grouped by section id in first-seen order before sorting.
        /// </summary>
        private List<FavoriteSection> GetFavorites()
		{
			var favs = ActivityHelper.GetFavorites(this);
			var favsections = new List<FavoriteSection>();
			FavoriteSection sect = null;

			foreach (var fav in favs)
			{
				if (fav.SectionId == null)
					continue;

			    sect = null;
				foreach(var s in favsections)
                    if (s.SectionId == fav.SectionId)
					    sect = s;

				if (sect == null)
				{
					sect = new FavoriteSection();
					sect.SectionId = fav.SectionId;
					sect.Section = Configuration.I.GetAppSection(fav.SectionId);
					ActivityHelper.Assert(sect.Section != null, "The app asserted");
					if (sect.Section == null)
						continue;

					// A string resource named like the section supplies a localized name; if none
					// exists, the raw section name is used.
					var index = Resources.GetIdentifier(sect.Section.Name, "string", PackageName);
					if (index != 0)
						sect.SectionName = GetString(index);
					else
						sect.SectionName = sect.Section.Name;
					favsections.Add(sect);
				}

				sect.FavoriteObjects.Add(fav);
			}

			// Sorting by name gives a stable order, which the positional comparison in
			// CompareFavorites depends on.
			favsections = favsections.OrderBy(it => it.SectionName).ToList();

			return favsections;
		}
	}
}
