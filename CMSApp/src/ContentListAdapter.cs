/*
 * Binds a list of ContentObject items to Android list rows, choosing a row layout from the
 * section's type code and design template and filling the text fields by type. Each position's
 * inflated view is stored in ItemViews and handed back on later GetView calls until
 * NotifyDataSetChanged clears that store, so convertView is not recycled. Order quantities live in
 * a static dictionary keyed by section id, which every adapter for that section shares. Row images
 * go through the static LoadImage, which uses the ImageObjects cache when it can and otherwise
 * downloads the image asynchronously, fading it in after the row's own list animation.
 */
using System;
using System.Collections.Generic;
using MobileCMS_DTO;
using Android.Widget;
using Android.Views;
using Velrivel.Core.PCL;
using Android.Graphics.Drawables;
using Velrivel.CMSApi;
using Android.Graphics;
using System.Web;
using Android.App;
using MobileCMS_DTO.Objects;
using System.IO;

namespace CMSApp
{
    /// <summary>
    /// Adapter for Product list
    /// </summary>
	class ContentListAdapter : BaseAdapter
	{
        /// <summary>
        /// Backing list. Count, GetView and GetItemAtPosition index into it directly, so it must
        /// not be null.
        /// </summary>
        public List<ContentObject> ContentObjects;
        /// <summary>
        /// Shown when a download fails. It is static and loaded by the first constructor that runs,
        /// so a LoadImage call made before any adapter exists passes null as the failed image.
        /// </summary>
        static Drawable imgNa = null;
        /// <summary>
        /// Per-position store of inflated rows. GetView adds one entry for each position it builds,
        /// and only NotifyDataSetChanged removes entries.
        /// </summary>
        private Dictionary<int, View> ItemViews = new Dictionary<int, View>();

        Android.App.Activity Context;
        BaseActivityV2 BaseActivity;
        AppSection AppSection = null;
        /// <summary>
        /// Holds one quantity map per section id, each mapping ContentId to an ordered count. The
        /// field is static, so it outlives any adapter or activity, and counts entered earlier come
        /// back when the same section is shown again in the process.
        /// </summary>
        static System.Collections.Generic.Dictionary<string, Dictionary<int, int>> OrdersStatic = new Dictionary<string, Dictionary<int,int>>();
        /// <summary>
        /// Points to the instance stored in OrdersStatic for this section, not to a copy, so every
        /// adapter on that section sees writes made here.
        /// </summary>
        public Dictionary<int, int> Orders;

        /// <summary>
        /// Start time for the list-item entry animation. When it is null, GetView skips the
        /// animation, which is the case after NotifyDataSetChanged.
        /// </summary>
        DateTime? FirstGetItemCallTime = null;

		/// <summary>
		/// appsection must be non-null because its DesignTemplate and Id are read here. The context
		/// gives both the activity used for inflation and the Intent that keeps the animation start
		/// time.
		/// </summary>
		public ContentListAdapter (BaseActivityV2 context, AppSection appsection, List<ContentObject> datalist)
        {
            BaseActivity = context;
            Context = context.BaseAsActivity;
            ContentObjects = datalist;
            AppSection = appsection;

            Console.WriteLine("Starting adapter with DesignTemplate: " + AppSection.DesignTemplate);

            if (imgNa == null) imgNa = ResourceHelper.GetAssetImage_NA(Context);

            InitProductList();

            // The start time is kept as ticks in the Intent extra ActAge. An adapter built again
            // from the same Intent reuses the first time instead of starting the entry animation
            // over.
            if (context.Intent.HasExtra("ActAge"))
                FirstGetItemCallTime = new DateTime(context.Intent.GetLongExtra("ActAge", DateTime.Now.Ticks));
            else
            {
                FirstGetItemCallTime = DateTime.Now;

                context.Intent.PutExtra("ActAge", FirstGetItemCallTime.Value.Ticks);
            }
        }

        private void InitProductList()
        {
            // Creates the section's empty map the first time the section is seen. Orders is then
            // pointed at the stored instance.
            if (OrdersStatic.ContainsKey(AppSection.Id))
                Orders = OrdersStatic[AppSection.Id];
            else
            {
                OrdersStatic.Add(AppSection.Id, new Dictionary<int, int>());
                Orders = OrdersStatic[AppSection.Id];
            }
        }

