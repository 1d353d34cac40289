using System;

using Android.App;
using Android.OS;
using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using System.Collections.Generic;
using Android.Views;
using MobileCMS_DTO.GenericObjects;
using System.Linq;
using Velrivel.Core.PCL;
using PCL = Velrivel.Core.PCL;
using MobileCMSWebservice = Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
    /// <summary>
    /// A user friendly activity that displays a list of available chat rooms
    /// </summary>
    [Activity(Label = "ChatActivity")]
    public class ChatActivity : Velrivel.Core.Droid.BaseVelrivelActivity
    {
        /// <summary>
        /// If there is no social login stored, display a dialog that asks the user to log in. User will be redirected to social log in page, by clicking the right button. Bring the user back to this screen, wen the social login authentication completed.
        /// </summary>
        /// <param name="bundle">Bundle.</param>
        public override void OnCreate (Bundle bundle)
        {
            base.OnCreate (savedInstanceState: bundle);

            SetView (Resource.Layout.activity_generic_list, InitArguments.SidemarginsAutomatic);

            // Configuration.I.GetAppSection receives the "SectionId" extra from the launching
            // intent, and the AppSection it returns supplies the footer text and the section id
            // passed to each room's adapter.
            AppSection = Configuration.I.GetAppSection (Intent.GetStringExtra ("SectionId"));

            TextView footerText = FindViewById<TextView> (Resource.Id.textViewFooter);
            footerText.Text = AppSection.Name;

            // The dialog does not block. The room list still loads below it, so a user without a
            // social login can still see the rooms.
            if (!Account.HasSocialLoginStored (Base)) {

                Android.App.AlertDialog alertDialog;
                alertDialog = new Android.App.AlertDialog.Builder (Base).Create ();
                alertDialog.SetMessage (GetString (Resource.String.AlertLogInShowSocialProfile));
                alertDialog.SetButton (GetString (Resource.String.Yes), (sender, e) => {
                    Intent nextIntent = new Intent (Base, typeof(SocialLoginActivity));
                    // Both extras are passed as the string "1" and not as booleans, so they have
                    // to be read back as strings.
                    nextIntent.PutExtra ("CustomTitle", "1");
                    nextIntent.PutExtra ("WaitTillDone", "1");
                    StartActivity (nextIntent);
                });
               
                // The "No" button's handler is empty, so choosing it only closes the dialog.
                alertDialog.SetButton2(GetString(Resource.String.No), (sender, e) => {
                });
               
                DialogHelper.StyleAndShowDialog (alertDialog);
            }


            LoadControls ();
        }

        /// <summary>
        /// Converts a drawable to bitmap.
        /// </summary>
        /// <returns>The to bitmap.</returns>
        /// <param name="drawable">Drawable.</param>
        public static Bitmap DrawableToBitmap(Drawable drawable)
        {
            // Drawables with no intrinsic size report -1 for width and height, and CreateBitmap
            // throws on that, so the icon view needs a drawable that has a real size.
            Bitmap bitmap = Bitmap.CreateBitmap(drawable.IntrinsicWidth, drawable.IntrinsicHeight, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
            drawable.Draw(canvas);

            return bitmap;
        }

        /// <summary>
        /// This field is static, so every instance of the screen shares one tinted icon, and it is
        /// built only the first time the field is null.
        /// </summary>
        private static BitmapDrawable Icon = null;

        /// <summary>
        /// Number of live screens that currently display the shared icon.
        /// </summary>
        private static int IconUsers = 0;

		/// <summary>
		/// Gets or sets the app section.
		/// </summary>
		/// <value>The app section.</value>
		AppSection AppSection { get; set; }

		/// <summary>
		/// Loads the UI.
		/// </summary>
        void LoadControls ()
        {
			ImageView iconView = FindViewById<ImageView>(Resource.Id.imageViewIcon);

            // The tint is applied once, when the bitmap copy is made. Changing "AppColor1" later
            // does not update an icon that already exists.
            if (Icon == null) {
                Icon = new BitmapDrawable(DrawableToBitmap(iconView.Drawable));
                Icon.SetColorFilter(Helper.GetColorForString(Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.Multiply);
            }

            iconView.SetImageDrawable(Icon);
            IconUsers++;

			MobileCMSWebservice.MobileCMSWebservice webservice = Helper.GetWebService ();
			webservice.GetContribContentItemsCompleted += delegate(object sender, MobileCMSWebservice.GetContribContentItemsCompletedEventArgs args) {
				if (args.Error != null) {
					Toast.MakeText (Base, GetString (Resource.String.ErrorA_FetchingData), ToastLength.Long).Show ();
				} else {
					if (args.Result == null) {
						Toast.MakeText (Base, GetString (Resource.String.ErrorA_FetchingData), ToastLength.Long).Show ();
					} else {
						// An empty result leaves the list with no adapter and shows no message.
						if (args.Result.Count() > 0) {
							List<Category> items = new List<Category>();

							foreach (MobileCMSWebservice.ContribContent item in args.Result) {
								// Each room's details are deserialized from the item's
								// ContribContentObject, and the server item id is copied into
								// ContribId.
								Category category = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<Category>(item.ContribContentObject);
								category.ContribId = item.id;

                                // Hide room by default
                                if (category.Bool1)
                                {
                                    // Rooms with Bool1 set are skipped and never reach the access
                                    // filter.
                                    continue;
                                }

                                items.Add(category);
							}

                            // Filter for access
                            items = PCL.UsersGroupsModel.I.FilterGroups(items);

							ListView listView = FindViewById<ListView>(Resource.Id.listView);
							listView.Adapter = new ChatListAdapter(this, items, AppSection.Id);
						}
					}
				}
			};
			// The cast value 19 selects the content type requested from the server, and the
			// request is scoped to the configured app id.
			webservice.GetContribContentItemsAsync((MobileCMS_DTO.ContentType)19, Configuration.I.AppConfig.AppId);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            if (IconUsers > 0)
                IconUsers--;
            if (Icon != null && IconUsers == 0)
            {
                // Because the icon is static, destroying the last instance that shows it recycles
                // the shared bitmap and clears the field, so the next LoadControls builds it again.
                Icon.Bitmap.Recycle();
                Icon.Bitmap.Dispose();
                Icon.Dispose();
                Icon = null;
            }
        }
    }
}
