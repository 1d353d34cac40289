/*
 * Turns a list of container apps into rows for the search results ListView. Tapping a row opens a
 * confirmation dialog that starts InAppActivity with that app's id and closes the host activity.
 * Each GetView call inflates a fresh row, loads the fonts, starts an icon download built from the
 * app id, and attaches a click handler; convertView is not reused. Rows whose name matches the
 * loading or no-results text have their icon hidden.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Widget;
using Android.Views;
using Java.Lang;
using Android.Graphics;
using Android.Content;
using Android.OS;
using Android.Media;
using Velrivel.Core.PCL;
using Velrivel.CMSApi;
using Velrivel.InBeacon;

using MobileCMS_DTO.Objects;
using Velrivel.Core.Droid;

namespace CMSApp
{
    public class SchoolListAdapter : BaseAdapter
    {
        Activity context;
        /// <summary>
        /// The list is held by reference, so Count follows any changes the caller makes to it.
        /// </summary>
        List<MobileCMSServiceReference.ContainerApp> items;
        string sectionId;
        AppSection appSection;
        Typeface typeface_OpenSans_Regular;
        Typeface typeface_OpenSans_Light;
        ActivityStarter ActStarter;

        public SchoolListAdapter (Activity context, List<MobileCMSServiceReference.ContainerApp> items) : base()
        {
            this.context = context;
            this.items = items;     
        }
        public override int Count {
            get {
                return this.items.Count;
            }
        }

        /// <summary>
        /// Returns the position itself, converted to a Java object, not the ContainerApp. Callers
        /// needing app data must index `items`.
        /// </summary>
        public override Java.Lang.Object GetItem (int position)
        {
            return position;
        } 

        public override long GetItemId(int position)
        {
            return position;
        }
        public string GetString(int resId)
        {
            return ResourceHelper.GetString(context, resId);
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "parent")]
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = context.LayoutInflater;
            // A new row is inflated with the app's configured colors on every call. attachToRoot
            // is false because the ListView adds the row itself.
            var itemView = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(context, Resource.Layout.schooltItemView, parent, false);

            // Both fonts are created again for every row.
            typeface_OpenSans_Regular = Typeface.CreateFromAsset(context.Assets, "fonts/OpenSans-Regular.ttf");
            typeface_OpenSans_Light = Typeface.CreateFromAsset(context.Assets, "fonts/OpenSans-Light.ttf");

            // With an empty list, the inflated row is returned with no text or click handler set.
            if (items.Count != 0)
            {
                TextView title = itemView.FindViewById<TextView>(Resource.Id.schooltItem_textView_title);
                title.SetText(items[position].Name, TextView.BufferType.Normal);

                TextView Location = itemView.FindViewById<TextView>(Resource.Id.schooltItem_textView_location);

                // A null location leaves the layout's default text. Other locations are shown in
                // upper case.
                if (items[position].Location != null){
                    Location.SetText(items[position].Location.ToUpper(), TextView.BufferType.Normal);
                }

                Location.Typeface = typeface_OpenSans_Light;
                title.Typeface = typeface_OpenSans_Regular;

                ImageView image = itemView.FindViewById<ImageView>(Resource.Id.schooltItem_imageView_logo);

                string imgurl = Velrivel.CMSApi.Configuration.I.GetValue("AppContentUrl", "http://www.appicons.example/app/") + items[position].AppId + "/app_icon@2x.png";

                // The completion delegate passed to the download is empty.
                HttpImageToImageViewDownloader.Create(this.context, imgurl, image).DownloadImage_ASync(new ImageObjects.ImageDownloadedDelegate((a, b) => {
                }));

                // Placeholder rows are detected by exact Name text, which must match the strings
                // LoadData uses. The icon is hidden and the title fills the width.
                if (items[position].Name == "Geen resultaten gevonden" || items[position].Name == "Bezig met laden")
                {
                    image.Visibility = ViewStates.Gone;
                    title.Gravity = GravityFlags.FillHorizontal;
                }
                else
                {
                    image.Visibility = ViewStates.Visible;
                    title.Gravity = GravityFlags.Left;
                }

                // `position` is captured in the closure, so items[position] is read when the row
                // is tapped, not when it is bound.
                itemView.Click += delegate {

                    var alertDialog = new AlertDialog.Builder(context).Create();

                    alertDialog.SetTitle(Configuration.I.GetValue("AppLoadTitle"));
                    // {0} receives the app name and {1} its location, as in the QR launch dialog.
                    alertDialog.SetMessage(System.String.Format(Configuration.I.GetValue("AppLoadIntro"), items[position].Name, items[position].Location));
                    alertDialog.SetButton(GetString(Resource.String.launch), (zender, ez) => {

                        Intent appIntent = new Intent(context, typeof(InAppActivity));
                        appIntent.PutExtra("appidIntent", items[position].AppId);

                        // Starts InAppActivity with the app id as "appidIntent", then finishes the
                        // hosting activity.
                        ActStarter = new ActivityStarter(context);
                        ActStarter.StartActivity(appIntent);
                        context.Finish();

                    });

                    alertDialog.SetButton2(GetString(Resource.String.cancel), (xender, ex) => {
                    });

                    DialogHelper.StyleAndShowDialog(alertDialog);
                };
            }

            return itemView;
        }
    }
}