        /// <summary>
        /// Clearing ItemViews makes every row inflate and bind again from ContentObjects. Nulling
        /// the start time stops the rebuilt rows from replaying the entry animation.
        /// </summary>
        public override void NotifyDataSetChanged()
        {
            FirstGetItemCallTime = null;
            ItemViews.Clear();
            base.NotifyDataSetChanged();
        }

		/// <summary>
		/// Follows ContentObjects, so a change to that list is seen after NotifyDataSetChanged is
		/// called.
		/// </summary>
		public override int Count {
			get {
                return ContentObjects.Count;
			}
		}

		/// <summary>
		/// Returns the position itself, boxed as a Java object. Callers that need the data use
		/// GetItemAtPosition.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

        public override long GetItemId(int position)
        {
            return position;
        }
        

        /// <summary>
        /// Builds a row in set stages: choose the layout, inflate and store the row, add the
        /// optional order controls, bind text by type, then load the image. Each stage tests the
        /// section type on its own, so one section can pass through more than one block.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
		{
            // A stored row is returned as it is, without binding text, orders or images again.
            if (ItemViews.ContainsKey(position))
                return ItemViews[position];



            // The item is read only after the store check, so a stored row keeps showing the item
            // it was first built for.
            ContentObject item = this.ContentObjects[position];

            // The layout checks below are separate ifs, so a later match overrides an earlier one.
            // When nothing matches, 0 is passed to the inflater.
            int ResourceId = 0;

            if (AppSection.SectionType == ContentType.News)
            {
                if (AppSection.DesignTemplate.Equals("news1"))
                    ResourceId = Resource.Layout.list_item_v10_news1;
                if (AppSection.DesignTemplate.Equals("news2"))
                    ResourceId = Resource.Layout.list_item_v11_news2;
                if (AppSection.DesignTemplate.Equals("news3"))
                    ResourceId = Resource.Layout.list_item_v12_news3;


            }

            // News is included here as well, so a News section whose template is one of the
            // genericlist names takes that layout instead. For example, News with genericlist3
            // ends with list_item_v5_Info.
            if (AppSection.SectionType == ContentType.GenericList || (int)AppSection.SectionType == 210 || AppSection.SectionType == ContentType.News)
            {
                if (AppSection.DesignTemplate.Equals("genericlist1") || AppSection.DesignTemplate.Equals("genericlist4"))
                    ResourceId = Resource.Layout.list_item_v10_news1;
                if (AppSection.DesignTemplate.Equals("genericlist2"))
                    ResourceId = Resource.Layout.list_item_v11_news2;
                if (AppSection.DesignTemplate.Equals("genericlist3"))
                    ResourceId = Resource.Layout.list_item_v5_Info;
                if (AppSection.DesignTemplate.Equals("genericlist5"))
                    ResourceId = Resource.Layout.list_item_v6_eekhoorn;
                if (AppSection.DesignTemplate.Equals("genericlist6"))
                    ResourceId = Resource.Layout.list_item_v7;
                if (AppSection.DesignTemplate.Equals("genericlist7"))
                    ResourceId = Resource.Layout.list_item_v8;
            }


            // All three lesson templates use the same layout. Any other template leaves the id as
            // it was.
            if (AppSection.SectionType == ContentType.GymLessonRequests)
            {
                if (AppSection.DesignTemplate.Equals("lesson1"))
                    ResourceId = Resource.Layout.list_item_v15_lesson;
                if (AppSection.DesignTemplate.Equals("lesson2"))
                    ResourceId = Resource.Layout.list_item_v15_lesson;
                if (AppSection.DesignTemplate.Equals("lesson3"))
                    ResourceId = Resource.Layout.list_item_v15_lesson;
        
            }

            // These section types take the event row layout whatever their template is.
            if (AppSection.SectionType == ContentType.Postcards || (int)AppSection.SectionType == 10010 || (int)AppSection.SectionType == 5000)
            {
                ResourceId = Resource.Layout.list_item_v1_event;
            }

            if ((int)AppSection.SectionType == 150)
            {
                ResourceId = Resource.Layout.list_item_v36_content_rows_layout;
            }
            if ((int)AppSection.SectionType == 160)
            {
                ResourceId = Resource.Layout.list_item_v38_media;
            }
            if (AppSection.SectionType == ContentType.EventList)
            {
                if (AppSection.DesignTemplate.Equals("event1"))
                    ResourceId = Resource.Layout.list_item_v2_event;
                if (AppSection.DesignTemplate.Equals("event2"))
                    ResourceId = Resource.Layout.list_item_v3_event;
                

            }

            if (AppSection.SectionType == ContentType.JobList)
            {
                if (AppSection.DesignTemplate.Equals("job1"))
                    ResourceId = Resource.Layout.list_item_v14_obvivan_job;
            }

            if ((int)AppSection.SectionType == 190)
            {
                if (AppSection.DesignTemplate.Equals("location1") || AppSection.DesignTemplate.Equals("location2"))
                    ResourceId = Resource.Layout.list_item_v23_core_location_resourcelist;
            }


            View view = convertView;
            // A new row is inflated, with the app's configured colors applied, for every position
            // not yet stored.
            view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(Context, ResourceId, parent, false) as LinearLayout;
            
            // Cache the view
            ItemViews.Add(position, view);
            FeedbackHelper.SetSelector(view);


            // When ContentSpecificValue is 90000, a quantity row is added inside the item's
            // contentview. Layouts without a contentview get no order controls.
            if ((int)AppSection.ContentSpecificValue == 90000)
            {
                #region Bestellen

                ViewGroup contentview = view.FindViewById<ViewGroup>(Resource.Id.contentview);

                // Toevoegen Order View

                if (contentview != null)
                {
                    // The part is inflated without a parent and then added, so it becomes the last
                    // child of contentview.
                    View ProductListItemPart = VelrivelInflaterHelper.InflateAndApplyAppconfig(Context, Resource.Layout.list_item_v28_product_order_items);

                    contentview.AddView(ProductListItemPart);

                    Button btn = ProductListItemPart.FindViewById<Button>(Resource.Id.btnMinus);
                    ButtonStyles.SetStyle_DefaultButton(btn);

                    // The minus button and the whole order row open the same number dialog. Both
                    // handlers capture position and read ContentObjects[position] at click time,
                    // so they act on whatever item the list holds at that index when clicked.
                    btn.Click += (object sender, EventArgs e) =>
                    {
                        DialogHelper.ShowInputNumberDialog(Context, ContentObjects[position].Title,
                                                       ResourceHelper.GetString(Context, Resource.String.number_of_tickets),
                                                       delegate(string Input)
                        {


                            // The dialog text is parsed with Int32.Parse, so it must be an integer
                            // string. The new count replaces the stored one for this ContentId and
                            // is echoed into txtTicketsOrderd.
                            Orders[ContentObjects[position].ContentId] = Int32.Parse(Input);

                            ProductListItemPart.FindViewById<TextView>(Resource.Id.txtTicketsOrderd).Text = Input;



                        });
                    };

                    ProductListItemPart.Click += (object sender, EventArgs e) =>
                    {
                        DialogHelper.ShowInputNumberDialog(Context, ContentObjects[position].Title,
                                                        ResourceHelper.GetString(Context, Resource.String.number_of_tickets),
                                                        delegate(string Input)
                        {

                            Orders[ContentObjects[position].ContentId] = Int32.Parse(Input);

                            ProductListItemPart.FindViewById<TextView>(Resource.Id.txtTicketsOrderd).Text = Input;

                        });

                    };
                }
                #endregion


            }


			view.Tag = position;


            // Order amount
            if ((int)AppSection.ContentSpecificValue == 90000)
            {
                TextView txtOrderAmount = view.FindViewById<TextView>(Resource.Id.txtTicketsOrderd);
                if (txtOrderAmount != null)
                {
                    // Stores a count of zero the first time an item is shown, so the lookup below
                    // cannot miss and the row reads 0.
                    if (!Orders.ContainsKey(item.ContentId))
                        Orders.Add(item.ContentId, 0);

                    txtOrderAmount.Text = String.Empty + Orders[item.ContentId];
                }
            }



            // AnimateListItem returns the delay it gave this row, and the image fade below starts
            // 0.1 after that delay so the picture appears just after its row. With no start time
            // the delay stays 0, and the image fade still waits 0.1.
            float AnimDelay = 0f;
            if (FirstGetItemCallTime != null)
                AnimDelay = FeedbackHelper.AnimateListItem(Context, view, position, FirstGetItemCallTime.Value);


            // The first line joins the day text from Val1 with Val2 and, when Val3 is present, " -
            // " and Val3. The second line joins Val4 and Val5 the same way: Val4 A with an empty
            // Val5 gives A, and with Val5 B gives A - B.
            if (AppSection.SectionType == ContentType.GymLessonRequests) //Lesson
            {
                #region Lesson

                TextView txtTitle = (view.FindViewById(Resource.Id.txtTitle) as TextView);
                txtTitle.SetText(item.Title, TextView.BufferType.Normal);

                TextView txtUitgever = (view.FindViewById(Resource.Id.txtUitgever) as TextView);
                TextView txtWoonplaats = (view.FindViewById(Resource.Id.txtWoonplaats) as TextView);
                txtUitgever.Text = DataHelper.GetDayString(item.Val1) + " " + item.Val2 + (String.IsNullOrEmpty(item.Val3) ? String.Empty : " - " + item.Val3);
                txtWoonplaats.Text = item.Val4 + (String.IsNullOrEmpty(item.Val5) ? String.Empty : " - " + item.Val5); 

                #endregion
            }


            // The description shows Val1, plus " - " and Val2 when Val2 is set. The expiry line is
            // Val3 followed by the publish date in dd MMM yyyy form inside parentheses.
            if (AppSection.SectionType == ContentType.JobList) //Baan
            {
                #region Baan

                TextView txtTitle = (view.FindViewById(Resource.Id.txtJobTitle) as TextView);
                txtTitle.SetText(item.Title, TextView.BufferType.Normal);

                TextView txtJobDescription = (view.FindViewById(Resource.Id.txtJobDescription) as TextView);
                TextView txtJobExpires = (view.FindViewById(Resource.Id.txtJobExpires) as TextView);
                txtJobDescription.Text = item.Val1 + (String.IsNullOrEmpty(item.Val2) ? String.Empty : " - " + item.Val2);
                txtJobExpires.Text = item.Val3 + " (" + item.PublishDate.ToString("dd MMM yyyy") + ")";

                #endregion
            }

            // Type 210 shares this binding with GenericList. The publication line shows the date
            // only for type 210 with template genericlist5 or genericlist6 and is hidden in every
            // other case. Layouts without that view skip it.
            if (AppSection.SectionType == ContentType.GenericList || (int)AppSection.SectionType == 210)
            {
                #region Generic List

                TextView txtTitle = (view.FindViewById(Resource.Id.txtTextTitle) as TextView);
                txtTitle.SetText(item.Title, TextView.BufferType.Normal);

                TextView txtPublicationId = (view.FindViewById(Resource.Id.txtPublicationId) as TextView);
                if (txtPublicationId != null)
                {
                    if ((AppSection.DesignTemplate.Equals("genericlist5") || AppSection.DesignTemplate.Equals("genericlist6")) && ((int)AppSection.SectionType == 210))
                    {
	                    txtPublicationId.SetText(item.PublishDate.ToString("dd MMM yyyy"), TextView.BufferType.Normal);
				    }
				    else
				    {
					    txtPublicationId.Visibility = ViewStates.Gone;
				    }
                }
				
				if (AppSection.DesignTemplate.Equals("news1") || AppSection.DesignTemplate.Equals("news2"))
	                txtTitle.Gravity = GravityFlags.CenterVertical;
           
                #endregion
            }

            // Sets the title, and the subtitle for news3. The date is written into
            // txtPublicationId only when the layout has that view.
            if (AppSection.SectionType == ContentType.News)
            {
                #region News
                TextView txtTitle = (view.FindViewById(Resource.Id.txtTextTitle) as TextView);

                TextView txtPublicationId = (view.FindViewById(Resource.Id.txtPublicationId) as TextView);
                    

                txtTitle.SetText(item.Title, TextView.BufferType.Normal);
               
                if (AppSection.DesignTemplate.Equals("news3"))
                {
                    TextView txtTextSubTitle = (view.FindViewById(Resource.Id.txtTextSubTitle) as TextView);
                    txtTextSubTitle.SetText(item.SubTitle, TextView.BufferType.Normal);
                }


                if (txtPublicationId != null)
                {
                    txtPublicationId.SetText(item.PublishDate.ToString("dd MMM yyyy"), TextView.BufferType.Normal);

                    // For the two app types tested here, the title is also centred vertically in
                    // the news1 and news2 layouts.
                    if (Configuration.I.AppConfig.AppType == AppType.CBDU || (int)Configuration.I.AppConfig.AppType == 700)
                    {
                        txtPublicationId.Visibility = ViewStates.Gone;
                        if (AppSection.DesignTemplate.Equals("news1") || AppSection.DesignTemplate.Equals("news2"))
                            txtTitle.Gravity = GravityFlags.CenterVertical;
                        
                    }

                    txtPublicationId.Visibility = ViewStates.Gone;
                }
                

                #endregion
            }

            // Val4 goes into the publication line and Val3 into the subtitle. When either
            // configuration value tested below is "1", the subtitle shows Val1 instead. All three
            // views are used without null checks, so the location layout must contain them.
            if ((int)AppSection.SectionType == 190) //core location
            {
                #region Core location

                TextView txtTitle = (view.FindViewById(Resource.Id.txtTextTitle) as TextView);
                txtTitle.SetText(item.Title, TextView.BufferType.Normal);


                TextView txtPublicationId = (view.FindViewById(Resource.Id.txtPublicationId) as TextView);
                txtPublicationId.SetText(item.Val4, TextView.BufferType.Normal);

                TextView txtTextSubTitle = (view.FindViewById(Resource.Id.txtTextSubTitle) as TextView);
                txtTextSubTitle.SetText(item.Val3, TextView.BufferType.Normal);


                if (Velrivel.CMSApi.Configuration.I.GetValue("TelbeRexApp") == "1" || Velrivel.CMSApi.Configuration.I.GetValue("LannoVexApp") == "1")
                {
                    txtTitle.SetText(item.Title, TextView.BufferType.Normal);
                    txtTextSubTitle.SetText(item.Val1, TextView.BufferType.Normal);
                 }

                #endregion
            }
			
			if (AppSection.SectionType == ContentType.Postcards || (int)AppSection.SectionType == 10010 || (int)AppSection.SectionType == 5000) //Postcards
            {
                #region Postcards

                TextView txtTitle = (view.FindViewById(Resource.Id.txtTextTitle) as TextView);
                txtTitle.SetText(item.Title, TextView.BufferType.Normal);

                #endregion
            }

            // Link1 is matched by substring without regard to case, and both tests run, so a link
            // containing both words gets both suffixes. Link1 must not be null. For example, the
            // title Intro with a link containing vimeo shows Intro (Vimeo).
            if ((int)AppSection.SectionType == 160) //media
            {
                #region media

                TextView txtTextTitle = (view.FindViewById(Resource.Id.txtTextTitle) as TextView);
                var text = item.Title;
                var link = item.Link1;
                if (link.ToLower().Contains("youtube"))
                	text+= " (YouTube)";
                if (link.ToLower().Contains("vimeo"))
                	text+= " (Vimeo)";
                
                txtTextTitle.SetText(text, TextView.BufferType.Normal);


                #endregion
            }

            // Tags are stripped before HTML entities are decoded. An encoded &lt;b&gt; in the body
            // therefore ends up as visible text instead of being removed as a tag.
            if ((int)AppSection.SectionType == 150) //Content-rows
            {
                #region Content-rows

                TextView txtTextTitle = (view.FindViewById(Resource.Id.txtTextTitle) as TextView);
                txtTextTitle.SetText(item.Title, TextView.BufferType.Normal);


                TextView txtProductDescription = (view.FindViewById(Resource.Id.txtProductDescription) as TextView);
                txtProductDescription.Text = System.Web.HttpUtility.HtmlDecode( HtmlRemoval.StripTagsCharArray(item.Body));
                

                #endregion
            }

            if (AppSection.SectionType == ContentType.EventList) //event
            {
                #region Event

                TextView txtTextTitle = (view.FindViewById(Resource.Id.txtTextTitle) as TextView);
                txtTextTitle.SetText(item.Title, TextView.BufferType.Normal);

                // event1 splits the publish date into a day field, an uppercased short month field
                // and a year field.
                if (AppSection.DesignTemplate.Equals("event1"))
                {
                    TextView txtEvDay = (view.FindViewById(Resource.Id.txtEvDay) as TextView);
                    txtEvDay.SetText(item.PublishDate.ToString("dd"), TextView.BufferType.Normal);

                    TextView txtEvMonth = (view.FindViewById(Resource.Id.txtEvMonth) as TextView);
                    txtEvMonth.SetText(item.PublishDate.ToString("MMM").ToUpper(), TextView.BufferType.Normal);


                    TextView txtEvYear = (view.FindViewById(Resource.Id.txtEvYear) as TextView);
                    txtEvYear.SetText(item.PublishDate.ToString("yyyy"), TextView.BufferType.Normal);

                    TextView txtEventDetails = (view.FindViewById(Resource.Id.txtEventDetails) as TextView);
                    // Made visible first so that only the case with both Val1 and Val3 empty hides
                    // the details line. Val1 alone shows Val1, Val3 alone shows Val3, and both
                    // show Val1 - Val3.
                    txtEventDetails.Visibility = ViewStates.Visible;
                    if (!string.IsNullOrEmpty(item.Val1))
                    {
                        txtEventDetails.Text = item.Val1 + (String.IsNullOrEmpty(item.Val3) ? String.Empty : " - " + item.Val3);
                    }
                    else if (!string.IsNullOrEmpty(item.Val3))
                    {
                        txtEventDetails.Text = item.Val3;
                    }
                    else
                    {
                        txtEventDetails.Visibility = ViewStates.Gone;
                    }



                }
                // event2 shows the date as dd-MM-yyyy, followed by " - " and Val1 when Val1 is
                // set.
                if (AppSection.DesignTemplate.Equals("event2"))
                {
                    TextView txtDate = (view.FindViewById(Resource.Id.txtPublicationId) as TextView);
                    if (string.IsNullOrEmpty(item.Val1))
                    {
                        txtDate.SetText(item.PublishDate.ToString("dd-MM-yyyy"), TextView.BufferType.Normal);
                    }
                    else
                    {
                        txtDate.SetText(item.PublishDate.ToString("dd-MM-yyyy") + " - " + item.Val1, TextView.BufferType.Normal);
                    }
                }

                #endregion
			}




            // For the InAppObvivan setting with an app id, this is replaced by the full image url
            // or by the small folder under the site base path.
            string imgpath = DataHelper.GetImagePathSmall(AppSection, item);

            if (Configuration.I.GetValue_Bool("InAppObvivan"))
            {
                string SiteId = Configuration.I.GetBranchDataSettingsVal("appid");
                
                // Loading image from CMS (no branch)
                if (!String.IsNullOrEmpty(SiteId))
                {
                    var SiteIdInt = Convert.ToInt32(SiteId);
                    if (item.ImageLarge.ToLower().StartsWith("http"))
                        imgpath = item.ImageLarge;
                    else
                        imgpath = System.IO.Path.Combine(DataHelper.GetImageBasePath(AppSection.SectionType, AppSection, null, SiteIdInt), "small/" + item.ImageLarge);
                }
            }

            if (CacheManager.UseCaching)
                imgpath = CacheManager.I.GetCachedFileURLForHttpURL(imgpath);

            // The id adds the adapter hash to the item's content id, so two adapters with the same
            // item use different cache entries.
            LoadImage(Context, this, item.ContentId + GetHashCode(), view.FindViewById(Resource.Id.imgMap) as ImageView, AppSection, item, AnimDelay + 0.1f, delegate(Bitmap bm)
            {
            });

			return view;
        }

