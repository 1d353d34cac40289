/*
 * Shows the events of an app section grouped under date headings. On each resume the section comes
 * from the AppSection intent extra or, without it, from configuration by section id. LoadData then
 * fetches events unless the last fetch was under 60 seconds ago with the same selected branch.
 * LoadListData calls the web service asynchronously with month, category and branch filters, turns
 * each returned Content into a ContentObject, groups the results through EventsModel and hands the
 * groups to a callback that rebuilds the views in LoadControls. Each item's thumbnail goes through
 * LoadImage, which uses the image cache or downloads the picture.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MobileCMS_DTO.GenericObjects;
using Velrivel.CMSApi;
using MobileCMS_DTO;
using Android.Graphics.Drawables.Shapes;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Webkit;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.Core.PCL;
using System.IO;

namespace CMSApp
{
    public class EventActivity : BaseVelrivelActivity
    {
        /// <summary>
        /// Resolved in OnResume; LoadData and LoadControls read it, so it has to be set before they
        /// run.
        /// </summary>
        private MobileCMS_DTO.Objects.AppSection AppSection { get; set; }
        /// <summary>
        /// UTC time of the last fetch. It starts at DateTime.MinValue, so the first LoadData call
        /// is never throttled.
        /// </summary>
        private DateTime lastUpdate;
        /// <summary>
        /// When non-null, each item view is animated with a delay that
        /// FeedbackHelper.AnimateListItem derives from its position.
        /// </summary>
        private DateTime? FirstGetItemCallTime;
        /// <summary>
        /// Branch used by the last fetch; a change of the configured branch bypasses the 60-second
        /// throttle.
        /// </summary>
        private Branch OldSelectedBranch;

        private Action<List<GroupedContent>> OnLoadedAction;

        /// <summary>
        /// Fallback image for failed downloads. It is loaded on first use in LoadControls and then
        /// shared by every item.
        /// </summary>
        private Drawable imgNa;

        List<ContentObject> listItems = new List<ContentObject>();

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetView(Resource.Layout.ListviewLayout);
        }

        public override void OnResume()
        {
            base.OnResume();

            // An extra on the intent replaces the section on every resume. Without one, a section
            // from an earlier resume is kept, and only when none exists is it looked up by
            // SectionId.
            var sectionJson = base.Intent.GetStringExtra("AppSection");

            if (string.IsNullOrEmpty(sectionJson) == false)
            {
                AppSection = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<MobileCMS_DTO.Objects.AppSection>(sectionJson);
            }

            if (AppSection == null)
            {
                AppSection = Configuration.I.GetAppSection(SectionId);
            }

            // Runs on every resume; the throttle in LoadData stops quick returns from fetching
            // again.
            LoadData();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        #region UI

        /// <summary>
        /// Replaces the groups shown in vgEvents with the loaded ones.
        /// </summary>
        private void LoadControls(List<GroupedContent> newItems)
        {
            var eventList = FindViewById<ListView>(Resource.Id.lstEventList);
            var _eventList = FindViewById<ViewGroup>(Resource.Id.vgEvents);
            // Old groups are removed first so each load replaces the list rather than adding to
            // it.
            _eventList.RemoveAllViews();

            foreach (var newDate in newItems)
            {
                // One header view per date group shows the group title and holds a container for
                // that group's items.
                var viewInDate = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.EventPerDate);

                var txtDate = viewInDate.FindViewById<TextView>(Resource.Id.txtDate);
                txtDate.Text = newDate.Title;

                var eventsViewGroup = viewInDate.FindViewById<ViewGroup>(Resource.Id.vgEvents);
                _eventList.AddView(viewInDate);

                for (int i = 0; i < newDate.Items.Count; i++)
                {
                    // The index i also sets the animation delay, so later items in a group start
                    // later.
                    var item = newDate.Items[i] as ContentObject;
                    
                    var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.EventsListItem);
                    var image = view.FindViewById(Resource.Id.imgItem) as ImageView;

                    float delay = 0f;
                    // delay stays 0 when there is no first-call time; the image animation then
                    // waits delay plus 0.1 seconds.
                    if (FirstGetItemCallTime != null) delay = FeedbackHelper.AnimateListItem(Base, view, i, FirstGetItemCallTime);

                    if (imgNa == null)
                    {
                        imgNa = ResourceHelper.GetAssetImage_NA(BaseAsActivity);
                    }
                    // The image cache id is the item's content id plus this activity's hash.
                    LoadImage(BaseAsActivity, this, item.ContentId + GetHashCode(), image,AppSection, item, delay + 0.1f, (Bitmap bm) =>
						{
						});
                    
                    var title = view.FindViewById(Resource.Id.txtItem) as TextView;
                    title.Text = item.Title;

                    var dateRange = view.FindViewById(Resource.Id.txtDateRange) as TextView;
                    
                    // With a withdrawal date the label shows a range, otherwise only the publish
                    // date. For example, publish 5 March and withdrawal 7 March give "5 MARCH - 7
                    // MARCH" under an English culture.
                    if (item.WithdrawalDate != null)
                    {
                        var publishDate = item.PublishDate.ToString("d MMMM").ToUpper();
                        var withdrawalDate = ((DateTime)item.WithdrawalDate).ToString("d MMMM").ToUpper();
                        dateRange.Text = publishDate + " - " + withdrawalDate;
                    }
                    else
                    {
                        dateRange.Text = item.PublishDate.ToString("d MMMM").ToUpper();
                    }

                    var click = view.FindViewById<View>(Resource.Id.vgEventItem);
                    // Each handler captures its own item, because item is declared inside the loop
                    // body.
                    click.Click += delegate(object sender, EventArgs e)
                    {
                        var mIntent = new Intent(Base, typeof(ContentDetailActivity));
                        mIntent.PutExtra("SectionId", item.SectionId);
                        mIntent.PutExtra("CustomTitle", "1");
                        // The chosen item is passed through shared configuration; only the section
                        // id and the title flag travel as extras.
                        Configuration.I.CurrentContentObject = item;

                        // The start waits about 30 ms on a pool thread and is then posted back to
                        // the UI thread to open the detail screen.
                        System.Threading.ThreadPool.QueueUserWorkItem(delegate
                        {
                            System.Threading.Thread.Sleep(30);
	                        RunOnUiThread(() => StartActivity(mIntent));
                          
                        });
                    };

                    eventsViewGroup.AddView(view);
                }
            }
        }

        /// <summary>
        /// Shows the cached bitmap for ImageId if there is one; otherwise it clears the view and
        /// downloads the item's small image path, and an empty path hides the view. On API level 11
        /// and later a finished download is animated in, delayed by AnimDelay when positive, and
        /// OnLoaded receives the bitmap read back from the cache. Exceptions are written to the
        /// console and go no further.
        /// </summary>
        public void LoadImage(Activity context, object ToObject, int ImageId, ImageView imgView, MobileCMS_DTO.Objects.AppSection section, ContentObject item, float AnimDelay = 0f, Action<Bitmap> OnLoaded = null)
        {  
              var image = imgView;

            var cacheItem = ImageObjects.I.GetItem(ImageId);

            // A null imgView skips the download and falls to the else branch, whose own null check
            // then does nothing.
            if (cacheItem == null && image != null)
            {
                image.SetImageDrawable(null);
                
                try{
                    var paralaxpath = DataHelper.GetImagePathSmall(section, item);
                    if(paralaxpath == string.Empty){
                        imgView.Visibility = ViewStates.Gone;
                    }
                    else{
                            HttpImageToImageViewDownloader.Create(context, paralaxpath, image)
                            .SetLocalID(ImageId)
                            .SetGlobalID(ToObject)
                            .SetFailedImage(imgNa)
                            .SetShouldOverwriteOldPicture(false)
                            .DownloadImage_ASync(new ImageObjects.ImageDownloadedDelegate(
                                delegate(int LocalImageId, ImageObjects.ImageStatus Status)
                                {
                                    // The animation and the OnLoaded callback happen only on
                                    // Honeycomb or later; older devices get neither.
                                    if(Build.VERSION.SdkInt >= BuildVersionCodes.Honeycomb)
                                    {	
                                        if(AnimDelay > 0f){
                                            FeedbackHelper.DoStartAnimation(context, image, 0.1f, StartDelay: AnimDelay);
                                        }
                                       else{

                                            FeedbackHelper.DoStartAnimation(context, image, 0.3f);
                                       }
                                        
                                        if (OnLoaded != null)
                                        {

                                            // The bitmap is read from the cache by ImageId rather
                                            // than taken from the callback, and OnLoaded is
                                            // skipped when the cache has none.
                                            var _item = ImageObjects.I.GetItem(ImageId);

                                            if (_item != null && _item.Image != null)
                                            {
                                                OnLoaded(_item.Image);
                                            }
                                        }
                                    }
                                }
                            ));
                    }
                }
                catch(Exception e)
                {
                    Console.WriteLine(e);
                }
            }
            else{
                try{
                    if(image != null)
                    {
                        // Cache hit: the bitmap is set directly, with no download and no
                        // animation.
                        image.SetImageBitmap(cacheItem.Image);
                        
                    }
                }
                catch(Exception e)
                {
                    Console.WriteLine(e);
				
                }
            }
            

        }

        #endregion

        public virtual void LoadData()
        {
            // Skips the fetch when fewer than 60 seconds have passed and the selected branch is
            // unchanged. For example, resuming 30 s after a load with the same branch does
            // nothing, while a new branch reloads at once.
            if ((DateTime.UtcNow - lastUpdate).TotalSeconds < 60 && OldSelectedBranch == Configuration.I.SelectedBranch) return;
            OldSelectedBranch = Configuration.I.SelectedBranch;
            // Recorded before the request goes out, so a slow or failed request still counts
            // toward the 60-second window.
            lastUpdate = DateTime.UtcNow;

            OnLoadedAction = (List<GroupedContent> groupedItems) =>
            {
                // A null list signals a rejected call from LoadListData, and the current views are
                // left in place.
                if (groupedItems != null)
                {
                    var empty = this.FindViewById<TextView>(Resource.Id.txtEmptyList);
                    // The empty-list text is hidden even when there are zero groups; a toast
                    // reports the empty result instead.
                    empty.Visibility = ViewStates.Gone;

                    LoadControls(groupedItems);

                    if (groupedItems.Count == 0) Toast.MakeText(Base, GetString(Resource.String.Label_ListEmpty), ToastLength.Short).Show();

                    if ((int)AppSection.SectionType == 190 &&
                        AppSection.DesignTemplate.Equals("location2") &&
                        listItems.Count == 1)
                    {
                    }
                }
            };

            LoadListData(this, AppSection, OnLoadedAction, Intent);
        }


        /// <summary>
        /// Static, taking the activity, the section and a callback as parameters. The completed
        /// handler is attached before the asynchronous call starts, and OnLoaded receives either
        /// grouped data or null.
        /// </summary>
        public static void LoadListData(BaseActivityV2 Base, MobileCMS_DTO.Objects.AppSection Section, Action<List<GroupedContent>> OnLoaded, Intent ExtrasIntent = null)
        {
		    // A missing intent is replaced by an empty one, so the extra lookups below read values
		    // from it instead of failing.
		    if(ExtrasIntent == null) ExtrasIntent = new Intent();	
			
            var appId = Configuration.I.AppConfig.AppId;
               
            var service = Velrivel.CMSApi.Helper.GetWebService();

            List<ContentObject> listItems;
            service.GetContentItemsSearchEventsWithBranchCompleted += delegate(object sender, GetContentItemsSearchEventsWithBranchCompletedEventArgs args)
            {
                // When ShouldContinue rejects the result, the callback gets null instead of
                // groups.
                if (!Base.ShouldContinue(args))
                {

                    OnLoaded(null);
                    return;
                }

                var result = new List<Content>(args.Result);
                listItems = new List<ContentObject>();

                foreach (var item in result)
                {
                    // Each Content carries its object as serialized text; the id is copied from
                    // the wrapper onto the deserialized object.
                    var obj = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<ContentObject>(item.ContentObject);
                    obj.ContentId = item.ContentId;

                    listItems.Add(obj);
                }

                var data = EventsModel.GetGroupedData(listItems);

                OnLoaded(data);
            };
        
			

			var month= ExtrasIntent.GetStringExtra("month");
			
			month = DataHelper.GetMonthNumberString(month);
			
			var category =  ExtrasIntent.GetStringExtra("category");
			
			
			// The localized "All" label, or a missing extra, is turned into the service value "all".
			if(month == null || month == Base.GetString(Resource.String.All_Label)){
				month = "all";
			}
			
			// A missing category, or the localized "All" label, becomes the service value "all".
			if(category == null || category == Base.GetString(Resource.String.All_Label)){
				category = "all";
			}
			
			
			// Branch filter for the section. With the InAppSportfondsen flag set, the section id
			// is swapped for a configured one and the branch filter is cleared.
			var branch = Configuration.I.GetBranchStringLesson(Section);
			var SectionId = Section.Id; 
			if(Configuration.I.GetValue_Bool("InAppSportfondsen")){
				SectionId = Configuration.I.GetBranchDataSettingsVal(SectionId);
				branch = string.Empty;
			}
			
                // Sends the request; the results arrive in the handler above, which calls
                // OnLoaded.
                service.GetContentItemsSearchEventsWithBranchAsync(SectionId,appId,month,category,branch);					
       }
    }
}