        /// <summary>
        /// Helper method to load imageview image (with local caching)
        /// </summary>
        public static void LoadImage(Android.App.Activity context, object ToObject, int ImageId, ImageView imgView, AppSection section, ContentObject item, float AnimDelay = 0f, Action<Bitmap> OnLoaded = null)
        {
            // Looks up ImageId in the ImageObjects cache. On a hit, the cached bitmap is set at
            // once, with no fade and no OnLoaded call. On a miss with a view, the view is cleared
            // and an asynchronous download starts. On a miss with a null view, nothing happens.
            var image = imgView;

            //            
            // Laden afbeelding
            //
            ImageCacheObject imgobj = ImageObjects.I.GetItem(ImageId);
            if (imgobj == null && image != null)
            {
                // Clearing first stops the previous bitmap from showing while the download runs.
                image.SetImageDrawable(null);

                    // Any exception while building the path or starting the download is swallowed,
                    // which leaves the view empty.
                    try
                    {
                        // Works out the path as GetView does, except that a lesson section is
                        // passed to GetImageBasePath as type code 10020. With an appid set, an
                        // ImageLarge starting with http is used as is; otherwise, a name such as
                        // a.jpg is joined to the base path as small/a.jpg.
                        String imgpath = DataHelper.GetImagePathSmall(section, item);

                        if (Configuration.I.GetValue_Bool("InAppObvivan"))
                        {
                            string SiteId = Configuration.I.GetBranchDataSettingsVal("appid");
                            // Loading image from CMS (no branch)
                            if (!String.IsNullOrEmpty(SiteId))
                            {
                                var SiteIdInt = Convert.ToInt32(SiteId);
                                if (item.ImageLarge.ToLower().StartsWith("http"))
                                    imgpath = item.ImageLarge;
                                else
                                {
                                    ContentType resourcetype = section.SectionType;
                                    if (resourcetype == ContentType.GymLessonRequests) // lessons
                                        resourcetype = (ContentType)10020;
                                    
                                    imgpath = System.IO.Path.Combine(DataHelper.GetImageBasePath(resourcetype, section, null, SiteIdInt), "small/" + item.ImageLarge);
                                }
                            }
                        }


                        // Doorsturen naar URL Cache
                        imgpath = CacheManager.I.GetCachedFileURLForHttpURL(imgpath);

                        // The download is tagged with ImageId and ToObject, shows imgNa on failure
                        // and keeps an existing picture rather than overwriting it. Its callback
                        // fades the view in over 0.3 and then passes the cached bitmap to
                        // OnLoaded. Below Honeycomb the callback does nothing, so OnLoaded is
                        // never called there.
                        HttpImageToImageViewDownloader.Create(context, imgpath, image).SetLocalID(ImageId).SetGlobalID(ToObject).
                            SetFailedImage(imgNa).SetShouldOverwriteOldPicture(false).DownloadImage_ASync(delegate(int localId, ImageObjects.ImageStatus status)
                            {
                                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Honeycomb)
                                {

                                    if (AnimDelay > 0)
                                        FeedbackHelper.DoStartAnimation(context, image, 0.3f, AnimDelay);
                                    else
                                        FeedbackHelper.DoStartAnimation(context, image, 0.3f);

                                    if (OnLoaded != null)
                                    {
                                        // The bitmap is read back from the cache by ImageId rather
                                        // than taken from the callback. OnLoaded is skipped when
                                        // the cache has no bitmap.
                                        ImageCacheObject imgobj2 = ImageObjects.I.GetItem(ImageId);
                                        if (imgobj2 != null && imgobj2.Image != null)
                                            OnLoaded(imgobj2.Image);
                                    }
                                }
                                    
                            });
                    }
                    catch { }
            }
            else
            {
                //
                // Zetten afbeelding
                //
                try
                {

                    if (image != null)
                        image.SetImageBitmap(imgobj.Image);

                }
                catch { }
            }
        }

        /// <summary>
        /// Each ratio is rounded to the nearest whole number. For example, a height of 1200 and
        /// width of 800 with reqHeight 300 and reqWidth 400 give heightRatio 4 and widthRatio 2, so
        /// the result is 2. An image no larger than the request in either dimension gives 1.
        /// </summary>
        public static int calculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of image
            int height = options.OutHeight;
            int width = options.OutWidth;
            int inSampleSize = 1;

            if (height > reqHeight || width > reqWidth)
            {
                int heightRatio = (int)Math.Round((double)height / (double)reqHeight);
                int widthRatio = (int)Math.Round((double)width / (double)reqWidth);

                // Choose the smallest ratio as inSampleSize value, this will guarantee
                // a final image with both dimensions larger than or equal to the
                // requested height and width.
                inSampleSize = heightRatio < widthRatio ? heightRatio : widthRatio;
            }
            return inSampleSize;
        }

        public static BitmapFactory.Options decodeSampledBitmapFromResource(int reqWidth, int reqHeight)
        {
            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;

            options.InSampleSize = calculateInSampleSize(options, reqWidth, reqHeight);

            options.InJustDecodeBounds = false;

            return options;
        }

        /// <summary>
        /// Unlike GetItem, returns the content object itself. A position outside the list throws
        /// from the List indexer.
        /// </summary>
        public ContentObject GetItemAtPosition(int position)
		{
            return ContentObjects[position];
		}
	}
}
