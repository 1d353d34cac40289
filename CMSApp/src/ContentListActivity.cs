/*
 * Shows one app section's content items as a list and sends each tap on to a detail, contact,
 * gallery, carousel, web page, form or link screen, chosen by section type and template. OnCreate
 * resolves AppSection from the intent's JSON extra or from configuration, may start a gym login,
 * and then LoadControls wires up search, day browsing and the order button. OnResume calls
 * LoadData, which limits reloads to one a minute per branch and builds OnLoadedAction; the static
 * LoadListData picks a service call by section type, turns each returned Content into a sorted
 * ContentObject list and hands it to that callback, which stores it in listItems and rebuilds the
 * adapter on the UI thread. For gym lessons with day browsing, the list passes through
 * LoadLessonModel into a GymLessonModel kept on the Configuration.I singleton, and the browse
 * buttons then step through it by date. Search filters listItems into a new adapter, and the
 * chosen item is handed to the next screen through Configuration.I.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Helpers;

namespace CMSApp
{
	/// <summary>
	/// Registers the screen with the app-name label, a fixed portrait orientation and the AppTheme
	/// style, so rotation never recreates it.
	/// </summary>
	[Activity (Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/AppTheme")]			
    public class ContentListActivity : BaseVelrivelActivity
    {

        /// <summary>
        /// Holds the last list delivered to OnLoadedAction; Search filters from it and the carousel
        /// index is looked up in it, while the adapter holds only what is on screen.
        /// </summary>
        List<ContentObject> listItems = new List<ContentObject>();
        /// <summary>
        /// Starts at DateTime.MinValue, so the first LoadData always passes the one-minute check.
        /// </summary>
        DateTime lastUpdate;
        /// <summary>
        /// Branch that was selected at the last load; when Configuration.I.SelectedBranch differs
        /// from it, LoadData reloads even inside the minute.
        /// </summary>
        MobileCMS_DTO.GenericObjects.Branch OldSelectedBranch;

        /// <summary>
        /// Null until LoadData first runs; the browse buttons and the date picker reuse it to push
        /// a new day's items through the same display path.
        /// </summary>
        System.Action<List<ContentObject>> OnLoadedAction;

		public ContentListActivity () : base()
		{

		}

		/// <summary>
		/// Section that drives layout, loading and tap routing; it is set in OnCreate and read
		/// everywhere else without a null check, so OnCreate must have run first.
		/// </summary>
		AppSection AppSection { get; set;}

        /// <summary>
        /// The order matters: the view must be set before any FindViewById, and AppSection must be
        /// resolved before ShowLogin and LoadControls read it.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetView(Resource.Layout.ContentList);

            // A caller that passes the serialized section avoids a configuration lookup; the other
            // screens opened from this one are given the same extra.
            var AppSectionJson = Intent.GetStringExtra("AppSection");
			if (!string.IsNullOrEmpty(AppSectionJson)) {
				AppSection = ObjectSerializer.DeserializeObject<AppSection>(AppSectionJson);
			}
			// Covers both a missing extra and a deserializer that yields null, falling back to the
			// section registered for SectionId.
			if (AppSection == null) {
				AppSection = Configuration.I.GetAppSection(SectionId);
			}

            // A stored value below 1, including the default 0 when the key was never written,
            // leads to the login check.
            int milatoLoginResult = UserDataHelper.Prefs_GetInt("thirdparty_milato", 0);
            if (milatoLoginResult < 1)
            {
                // The login screen is launched in its own view, and a milato_back flag in its
                // result closes this list in OnActivityResult.
                ShowLogin();
            }

			// Wired once per activity instance; each call adds another set of event subscriptions,
			// so repeating it would run every handler twice.
			LoadControls ();

            // Celebrity apps use their own share text resource; both texts get the app name
            // formatted into them, and no extra argument goes to the share button.
            if (Configuration.I.AppConfig.AppType == MobileCMS_DTO.ApplicationType.Celebrity)
            {
                TitleBar.ShowActionButton_Share(string.Format(GetString(Resource.String.share_text_celebrityapp), Configuration.I.AppConfig.AppName), null);

            }
            else
            {
                TitleBar.ShowActionButton_Share(string.Format(GetString(Resource.String.share_text), Configuration.I.AppConfig.AppName), null);
            }

            // The title bar decides for itself whether phone, mail and web buttons are needed.
            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();

        }

        /// <summary>
        /// Fills the browse header from the shared LessonModel; while that model is null it changes
        /// nothing, so the labels keep their layout defaults.
        /// </summary>
        public void SetBrowseLabels()
        {
            TextView BrowseDate = FindViewById<TextView>(Resource.Id.txtBrowseDate);
            TextView CurrentSchedule = FindViewById<TextView>(Resource.Id.txtCurrentSchedule);

            if(Configuration.I.LessonModel!=null)
            {
                // Formats with the current culture, with the weekday name first and then
                // day-month-year.
                BrowseDate.Text = Configuration.I.LessonModel.BrowseDate.ToString("ddddd dd-MM-yyyy");

                // Cleared first so that a day without a schedule name does not keep the previous
                // day's text.
                CurrentSchedule.Text = string.Empty;
                if (!string.IsNullOrEmpty(Configuration.I.LessonModel.CurrentSchedule))
                {
                    CurrentSchedule.Visibility = ViewStates.Visible;
                    CurrentSchedule.Text = Configuration.I.LessonModel.CurrentSchedule;
                }
                else
                {
                    CurrentSchedule.Visibility = ViewStates.Gone;
                }
            }
        }

		/// <summary>
		/// Only sets up controls whose flags or section type call for them; the item click handler
		/// is attached in every case.
		/// </summary>
		public void LoadControls () {

			ListView listView = FindViewById<ListView>(Resource.Id.listview);
            // The search bar appears when either search flag is set, and always on gym-lesson and
            // schedule-contact sections.
            if (Configuration.I.GetValue_Bool("ShowListSearchBar") || Configuration.I.GetValue_Bool("ShowSearchBar") || AppSection.ContentSpecificValue == ContentSpecificValue.GymlessonsSection || AppSection.ContentSpecificValue==ContentSpecificValue.ScheduleContactSection)
            {
                FindViewById<LinearLayout>(Resource.Id.searchBar).Visibility = ViewStates.Visible;
                // The inner text field of the support SearchView is looked up by id to tint its
                // text with AppColor6.
                Android.Support.V7.Widget.SearchView search = FindViewById<Android.Support.V7.Widget.SearchView>(Resource.Id.svFilter);
                (search.FindViewById(Resource.Id.search_src_text) as EditText).SetTextColor(Helper.GetColorForString(Configuration.I.GetValue("AppColor6")));

                // Submit and every keystroke both call Search, so filtering is live and each
                // character builds a fresh adapter.
                search.QueryTextSubmit += (object sender, Android.Support.V7.Widget.SearchView.QueryTextSubmitEventArgs e) =>
                {
                    
                    Search(e.Query);
                };

                // Clearing the query sends an empty string, which Search treats as a request to
                // show all loaded items again.
                search.QueryTextChange += (object sender, Android.Support.V7.Widget.SearchView.QueryTextChangeEventArgs e) =>
                {
                    Search(e.NewText);
                };
            }

            // Day browsing needs both the GymLessonBrowse flag and a lesson-request section; the
            // prev and next buttons stay hidden until a load succeeds.
            if(Configuration.I.GetValue_Bool("GymLessonBrowse") && AppSection.SectionType==ContentType.GymLessonRequests)
            {
                FindViewById<LinearLayout>(Resource.Id.layoutLessonBrowse).Visibility = ViewStates.Visible;
                ImageButton btnPrev = FindViewById<ImageButton>(Resource.Id.btnPrev);
                ImageButton btnNext = FindViewById<ImageButton>(Resource.Id.btnNext);
                LinearLayout layoutDate = FindViewById<LinearLayout>(Resource.Id.layoutLessonBrowseDatePicker);

                btnPrev.Click += (object sender, EventArgs e) =>
                {
                    // The shared LessonModel is stepped one day back and its items re-sorted by
                    // time; it is null until a browse load has completed, so tapping before that
                    // throws.
                    Configuration.I.LessonModel.AddDays(-1);
                    var items = Configuration.I.LessonModel.GetItems();
                    // Val2 is parsed with the nl-NL culture, so a value such as "14-03-2017 09:30"
                    // reads day first; a value that does not parse throws inside the click
                    // handler.
                    var result = items.OrderBy(a => DateTime.Parse(a.Val2, System.Globalization.CultureInfo.CreateSpecificCulture("nl-NL")));
                    items = result.ToList();
                    // OnLoadedAction is only assigned in LoadData, which runs from OnResume, so
                    // these handlers assume the screen has resumed at least once before a browse
                    // button is tapped.
                    OnLoadedAction.Invoke(items);
                    SetBrowseLabels();
                };
                // Same as the previous-day handler but one day forward: step the model, sort that
                // day's items by Val2 time, push them through OnLoadedAction and refresh the
                // labels.
                btnNext.Click += (object sender, EventArgs e) =>
                {
                    Configuration.I.LessonModel.AddDays(1);
                    var items = Configuration.I.LessonModel.GetItems();
                    var result = items.OrderBy(a => DateTime.Parse(a.Val2, System.Globalization.CultureInfo.CreateSpecificCulture("nl-NL")));
                    items = result.ToList();
                    OnLoadedAction.Invoke(items);
                    SetBrowseLabels();
                };
                // Tapping the date area opens a picker whose callback sets the browse date
                // directly.
                layoutDate.Click += (object sender, EventArgs e) =>
                {
                   
                    // The picked date replaces BrowseDate outright instead of stepping by days,
                    // then the same re-sort and label refresh as the arrow buttons runs.
                    DatePickerFragment frag = DatePickerFragment.NewInstance(time =>
                    {
                        Configuration.I.LessonModel.BrowseDate = time;
                        var items = Configuration.I.LessonModel.GetItems();
                        var result = items.OrderBy(a => DateTime.Parse(a.Val2, System.Globalization.CultureInfo.CreateSpecificCulture("nl-NL")));
                        items = result.ToList();
                        OnLoadedAction.Invoke(items);
                        SetBrowseLabels();
                    });
                    // The fragment is shown on the FragmentManager of the base class's Activity
                    // member.
                    frag.Show(((Android.App.Activity)Activity).FragmentManager, DatePickerFragment.TAG);
                };

            }

            // Only gym-lesson sections get the place-order bar, which reads the quantities the
            // adapter keeps per content id.
            if (AppSection.ContentSpecificValue == ContentSpecificValue.GymlessonsSection)
            {
                LinearLayout layoutPlaceOrder = FindViewById<LinearLayout>(Resource.Id.layoutPlaceOrder);
                layoutPlaceOrder.Visibility = ViewStates.Visible;

                Button btnPlaceOrder = FindViewById<Button>(Resource.Id.btnPlaceOrder);
                // The button takes the app's default button style before its click handler is
                // attached.
                ButtonStyles.SetStyle_DefaultButton(btnPlaceOrder);
                btnPlaceOrder.Click += (sender, e) =>
                { 
                    // The order form gets the section id and a serialized list of order lines, one
                    // line per product with a quantity.
                    Intent intent = new Intent(Base, typeof(CustomForm_PlaceOrderActivity));
                    intent.PutExtra("CustomTitle", "1");
                    // adapter is cast before the null check on listView.Adapter; an adapter of
                    // another type passes the check and then fails on Orders.
                    var adapter = listView.Adapter as ContentListAdapter;
                    if (listView.Adapter != null)
                    {
                        var ordersOverview = new List<string>();
                        // Orders maps content ids to quantities; each id is resolved against the
                        // adapter's current item list to get its title.
                        foreach (var pair in adapter.Orders)
                        {
                            var contentObject = GetContentObjectFromContentID(pair.Key);
                            var value = pair.Value;

                            // Only quantities above zero are listed, e.g. Orders {12:2, 15:0}
                            // yields a single line "2x " plus the title of item 12.
                            if (value > 0)
                            {
                                ordersOverview.Add(string.Empty + value + "x " + contentObject.Title);
                            }
                        }

                        // The lines travel as a JSON string list, so the form receives strings
                        // like "3x " followed by a title rather than content objects.
                        intent.PutExtra("OrdersOverview", ObjectSerializer.SerializeObject(ordersOverview));
                        intent.PutExtra("SectionId", SectionId);

                        // The order form only opens when at least one positive quantity exists;
                        // otherwise a toast explains there are no products.
                        if (ordersOverview.Count != 0)
                        {
                            // Uses request code 0, the same as the login; OnActivityResult does
                            // not tell them apart and only reacts to milato_back.
                            StartActivityForResult(intent, 0);
                        }
                        else
                        {
                            Toast.MakeText(Base, GetString(Resource.String.order_no_products), ToastLength.Short).Show();
                        }
                        
                    }
                    else
                    {
                        Toast.MakeText(Base, GetString(Resource.String.order_no_products), ToastLength.Short).Show();
                    }
                };
            }
			
			// Taps go through HandleItemClick to the virtual OnItemClick, so a subclass can
			// replace the routing without rewiring the list.
			listView.ItemClick += HandleItemClick;
		}

        /// <summary>
        /// Called from OnCreate after AppSection is set and before LoadControls.
        /// </summary>
        public void ShowLogin()
        {

            // Login is only started for this one fixed section id on gym apps; every other section
            // skips it.
            if (AppSection.Id == "d85d132f-1bd8-4ecf-8aa0-5669613fccc9" && Configuration.I.AppConfig.AppType == MobileCMS_DTO.ApplicationType.Gym)
            {

                Intent intent = new Intent(Base, typeof(GymLoginActivity));
                // The login type is passed as its int value.
                intent.PutExtra("LoginType", (int)LoginType.Milato);
                intent.PutExtra("CustomTitle", "1");
                // Started through the base's in-own-view launcher with request code 0.
                StartActivityForResult_InOwnView(intent, 0);
            }
        }

        /// <summary>
        /// Runs for any request code, with or without a result intent; only the milato_back extra
        /// changes anything beyond the base handling.
        /// </summary>
        public override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // A result without an intent, such as a plain back press, leaves the list open.
            if (data != null)
            {
                // A result carrying "milato_back" true closes this list too, so backing out of
                // the login also leaves the section.
                var finish = data.GetBooleanExtra("milato_back", false);
                if (finish)
                {
                    Finish();
                    return;
                }
            }
        }

        public List<MobileCMSServiceReference.GetLessonSchedulesResult.Schedule> itemsSchedulesList { get; set; }

        /// <summary>
        /// Every resume asks for data, and LoadData's throttle decides whether a request is
        /// actually sent.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            // Coming back from a detail screen within a minute, with the same branch, keeps the
            // list and its scroll state as they were.
            LoadData();
        }


        /// <summary>
        /// Kept as the subscribed handler so that OnItemClick can stay public and virtual.
        /// </summary>
        void HandleItemClick (object sender, AdapterView.ItemClickEventArgs e)
        {
            OnItemClick(sender, e);
		}

        /// <summary>
        /// The checks run top to bottom and the first matching section rule wins, so a contact
        /// section below API level 3 falls through to the later branches.
        /// </summary>
        public virtual void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
			// Get the adapter.
            ListView listView = FindViewById<ListView>(Resource.Id.listview);

            // All of these branches take the item at the adapter position, which after a search
            // refers to the filtered list and not to listItems.
            if (AppSection.SectionType == ContentType.ContactSection && Configuration.I.AppConfig.ApiLevel >= 3)
            {
                // CurrentContentObject is a shared global the next screen reads, so it must be set
                // before the activity starts.
                Configuration.I.CurrentContentObject = (listView.Adapter as ContentListAdapter).GetItemAtPosition(e.Position);
                // The contact screen receives the same SectionId, AppSection and CustomTitle
                // extras that this activity reads in OnCreate.
                Intent intent = new Intent(Base, typeof(ContactActivity));
                intent.PutExtra("SectionId", AppSection.Id);
                intent.PutExtra("AppSection", ObjectSerializer.SerializeObject(AppSection));
                // Every launch from here passes CustomTitle "1".
                intent.PutExtra("CustomTitle", "1");
                StartActivity(intent);
                }
            else if (AppSection.SectionType == ContentType.PhotoGallery)
            {
                // Galleries use their own global slot, CurrentPhotoGalleryObject, instead of
                // CurrentContentObject.
                Configuration.I.CurrentPhotoGalleryObject = (listView.Adapter as ContentListAdapter).GetItemAtPosition(e.Position);
                Intent intent = new Intent(Base, typeof(GenericGalleryActivity));
                // The gallery2 template swaps in the carousel view while passing the same extras.
                if(AppSection.DesignTemplate.ToLower() == "gallery2")
                {
                    intent = new Intent(Base, typeof(GenericCarousselActivity));
                }
                // The extras are added after the possible switch to the carousel, so both targets
                // get them.
                intent.PutExtra("CustomTitle", "1");
                intent.PutExtra("AppSection", ObjectSerializer.SerializeObject(AppSection));
                intent.PutExtra("SectionId", AppSection.Id);
                StartActivity(intent);
            }
            else if (AppSection.SectionType == ContentType.GymInstructorSection || AppSection.SectionType == ContentType.GymInstructorSection)
            {
                // Instructor items open the generic detail screen with the chosen item in
                // CurrentContentObject.
                Configuration.I.CurrentContentObject = (listView.Adapter as ContentListAdapter).GetItemAtPosition(e.Position);
                Intent intent = new Intent(Base, typeof(ContentDetailActivity));
                intent.PutExtra("SectionId", AppSection.Id);
				intent.PutExtra("AppSection", ObjectSerializer.SerializeObject(AppSection));
				intent.PutExtra("CustomTitle", "1");
                StartActivity(intent);
            }
			// if is location, open its link
			else if (AppSection.SectionType == ContentType.LocationSection) {
                // Location items set no global and start no activity; the item's Link1 is opened
                // through Utils.OpenUrl.
                var listitem = (listView.Adapter as ContentListAdapter).GetItemAtPosition(e.Position);
                Utils.OpenUrl(Base, listitem.Link1);
			}
            else if(Configuration.I.AppConfig.AppType == MobileCMS_DTO.ApplicationType.Celebrity && AppSection.DesignTemplate == "genericlist4")
            {
                // Celebrity apps with the genericlist4 template open the carousel at the tapped
                // item; the template name is compared case-sensitively here, unlike gallery2
                // above.
                Intent intent = new Intent(Base, typeof(GenericCarousselActivity));
                intent.PutExtra("CustomTitle", "1");
                intent.PutExtra("AppSection", ObjectSerializer.SerializeObject(AppSection));
                intent.PutExtra("SectionId", AppSection.Id);
                ContentObject co = (listView.Adapter as ContentListAdapter).GetItemAtPosition(e.Position);
                // The carousel gets the index within the full loaded list, not the filtered
                // adapter position, so a search result still maps to its place in listItems.
                int index = listItems.IndexOf(co);
                // IndexOf compares with ContentObject's equality, so the carousel index depends on
                // the same instance still being in listItems.
                intent.PutExtra("TargetIndex", index);
                StartActivity(intent);
            }
            else // Default event is a list item with a detail
            {
                Configuration.I.CurrentContentObject = (listView.Adapter as ContentListAdapter).GetItemAtPosition(e.Position);
                // Section here is a member of the base class, not the AppSection loaded in
                // OnCreate, and it decides web page, form or detail.
                if (Section.ContentSpecificValue==ContentSpecificValue.WebPageSection)
                {
                    Intent intent = new Intent(Base, typeof(WebViewPageActivity));
                    intent.PutExtra("SectionId", AppSection.Id);
                    // Web page items pass their Link1 as the Url to load.
                    intent.PutExtra("Url", Configuration.I.CurrentContentObject.Link1);
                    intent.PutExtra("AppSection", ObjectSerializer.SerializeObject(AppSection));
                    intent.PutExtra("CustomTitle", "1");
                    StartActivity(intent);
                }
                else if (Section.ContentSpecificValue == ContentSpecificValue.CustomFormSection)
                {
                    Intent intent = new Intent(Base, typeof(CustomFormActivity));
                    intent.PutExtra("SectionId", AppSection.Id);
                    // Form items pass their own FormId, so each list entry can open a different
                    // form.
                    intent.PutExtra("FormId", Configuration.I.CurrentContentObject.FormId);
                    intent.PutExtra("AppSection", ObjectSerializer.SerializeObject(AppSection));
                    intent.PutExtra("CustomTitle", "1");
                    StartActivity(intent);
                }
                else
                {
                    // Any other section shows the detail screen, which reads the item from
                    // CurrentContentObject.
                    Intent intent = new Intent(Base, typeof(ContentDetailActivity));
                    intent.PutExtra("SectionId", AppSection.Id);
                    intent.PutExtra("AppSection", ObjectSerializer.SerializeObject(AppSection));
                    intent.PutExtra("CustomTitle", "1");
                    StartActivity(intent);
                }
            }
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        /// <summary>
        /// The only place the adapter is set; the load callback, Search and SetItems all show their
        /// results through it.
        /// </summary>
        public void RefreshData_ContentListAdapter(List<ContentObject> newItems)
        {
            // Get the adapter.
            ListView listView = FindViewById<ListView>(Resource.Id.listview);

            // A new adapter is created on every refresh, so per-adapter state such as order
            // quantities resets after searching or reloading.
            var adapter = new ContentListAdapter(this, AppSection, newItems);
            // Replacing the adapter drops the old one, including any images it held and its order
            // quantities.
            listView.Adapter = adapter;
        }

        /// <summary>
        /// Virtual so subclasses can load differently; it throttles, prepares the list view, builds
        /// the completion callback and then starts the load.
        /// </summary>
        public virtual void LoadData()
		{
			// load not more than once a minute
            if ((DateTime.UtcNow - this.lastUpdate).TotalSeconds < 60 && OldSelectedBranch == Configuration.I.SelectedBranch)
			{
				// For example, a resume 30 seconds after the last load with the same branch
				// returns here and keeps the list on screen, while a branch change reloads at
				// once.
				return;
			}
            // The branch and timestamp are recorded before the request finishes, so a failed load
            // still blocks a retry for a minute.
            OldSelectedBranch = Configuration.I.SelectedBranch;

            // Stamped in UTC so that clock or time-zone changes on the device do not shift the
            // one-minute window.
            this.lastUpdate = DateTime.UtcNow;

            FrameLayout layout = FindViewById<FrameLayout> (Resource.Id.layout);
			// The whole screen behind the list takes AppColor3 as a flat color.
			layout.SetBackgroundDrawable (new Android.Graphics.Drawables.ColorDrawable (Helper.GetColorForString (Configuration.I.GetValue ("AppColor3"))));

            // Get the listview.
            ListView listView = FindViewById<ListView>(Resource.Id.listview);

            // Location list items are styled differently and have no lines
            if (AppSection.SectionType == ContentType.LocationSection)
			{
                listView.DividerHeight = 0;
			}

			// Turns on the list view's built-in text filtering; the search bar above filters
			// through Search instead.
			listView.TextFilterEnabled = true;

            // The callback may run on a worker thread, so listItems is stored and all view
            // work is done on the UI thread; a null list means the load failed or was
            // abandoned.
            OnLoadedAction = new Action<List<ContentObject>>((obj) =>
            {
                // Service callbacks may arrive off the UI thread, so every view change is
                // marshalled here.
                RunOnUiThread(() =>
                {
                    if (obj != null)
                    {
                        // listItems is replaced only on success, so a failed or abandoned load
                        // leaves the last list and the Search source as they were.
                        listItems = obj;
                        TextView tvLoadingItems = FindViewById<TextView>(Resource.Id.tvLoadingItems);
                        tvLoadingItems.Visibility = ViewStates.Gone;


                        // The browse arrows become visible only after data has arrived, and the
                        // calendar icon is tinted with AppColor6 using SrcIn.
                        if (Configuration.I.GetValue_Bool("GymLessonBrowse") && AppSection.SectionType==ContentType.GymLessonRequests)
                        {
                            ImageButton btnPrev = FindViewById<ImageButton>(Resource.Id.btnPrev);
                            ImageButton btnNext = FindViewById<ImageButton>(Resource.Id.btnNext);
                            ImageView imgCalendar = FindViewById<ImageView>(Resource.Id.imgCalendar);
                            imgCalendar.SetColorFilter(Helper.GetColorForString(Configuration.I.GetValue("AppColor6")), Android.Graphics.PorterDuff.Mode.SrcIn);

                            btnPrev.Visibility = ViewStates.Visible;
                            btnNext.Visibility = ViewStates.Visible;

                        }

                        // load the listview, set the adapter
                        RefreshData_ContentListAdapter(listItems);

                        // An empty result still installs an empty adapter before the not-found
                        // message is shown.
                        if (listItems.Count == 0)
                        {
                            ShowNotFoundMessage();
                        }


                        // A location2 contact section with exactly one entry opens it straight
                        // away by simulating a tap on position 0.
                        if (AppSection.SectionType == ContentType.ContactSection && AppSection.DesignTemplate.Equals("location2") && listItems.Count == 1)
                        {
                            // The fake tap has position 0 and no view, which OnItemClick only uses
                            // to pick the first adapter item.
                            OnItemClick(null, new AdapterView.ItemClickEventArgs(null, null, 0, 0));
                        }
                    }
                    else if (CacheManager.UseCaching)
                    {
                        // A null result with caching on changes the loading label to the updating
                        // text instead of hiding it; without caching the label stays as it was.
                        TextView updatingListItems = FindViewById<TextView>(Resource.Id.tvLoadingItems);
                        if (updatingListItems != null)
                        {
                            updatingListItems.Text = GetString(Resource.String.updating);
                        }
                    }
                    // Labels refresh on both success and failure, because the lesson model may
                    // already exist from an earlier load.
                    if (Configuration.I.GetValue_Bool("GymLessonBrowse") && AppSection.SectionType==ContentType.GymLessonRequests)
                    {
                        SetBrowseLabels();
                    }
                });
            });

            // The activity's own Intent supplies the filter extras such as day, category or branch
            // that the previous screen set.
            LoadListData(this, AppSection, OnLoadedAction, Intent);
        }

        /// <summary>
        /// Reads the section's items from the cache on the caller's thread and calls OnLoaded at
        /// once; it makes no network request.
        /// </summary>
        public static void LoadListData_Cached(BaseActivityV2 Base, AppSection Section, Action<List<ContentObject>> OnLoaded, Intent ExtrasIntent = null)
        {
            // Sorting goes through OrderItems, so cached lists follow the same per-section order
            // as fresh ones.
            var items = CacheManager.I.GetContentObjectsFromCache(Section);

            if(items!=null)
            {
                items = OrderItems(Section, items);
            }

            // A null cache result is passed through unchanged so the caller can treat it as no
            // data.
            OnLoaded(items);
        }

        /// <summary>
        /// Returns a new sorted list chosen by section type and configuration flags; apart from the
        /// Val1 rewrite for lesson requests, the input list is not reordered.
        /// </summary>
        public static List<ContentObject> OrderItems(AppSection Section, List<ContentObject> listItems)
        {
            List<ContentObject> Items = new List<ContentObject>();

            // Lesson requests sort on values parsed from their text fields, so a Val1 that is not
            // an integer or a Val2 that is not a date throws during ToList.
            if(Section.SectionType==ContentType.GymLessonRequests)
            {
                foreach (var item in listItems)
                {
                    // Val1 is mutated in place on the shared objects, so the cached list also
                    // carries "0" afterwards and a later pass finds no "8" left.
                    if (item.Val1 == "8")
                    {
                        item.Val1 = "0";
                    }
                }
                // The second OrderBy replaces the first as the primary key, so items sort by Val1
                // and ties keep the Val2 date order; Val1 "8" was rewritten to "0" above so those
                // items sort first, e.g. Val1 values 8,1,3 become order 0,1,3.
                var result = listItems.OrderBy(a => DateTime.Parse(a.Val2, System.Globalization.CultureInfo.CreateSpecificCulture("nl-NL"))).OrderBy(a => System.Convert.ToInt32(a.Val1));

                // With day browsing the Val1 grouping is dropped and only the parsed Val2 date
                // order is kept, since the browse model filters per day itself.
                if (Configuration.I.GetValue_Bool("GymLessonBrowse"))
                {
                    result = listItems.OrderBy(a => DateTime.Parse(a.Val2, System.Globalization.CultureInfo.CreateSpecificCulture("nl-NL")));
                }
                return result.ToList();
            }
            else if (Section.SectionType==ContentType.EventSection)
            {
                // Events come out oldest publish date first.
                var result = listItems.OrderBy(it => it.PublishDate);
                return result.ToList();
            }
            else if (Section.SectionType == ContentType.JobSection)
            {
                // Jobs come out newest publish date first.
                var result = listItems.OrderByDescending(it => it.PublishDate);
                return result.ToList();
            }
            else if ((Section.SectionType == ContentType.NewsPagePhoto && Section.DataUrlId>0))
            {
                // LINQ ordering is stable, so the date sort that follows keeps titles in order
                // among equal dates; for example, two items on the same day titled B and A end up
                // A then B.
                Items = listItems.OrderBy(it => it.Title).ToList();

                if ((Section.SectionType == ContentType.NewsPagePhoto))
                {
                    Items = Items.OrderByDescending(it => it.PublishDate).ToList();
                }
                return Items;
            }
            else if((Section.SectionType==ContentType.NewsPagePhoto || (Section.SectionType==ContentType.LocationSection && !string.IsNullOrEmpty(Section.Data1))))
            {
                // Photo news pages without a data URL and location sections with Data1 both end
                // newest first, with title as the tie-break.
                Items = listItems.OrderBy(it => it.Title).ToList();

                if (Section.SectionType == ContentType.NewsPagePhoto)
                {
                    Items = Items.OrderByDescending(it => it.PublishDate).ToList();
                }

                if (Section.SectionType == ContentType.LocationSection)
                {
                    Items = Items.OrderByDescending(it => it.PublishDate).ToList();
                }

                return Items;
            }
            else if (Section.SectionType == ContentType.PhotoGallery)
            {
                // A gallery ends newest first, with items from the same date in title order.
                Items = listItems.OrderBy(it => it.Title).ToList();

                if (Section.SectionType == ContentType.GymInstructorSection)
                {
                    Items = Items.OrderBy(it => it.Title).ToList();
                }


                if (Section.SectionType == ContentType.PhotoGallery)
                {
                    Items = Items.OrderByDescending(it => it.PublishDate).ToList();
                }

                if (Section.SectionType == ContentType.TextImageList || Section.SectionType == ContentType.GenericListSection || Section.SectionType == ContentType.LocationSection)
                {
                    Items = Items.OrderByDescending(it => it.PublishDate).ToList();
                }

                if (Section.SectionType == ContentType.GenericListSection && Section.ContentSpecificValue == ContentSpecificValue.ScheduleContactSection)
                {
                    Items = Items.OrderBy(it => it.Title).ToList();
                }

                if (Configuration.I.GetValue_Bool("BoardSortByDate") && Section.SectionType == ContentType.Board)
                {
                    Items = Items.OrderByDescending(it => it.PublishDate).ToList();
                }

                if (Configuration.I.GetValue_Bool("GymInstructorSortByDate") && Section.SectionType == ContentType.GymInstructorSection)
                {
                    Items = Items.OrderByDescending(it => it.PublishDate).ToList();
                }

                if (Configuration.I.GetValue_Bool("GenericListSortByName") && Section.SectionType == ContentType.GenericListSection)
                {
                    Items = Items.OrderBy(it => it.Title).ToList();
                }

                return Items;
            }
            else
            {
                // The fallback starts from title order and then applies each matching rule in
                // turn, with the last one deciding; for example, a generic schedule-contact list
                // is sorted by date and then by title again, so it ends in title order.
                Items = listItems.OrderBy(it => it.Title).ToList();

                if (Section.SectionType == ContentType.GymInstructorSection)
                {
                    Items = Items.OrderBy(it => it.Title).ToList();
                }


                if (Section.SectionType == ContentType.PhotoGallery)
                {
                    Items = Items.OrderByDescending(it => it.PublishDate).ToList();
                }

                if (Section.SectionType == ContentType.TextImageList || Section.SectionType == ContentType.GenericListSection || Section.SectionType == ContentType.LocationSection)
                {
                    Items = Items.OrderByDescending(it => it.PublishDate).ToList();
                }

                if (Section.SectionType == ContentType.GenericListSection && Section.ContentSpecificValue == ContentSpecificValue.ScheduleContactSection)
                {
                    Items = Items.OrderBy(it => it.Title).ToList();
                }

                // A board is by title unless BoardSortByDate is set, in which case it is newest
                // first.
                if (Configuration.I.GetValue_Bool("BoardSortByDate") && Section.SectionType == ContentType.Board)
                {
                    Items = Items.OrderByDescending(it => it.PublishDate).ToList();
                }

                if (Configuration.I.GetValue_Bool("GymInstructorSortByDate") && Section.SectionType == ContentType.GymInstructorSection)
                {
                    Items = Items.OrderByDescending(it => it.PublishDate).ToList();
                }
                if (Configuration.I.GetValue_Bool("GenericListSortByName") && Section.SectionType == ContentType.GenericListSection)
                {
                    Items = Items.OrderBy(it => it.Title).ToList();
                }

                return Items;
            }
        }


		/// <summary>
		/// Each branch subscribes a completion handler to a fresh service client and then starts
		/// the async call; the handler is the only place OnLoaded is reached.
		/// </summary>
		public static void LoadListData(BaseActivityV2 Base, AppSection Section, Action<List<ContentObject>> OnLoaded, Intent ExtrasIntent=null)
		{
            // The local is shared by the closures below; each handler gives it a fresh list before
            // filling it, so a handler that fires again does not see the previous call's items.
            List<ContentObject> listItems;
           
            // With an empty Intent every GetStringExtra returns null, so every filter becomes
            // "all".
            if(ExtrasIntent==null)
            {
                ExtrasIntent=new Intent();
            }

			// The app id is read once here for the older service calls; the WCF request sets its
			// own AppId from the config.
			int appId = Configuration.I.AppConfig.AppId;
			// The older web service client serves events, jobs, news, locations, galleries and
			// uncategorised lists; lesson requests and category lists use WCF clients instead.
			MobileCMSWebservice webService = Helper.GetWebService ();
	
			if (Section.SectionType == ContentType.GymLessonRequests) {

                var dayChoice = ExtrasIntent.GetStringExtra("day");
                // The day extra is mapped to its number string before it is compared with the
                // all-lessons and all-days labels.
                dayChoice = Velrivel.Core.PCL.DataHelper.GetDayNumberString(dayChoice);

                // The branch extra is only used when ShowLessonBranch is set.
                var branch = ExtrasIntent.GetStringExtra("branch");
                var categorie = ExtrasIntent.GetStringExtra("category");
                var training = ExtrasIntent.GetStringExtra("training");
                var ScheduleId = ExtrasIntent.GetStringExtra("schedule_id");

                // convert from string to id
                if (dayChoice == null || dayChoice == Base.GetString(Resource.String.all_lessons) || dayChoice == Base.GetString(Resource.String.all_days))
                {
                    dayChoice = "all";
                }

                // convert from string to id
                if (categorie == null || categorie == Base.GetString(Resource.String.all))
                {
                    categorie = "all";
                }
                else
                {
                    // A chosen category is sent as its category_id extra, not its display name;
                    // training works the same way with training_id.
                    categorie = ExtrasIntent.GetStringExtra("category_id");
                }

                if (training == null || training == Base.GetString(Resource.String.all_lessons))
                {
                    training = "all";
                }
                else
                {
                    training = ExtrasIntent.GetStringExtra("training_id");
                }

                // A new WCF client per call, so the completion handlers subscribed below belong to
                // this call alone.
                var wcf = Velrivel.Core.PCL.DataHelper.GetWcfService();

                var request = new MobileCMSServiceReference.GetContentItemsRequest();
                var config = Configuration.I.AppConfig;
                request.AppId = config.AppId;
                int selectedBranchId = 0;
                if (Configuration.I.SelectedBranch != null)
                {
                    selectedBranchId = Configuration.I.SelectedBranch.ContribId;
                }
                // Assigned first and then cleared when it is 0, so the request never carries
                // branch 0.
                request.BranchId = selectedBranchId;
                // Branch id 0 means no branch, so BranchId is sent as null and the hash below
                // omits the branch part.
                if (selectedBranchId == 0)
                {
                    request.BranchId = null;
                }

                // Section id and app id must be set before the hash, which is built from them.
                request.SectionId = Section.Id;



                string selectedBranchIdString = selectedBranchId == 0 ? string.Empty : selectedBranchId.ToString();

                // The hash covers section id, app id and branch id as text, e.g. section "abc",
                // app 7, branch 12 hashes "abc712"; with no branch it hashes "abc7". It must be
                // recomputed whenever any of these change, as the later overrides do.
                request.Hash = Velrivel.Core.PCL.DataHelper.PasswordHash(request.SectionId + request.AppId + selectedBranchIdString);

                // All filters travel as parameters of one custom operation named
                // ExtendedGymLessonFilter.
                var customOperations = new List<MobileCMSServiceReference.GetContentItemsRequest.CustomOperation>();

                var parameters = new List<MobileCMSServiceReference.GetContentItemsRequest.CustomOperation.Parameter>();

                MobileCMSServiceReference.GetContentItemsRequest.CustomOperation co = new MobileCMSServiceReference.GetContentItemsRequest.CustomOperation();
                co.Id = "ExtendedGymLessonFilter";

                MobileCMSServiceReference.GetContentItemsRequest.CustomOperation.Parameter parameter = new MobileCMSServiceReference.GetContentItemsRequest.CustomOperation.Parameter();

                // A parameter is added only for a concrete filter value; "all" leaves it out so
                // the service returns every value.
                if (categorie != "all")
                {
                    parameter = new MobileCMSServiceReference.GetContentItemsRequest.CustomOperation.Parameter();
                    parameter.ParameterName = "CategoryId";
                    parameter.Value = categorie;
                    parameters.Add(parameter);
                }


                // The variable is reset before each check; only the instances added to the list
                // reach the request.
                parameter = new MobileCMSServiceReference.GetContentItemsRequest.CustomOperation.Parameter();

                if (training != "all")
                {
                    parameter = new MobileCMSServiceReference.GetContentItemsRequest.CustomOperation.Parameter();
                    parameter.ParameterName = "LessonType";
                    parameter.Value = training;
                    parameters.Add(parameter);
                }

                parameter = new MobileCMSServiceReference.GetContentItemsRequest.CustomOperation.Parameter();

                if (dayChoice != "all")
                {
                    parameter = new MobileCMSServiceReference.GetContentItemsRequest.CustomOperation.Parameter();
                    parameter.ParameterName = "DayOfTheWeek";
                    parameter.Value = dayChoice;
                    parameters.Add(parameter);
                }

                parameter = new MobileCMSServiceReference.GetContentItemsRequest.CustomOperation.Parameter();
                // A missing schedule_id extra is null, which is not "all", so a ScheduleId
                // parameter with a null value is still added.
                if (ScheduleId != "all")
                {
                    parameter = new MobileCMSServiceReference.GetContentItemsRequest.CustomOperation.Parameter();
                    parameter.ParameterName = "ScheduleId";
                    parameter.Value = ScheduleId;

                    parameters.Add(parameter);
                }

                // Browse mode filters by day locally, so the day and schedule filters are removed
                // from the request.
                if (Configuration.I.GetValue_Bool("GymLessonBrowse"))
                {
                    parameters.RemoveAll(x => x.ParameterName.Equals("DayOfTheWeek"));
                    parameters.RemoveAll(x => x.ParameterName.Equals("ScheduleId"));
                }


                // Disabling the branch filter drops the branch from both the request and the hash.
                if (Configuration.I.GetValue_Bool("DisableGymLessonBranchFilter"))
                {
                    request.BranchId = null;

                    request.Hash = Velrivel.Core.PCL.DataHelper.PasswordHash(request.SectionId + request.AppId);
                }

                // An explicit branch extra overrides the selected branch; an unparsable value
                // falls back to no branch, and the hash is rebuilt to match.
                if (Configuration.I.GetValue_Bool("ShowLessonBranch"))
                {
                    if (!string.IsNullOrEmpty(branch) && branch != "all")
                    {
                        try
                        {
                            request.BranchId = System.Convert.ToInt32(branch);
                            // The parsed id also feeds the rebuilt hash, so for example a branch
                            // extra of "12" makes the hash input the section id, the app id and
                            // "12".
                            selectedBranchId = request.BranchId.GetValueOrDefault();
                        }
                        catch (Exception)
                        {
                            selectedBranchId = 0;
                        }
                    }
                    else
                    {
                        selectedBranchId = 0;
                    }

                    if (selectedBranchId == 0)
                    {
                        request.BranchId = null;
                    }

                    selectedBranchIdString = selectedBranchId == 0 ? string.Empty : selectedBranchId.ToString();

                    request.Hash = Helper.PasswordHash(request.SectionId + request.AppId + selectedBranchIdString);
                }

                // The parameter array is taken after the browse-mode removals, so only the
                // remaining filters are sent.
                co.Parameters = parameters.ToArray();

                customOperations.Add(co);

                // InAppObvivan
                if (Configuration.I.GetValue_Bool("InAppObvivan"))
                {
                    // InAppObvivan swaps in a mapped section id and app id from the branch data
                    // settings, drops the branch and rehashes, overriding every branch choice made
                    // above.
                    request.SectionId = Configuration.I.GetBranchDataSettingsVal(Section.Id);
                    // Convert.ToInt32 throws on an app id setting that is not numeric, and that
                    // would escape LoadListData before any request starts.
                    request.AppId = System.Convert.ToInt32(Configuration.I.GetBranchDataSettingsVal("appid"));
                    request.BranchId = null;
                    request.Hash = Velrivel.Core.PCL.DataHelper.PasswordHash(request.SectionId + request.AppId);
                }

                request.CustomOperations = customOperations.ToArray();

                // The serializer is given the training, category and location types so that nested
                // related content can deserialize into them.
                var serializer = new Velrivel.Core.PCL.Serializer.ObjectSerializer(typeof(MobileCMS_DTO.GymObjects.GymTraining), typeof(MobileCMS_DTO.GenericObjects.Category), typeof(MobileCMS_DTO.GenericObjects.Location));

                // The handler is attached before the async call starts, so the completion cannot
                // arrive before it is subscribed.
                wcf.GetContentItemsCompleted += (object sender, MobileCMSServiceReference.GetContentItemsCompletedEventArgs e) =>
                {
                    // When the base says not to continue, OnLoaded gets null, which LoadData's
                    // callback treats as a failed load.
                    if (!Base.ShouldContinue(e))
                    {
                        OnLoaded(null);
                        return;
                    }

                    // WCF results wrap their items in ContentItems, unlike the older service,
                    // which returns the array directly.
                    var contentList = e.Result.ContentItems.ToList<MobileCMSServiceReference.Content>();

                    listItems = new List<ContentObject>();


                    foreach (var content in contentList)
                    {

                        // Each item's ContentObject text is deserialized, and then its id is
                        // copied from the envelope.
                        var contentobject = (ContentObject)serializer.DeserializeObject<ContentObject>(content.ContentObject);

                        // WCF content carries its id as Id, while the older service uses
                        // ContentId.
                        contentobject.ContentId = content.Id;

                        if (content.RelatedContent != null)
                        {
                            foreach (var relatedcontent in content.RelatedContent)
                            {
                                // Related content is matched by its numeric content type, and
                                // several related records may each overwrite fields of the same
                                // item.
                                if (relatedcontent.ContentType == (int)ContentType.GymTrainingSection)
                                {
                                    var gymTraining = (MobileCMS_DTO.GymObjects.GymTraining)serializer.DeserializeObject<MobileCMS_DTO.GymObjects.GymTraining>(relatedcontent.ContentObject);

                                    // Related training content replaces the image, title, body and
                                    // link, so the list shows training details rather than the
                                    // lesson record's own.
                                    contentobject.ImageLarge = gymTraining.Image;

                                    contentobject.Title = gymTraining.Name;
                                    contentobject.Body = gymTraining.Description;
                                    contentobject.Link1 = gymTraining.Link1;
                                }

                                if (relatedcontent.ContentType == (int)ContentType.GymInstructorSection)
                                {
                                    var teacher = (ContentObject)serializer.DeserializeObject<ContentObject>(relatedcontent.ContentObject);

                                    // The instructor's title is kept in Val5 for the list to show.
                                    contentobject.Val5 = teacher.Title;
                                }

                                if (relatedcontent.ContentType == (int)ContentType.Location)
                                {
                                    var location = (MobileCMS_DTO.GenericObjects.Location)serializer.DeserializeObject<MobileCMS_DTO.GenericObjects.Location>(relatedcontent.ContentObject);

                                    // The location name goes into Val4.
                                    contentobject.Val4 = location.Name;

                                    if (location.ContribConnections != null)
                                    {
                                        // Only the first zip-code connection is used; Val10 stays
                                        // unset when there is none.
                                        var zip = location.ContribConnections
                                        .FindAll(m => m.ContentType == ContentType.LocationZipCode);
                                        if (zip.Count > 0)
                                            contentobject.Val10 = zip.FirstOrDefault().ContribId.ToString();
                                    }
                                }
                            }
                        }

                        listItems.Add(contentobject);
                    }

                    // Val1 "8" becomes "0" so those items sort ahead of "1" in the numeric Val1
                    // ordering below.
                    foreach (var item in listItems)
                    {
                        if (item.Val1 == "8")
                        {
                            item.Val1 = "0";
                        }
                    }

                    if (Configuration.I.GetValue_Bool("ShowLessonBranch"))
                    {
                        // The later OrderBy becomes the primary key: here date first with Val1 as
                        // tie-break, while the else branch sorts by Val1 first with date as
                        // tie-break.
                        var result = listItems.OrderBy(a => System.Convert.ToInt32(a.Val1)).OrderBy(a => DateTime.Parse(a.Val2, System.Globalization.CultureInfo.CreateSpecificCulture("nl-NL")));
                        listItems = result.ToList();
                    }
                    else
                    {
                        var result = listItems.OrderBy(a => DateTime.Parse(a.Val2, System.Globalization.CultureInfo.CreateSpecificCulture("nl-NL"))).OrderBy(a => System.Convert.ToInt32(a.Val1));
                        listItems = result.ToList();
                    }

                    // Browse mode discards the previous ordering and keeps date order only.
                    if (Configuration.I.GetValue_Bool("GymLessonBrowse"))
                    {
                        var items = listItems.OrderBy(a => DateTime.Parse(a.Val2, System.Globalization.CultureInfo.CreateSpecificCulture("nl-NL")));
                        listItems = items.ToList();
                    }



                    if (Configuration.I.GetValue_Bool("GymLessonBrowse"))
                    {
                        // Defaults to "0" when the setting is missing, so the schedules already
                        // held in configuration are used.
                        string HideLessonFilterScreen = "0";
                        var hideLessonFilterScreen = config.AppSettings.Find(x => x.Key == "HideLessonFilterScreen");
                        if (hideLessonFilterScreen != null)
                        {
                            HideLessonFilterScreen = hideLessonFilterScreen.Value;
                        }

                        // With the filter screen shown, schedules loaded elsewhere are reused;
                        // otherwise they are fetched here first.
                        if (HideLessonFilterScreen != "1")
                        {
                            // Takes whatever Configuration.I.LessonSchedules holds at that moment,
                            // as loaded by another screen.
                            var itemsSchedules = Configuration.I.LessonSchedules;

                            LoadLessonModel(itemsSchedules, listItems, OnLoaded);
                        }
                        else
                        {
                            // Starts empty so every fallback path can still build the lesson
                            // model.
                            var itemsSchedules = new List<MobileCMSServiceReference.GetLessonSchedulesResult.Schedule>();

                            // Below the required API level nothing is fetched and the lessons
                            // are loaded without schedules.
                            if (Configuration.I.AppConfig.ApiLevel >= Configuration.I.ApiLevelGymSchedules)
                            {
                                // Nested in the content handler, so schedules are requested only
                                // after the lessons have arrived.
                                wcf.GetLessonSchedulesCompleted += (object sender2, MobileCMSServiceReference.GetLessonSchedulesCompletedEventArgs e2) =>
                                {
                                    // An error or an empty schedule list loads the lessons
                                    // without schedules.
                                    if (e2.Error != null)
                                    {
                                        // A schedule error does not fail the list; lessons still
                                        // load with an empty schedule list.
                                        LoadLessonModel(itemsSchedules, listItems, OnLoaded);
                                        return;
                                    }
                                    if (e2.Result.Items == null || e2.Result.Items.Length < 1)
                                    {
                                        LoadLessonModel(itemsSchedules, listItems, OnLoaded);
                                        return;
                                    }

                                    // The configuration gets fresh copies carrying only Active,
                                    // Id, Name and Periods, which the filter-screen path later
                                    // reuses.
                                    Configuration.I.LessonSchedules = new List<MobileCMSServiceReference.GetLessonSchedulesResult.Schedule>();
                                    foreach (var scheduleItem in e2.Result.Items)
                                    {
                                        var schedule = new MobileCMSServiceReference.GetLessonSchedulesResult.Schedule();
                                        schedule.Active = scheduleItem.Active;
                                        schedule.Id = scheduleItem.Id;
                                        schedule.Name = scheduleItem.Name;
                                        schedule.Periods = scheduleItem.Periods;

                                        Configuration.I.LessonSchedules.Add(schedule);
                                    }

                                    // The raw result items are walked separately from the copies
                                    // stored in configuration.
                                    itemsSchedules = new List<MobileCMSServiceReference.GetLessonSchedulesResult.Schedule>();
                                    itemsSchedules.AddRange(e2.Result.Items);

                                    foreach (var itemsSchedule in itemsSchedules)
                                    {
                                        string currentSchedule = string.Empty;

                                        List<DateTime> dates = new List<DateTime>();

                                        // Guards the First and Last calls below, which throw on an
                                        // empty sequence.
                                        if (itemsSchedule.Periods.Length > 0)
                                        {
                                            foreach (var schedulePeriod in itemsSchedule.Periods)
                                            {
                                                // A period with a missing start or end adds
                                                // DateTime.MinValue as that boundary.
                                                dates.Add(schedulePeriod.Start.GetValueOrDefault());
                                                dates.Add(schedulePeriod.End.GetValueOrDefault());
                                            }

                                            DateTime inputDate = DateTime.Now;

                                            // Clamps now to the span of period boundaries, e.g.
                                            // boundaries 1 Mar, 31 Mar with today 10 Apr gives 31
                                            // Mar; inside the span the first boundary on or after
                                            // now is taken.
                                            DateTime closestDate = inputDate >= dates.Last() ? dates.Last() :
                                                inputDate <= dates.First() ? dates.First() :
                                                dates.First(d => d >= inputDate);

                                            var period = itemsSchedule.Periods.ToList().Find(peri => peri.Start.GetValueOrDefault().Date == closestDate.Date || peri.End.GetValueOrDefault().Date == closestDate.Date);
                                        }

                                        // currentSchedule is never assigned in this loop, so each
                                        // name only gains a trailing line break.
                                        itemsSchedule.Name = itemsSchedule.Name + "\n" + currentSchedule;
                                    }

                                    // The schedules handed on are the copies now held in
                                    // Configuration.I.LessonSchedules.
                                    var items2 = Configuration.I.LessonSchedules;

                                    LoadLessonModel(items2, listItems, OnLoaded);
                                };

                                var get_lesson_schedule_request = new MobileCMSServiceReference.GetLessonSchedulesRequest();
                                get_lesson_schedule_request.AppId = Configuration.I.AppConfig.AppId;
                                // Branch 0 is sent when no branch is selected, unlike the content
                                // request, which sends null.
                                int schedule_selectedBranchId = 0;
                                if (Configuration.I.SelectedBranch != null)
                                {
                                    schedule_selectedBranchId = Configuration.I.SelectedBranch.ContribId;
                                }
                                get_lesson_schedule_request.BranchId = schedule_selectedBranchId;

                                if (Configuration.I.GetValue_Bool("InAppObvivan"))
                                {
                                    // In InAppObvivan mode the mapped app id is used with branch
                                    // 0.
                                    var InnerAppIdString = Configuration.I.GetBranchDataSettingsVal("appid");

                                    get_lesson_schedule_request.AppId = System.Convert.ToInt32(InnerAppIdString);
                                    get_lesson_schedule_request.BranchId = 0;
                                }

                                // Schedule hash is app id followed by branch id text, e.g. app 7
                                // and branch 0 hash "70".
                                get_lesson_schedule_request.Hash = Helper.PasswordHash(get_lesson_schedule_request.AppId + get_lesson_schedule_request.BranchId.ToString());

                                // Starts the schedule request only after its handler is attached.
                                wcf.GetLessonSchedulesAsync(get_lesson_schedule_request);
                            }
                            else
                            {
                                // Below the schedules API level, lessons load straight away with
                                // an empty schedule list.
                                LoadLessonModel(itemsSchedules, listItems, OnLoaded);
                            }
                        }
                    }
                    else
                    {
                        // Without browsing, the sorted lesson list goes straight to the caller.
                        OnLoaded(listItems);
                    }
                };

				// Starts the lesson request; every result reaches OnLoaded only through the
				// handler above.
				wcf.GetContentItemsAsync(request);
			}
			else if (Section.SectionType == ContentType.EventSection) {

                // Events are sorted inline by ascending publish date, which matches the event rule
                // in OrderItems.
                webService.GetContentItemsSearchEventsWithBranchCompleted += (object sender, GetContentItemsSearchEventsWithBranchCompletedEventArgs args) =>
                {
                    if (!Base.ShouldContinue(args))
                    {
                        OnLoaded(null);
                        return;
                    }

                    // The result array is copied into a list before it is converted.
                    var contentList = new List<Content>(args.Result);

                    listItems = new List<ContentObject>();


                    foreach (var content in contentList)
                    {

                        var contentobject = ObjectSerializer.DeserializeObject<ContentObject>(content.ContentObject);

                        contentobject.ContentId = content.ContentId;

                        listItems.Add(contentobject);
                    }

                    var result = listItems.OrderBy(it => it.PublishDate);
                    listItems = result.ToList();

                    OnLoaded(listItems);
                };
                // The month extra is mapped to its number string before the all check.
                var month = ExtrasIntent.GetStringExtra("month");
                month = Velrivel.Core.PCL.DataHelper.GetMonthNumberString(month);

                var category = ExtrasIntent.GetStringExtra("category");
                // month is converted to a number string before the "all" check, so the check runs
                // on the converted value.
                if (month == null || month == Base.GetString(Resource.String.all))
                {
                    month = "all";
                }

                if (category == null || category == Base.GetString(Resource.String.all))
                {
                    category = "all";
                }

                // Events use the lesson variant of the branch string helper.
                var branchId = Configuration.I.GetBranchStringLesson(Section);


                string sectionId = Section.Id;
                // This mode fetches from another section with no branch filter.
                if (Configuration.I.GetValue_Bool("InAppObvivan"))
                {
                    // InAppObvivan reads events from the mapped section and sends an empty branch.
                    sectionId = Configuration.I.GetBranchDataSettingsVal(sectionId);
                    branchId = string.Empty;
                }

                // Month, category and branch are passed as separate arguments to the search call.
                webService.GetContentItemsSearchEventsWithBranchAsync(sectionId, appId, month, category, branchId);
            }
			else if (Section.SectionType == ContentType.JobSection) {
				
                // Jobs are sorted inline, newest first, which matches OrderItems.
                webService.GetContentItemsSearchJobsCompleted += (object sender, GetContentItemsSearchJobsCompletedEventArgs args) =>
                {
                    if (!Base.ShouldContinue(args))
                    {
                        OnLoaded(null);
                        return;
                    }

                    var contentList = new List<Content>(args.Result);

                    listItems = new List<ContentObject>();


                    foreach (var content in contentList)
                    {

                        var contentobject = ObjectSerializer.DeserializeObject<ContentObject>(content.ContentObject);

                        contentobject.ContentId = content.ContentId;

                        listItems.Add(contentobject);
                    }

                    var result = listItems.OrderByDescending(it => it.PublishDate);
                    listItems = result.ToList();

                    OnLoaded(listItems);
                };

                // Each of the three job filters defaults to "all" when it is missing or set to the
                // all label.
                var category = ExtrasIntent.GetStringExtra("category");
                var function = ExtrasIntent.GetStringExtra("function");
                var region = ExtrasIntent.GetStringExtra("region");
                if (category == null || category == Base.GetString(Resource.String.all))
                {
                    category = "all";
                }
                if (function == null || function == Base.GetString(Resource.String.all))
                {
                    function = "all";
                }

                if (region == null || region == Base.GetString(Resource.String.all))
                {
                    region = "all";
                }

                var branchId = Configuration.I.GetBranchStringLesson(Section);

                // Jobs get no InAppObvivan mapping and always use the section's own id.
                webService.GetContentItemsSearchJobsAsync(Section.Id, appId, category, function, region, branchId);
			} 
			else if ((Section.SectionType == ContentType.NewsPagePhoto && Section.DataUrlId > 0)) {

                // Photo news with a data URL id uses the typed call with a branch, then OrderItems
                // sorts by the same condition.
                webService.GetContentItemsWithContentTypeAndBranchCompleted += (object sender, GetContentItemsWithContentTypeAndBranchCompletedEventArgs args) =>
                {
                    if (!Base.ShouldContinue(args))
                    {
                        OnLoaded(null);
                        return;
                    }

                    var contentList = new List<Content>(args.Result);

                    listItems = new List<ContentObject>();


                    foreach (var content in contentList)
                    {

                        var contentobject = ObjectSerializer.DeserializeObject<ContentObject>(content.ContentObject);

                        contentobject.ContentId = content.ContentId;

                        listItems.Add(contentobject);
                    }




                    listItems = OrderItems(Section, listItems);

                    OnLoaded(listItems);
                };
                // This branch uses the plain branch string helper rather than the lesson variant.
                var branchId = Configuration.I.GetBranchString(Section);

                webService.GetContentItemsWithContentTypeAndBranchAsync(appId, Section.Id, (int)Section.SectionType, branchId);
            }
            else if (Section.SectionType == ContentType.NewsPagePhoto || (Section.SectionType == ContentType.LocationSection && !string.IsNullOrEmpty(Section.Data1))) {

                // Other photo news and location sections with Data1 use the typed call with no
                // branch.
                webService.GetContentItemsWithContentTypeCompleted += (object sender, GetContentItemsWithContentTypeCompletedEventArgs args) =>
                {
                    if (!Base.ShouldContinue(args))
                    {
                        OnLoaded(null);
                        return;
                    }

                    var contentList = new List<Content>(args.Result);

                    listItems = new List<ContentObject>();


                    foreach (var content in contentList)
                    {

                        var contentobject = ObjectSerializer.DeserializeObject<ContentObject>(content.ContentObject);

                        contentobject.ContentId = content.ContentId;

                        listItems.Add(contentobject);
                    }




                    listItems = OrderItems(Section, listItems);

                    OnLoaded(listItems);
                };
                // The section type is passed as its int value.
                webService.GetContentItemsWithContentTypeAsync(appId, Section.Id, (int)Section.SectionType);
            }
			else if (Section.SectionType == ContentType.PhotoGallery) {
                // Gallery items are filtered by group after sorting.
                webService.GetContentItemsCompleted += (object sender, GetContentItemsCompletedEventArgs args) =>
                {
                    if (!Base.ShouldContinue(args))
                    {
                        OnLoaded(null);
                        return;
                    }

                    // The older service returns the array directly, so no ContentItems unwrapping
                    // is needed here.
                    var contentList = args.Result.ToList();

                    listItems = new List<ContentObject>();


                    foreach (var content in contentList)
                    {

                        var contentobject = ObjectSerializer.DeserializeObject<ContentObject>(content.ContentObject);

                        contentobject.ContentId = content.ContentId;

                        listItems.Add(contentobject);
                    }

                    listItems = OrderItems(Section, listItems)
                .ToList();

                    // Galleries are filtered by user group after sorting, so entries outside the
                    // member's groups are dropped.
                    listItems = Velrivel.Core.PCL.UsersGroupsModel.I.FilterGroupsContent(listItems, ContentType.UsersGroups);

                    OnLoaded(listItems);
                };

                // Galleries take their branch id from Utils rather than from Configuration.
                webService.GetContentItemsAsync(Section.Id, Utils.GetBranchIdString());
			} 
			else {
				
				// The category extra doubles as the id that selects the service path below.
				string additional_id = ExtrasIntent.GetStringExtra ("category");
				// Without a category extra the plain service is used; with one, a request carrying
				// the category id goes to the other service.
				if (string.IsNullOrEmpty (additional_id)) {

                    // This handler builds its own local list rather than using the shared local.
                    webService.GetContentItemsCompleted += (object sender, GetContentItemsCompletedEventArgs args) =>
                    {
                        if (!Base.ShouldContinue(args))
                        {
                            OnLoaded(null);
                            return;
                        }

                        var contentList = args.Result.ToList();

                        List<ContentObject> Items = new List<ContentObject>();


                        foreach (var content in contentList)
                        {

                            var contentobject = ObjectSerializer.DeserializeObject<ContentObject>(content.ContentObject);

                            // Ids come from ContentId on this service.
                            contentobject.ContentId = content.ContentId;

                            Items.Add(contentobject);
                        }



                        // OrderItems applies the section's default sort.
                        Items = OrderItems(Section, Items);


                        OnLoaded(Items);
                    };

                    // The section id starts as the screen's own and may be replaced by a mapping
                    // below.
                    string sectionId = Section.Id;
                    // The plain branch string is used unless InAppObvivan clears it.
                    var branchId = Configuration.I.GetBranchString(Section);

                    if (Configuration.I.GetValue_Bool("InAppObvivan"))
                    {
                        sectionId= Configuration.I.GetBranchDataSettingsVal(sectionId);
                        branchId = string.Empty;
                    }

                    // An empty mapped section id falls back to the section's own id.
                    if (sectionId == string.Empty)
                    {
                        sectionId = Section.Id;
                    }

                    // Called with the possibly mapped section id and branch.
                    webService.GetContentItemsAsync(sectionId, branchId);
				} 
                else 
				{
					// With a category, a WCF client takes a request built by WebServiceHelper.
					var wcf = Helper.GetWcfService();
					
					// Handles the same way as the plain path, except that results are unwrapped
					// from ContentItems.
					wcf.GetContentItemsCompleted += (object sender, MobileCMSServiceReference.GetContentItemsCompletedEventArgs args) =>
					{
                        if (!Base.ShouldContinue(args))
                        {
                            OnLoaded(null);
                            return;
                        }

                        var contentList = args.Result.ContentItems.ToList<MobileCMSServiceReference.Content>();

                        List<ContentObject> Items = new List<ContentObject>();


                        foreach (var content in contentList)
                        {

                            var contentobject = ObjectSerializer.DeserializeObject<ContentObject>(content.ContentObject);

                            // The WCF envelope's Id becomes ContentId.
                            contentobject.ContentId = content.Id;

                            Items.Add(contentobject);
                        }


                        Items = OrderItems(Section, Items);

                        OnLoaded(Items);
					};

                    // The request is built from the base's Base, the section and the category id.
                    var request = WebServiceHelper.WcfGetRequest_GetContentItems(Base.Base, Section, additional_id);

                    // execute the webservice call
                    wcf.GetContentItemsAsync(request);
                }

			}


		}

		/// <summary>
		/// The model is created once and kept; later loads only reset its date to today and
		/// replace its items.
		/// </summary>
		private static void LoadLessonModel(List<MobileCMSServiceReference.GetLessonSchedulesResult.Schedule> schedules, List<ContentObject> items, Action<List<ContentObject>> OnLoaded)
		{
			// Runs on whichever thread the service completion uses and writes the shared model
			// that the browse handlers read on the UI thread.
			if (Configuration.I.LessonModel == null)
			{
				// Schedules reach only the constructor, so the ones passed on later calls are not
				// applied to the existing model.
				Configuration.I.LessonModel = new Velrivel.Core.PCL.GymLessonModel(schedules);
			}
			// Every load resets browsing to today; for example, after stepping to tomorrow, a
			// reload shows today again.
			Configuration.I.LessonModel.BrowseDate = DateTime.Now;
			// The full sorted list is stored, and the model's GetItems supplies what OnLoaded
			// receives.
			Configuration.I.LessonModel.Items = items;
			OnLoaded(Configuration.I.LessonModel.GetItems());
		}

		/// <summary>
		/// Only gym-lesson sections get the day-aware message; every other section shows the plain
		/// not-found toast.
		/// </summary>
		void ShowNotFoundMessage()
		{
            if (AppSection.SectionType == ContentType.GymLessonRequests) {
                // The raw day text is kept for display, while the converted value is used for the
                // all check.
                var day = Intent.GetStringExtra("day");
                var dayChoice = Intent.GetStringExtra("day");
                // The same day-number conversion as in LoadListData, so both compare like values.
                dayChoice = Velrivel.Core.PCL.DataHelper.GetDayNumberString(dayChoice);
                if (dayChoice.Equals(GetString(Resource.String.all_lessons)) || dayChoice.Equals(GetString(Resource.String.all_days)))
                {
                    dayChoice = "all";
                }
                if (!Configuration.I.GetValue_Bool("GymLessonBrowse"))
                {
                    // In browse mode an empty day is normal, so no not-found toast is shown;
                    // otherwise the chosen day is appended unless all days were requested.
                    Toast.MakeText(Base, GetString(Resource.String.module_not_found) + (dayChoice == "all" ? string.Empty : " (" + day + ")"), ToastLength.Short).Show();
                }
			} else {
				// Other sections show the plain not-found toast.
				Toast.MakeText (Base, GetString (Resource.String.module_not_found), ToastLength.Short).Show ();
			}
		}

		/// <summary>
		/// Sorts on the calling thread into listItems, then hides the loading label, rebuilds the
		/// adapter and shows any toast on the UI thread.
		/// </summary>
		void SetItems (List<ContentObject> Items)
		{
			// Each later OrderBy replaces the previous order, so the last matching rule decides,
			// e.g. a gallery ends up newest first.
			listItems = Items.OrderBy(it => it.Title).ToList();
			if (AppSection.SectionType == ContentType.GymInstructorSection) {
				listItems = listItems.OrderBy (it => it.Title).ToList ();
			}
			if (AppSection.SectionType == ContentType.PhotoGallery) {
				listItems = listItems.OrderByDescending (it => it.PublishDate).ToList ();
			}
			if (AppSection.SectionType == ContentType.TextImageList || AppSection.SectionType == ContentType.GenericListSection || AppSection.SectionType == ContentType.LocationSection) {
				listItems = listItems.OrderByDescending (it => it.PublishDate).ToList ();
			}
            if (Configuration.I.GetValue_Bool("BoardSortByDate") && AppSection.SectionType == ContentType.Board)
            {
                listItems = listItems.OrderByDescending(it => it.PublishDate).ToList();
            }
			if (Configuration.I.GetValue_Bool ("GymInstructorSortByDate") && AppSection.SectionType == ContentType.GymInstructorSection) {
				listItems = listItems.OrderByDescending (it => it.PublishDate).ToList ();
			}
			if (Configuration.I.GetValue_Bool ("GenericListSortByName") && AppSection.SectionType == ContentType.GenericListSection) {
				listItems = listItems.OrderBy (it => it.Title).ToList ();
			}

			// Unlike LoadData's callback, this shows the plain not-found toast even for lesson
			// sections.
			RunOnUiThread (() => {
				TextView tvLoadingItems = FindViewById<TextView> (Resource.Id.tvLoadingItems);
				tvLoadingItems.Visibility = ViewStates.Gone;
				// load the listview, set the adapter
				RefreshData_ContentListAdapter (listItems);

				if (listItems.Count == 0) {
					Toast.MakeText (Base, GetString (Resource.String.module_not_found), ToastLength.Short).Show ();
				}

                // The same single-entry location2 shortcut as in the load callback.
                if(AppSection.SectionType==ContentType.ContactSection && AppSection.DesignTemplate.Equals("location2") && listItems.Count==1)
                {
                    OnItemClick(null, new AdapterView.ItemClickEventArgs(null,null,0,0));
                }
			});

		}



        // Memory managemanet
        public override void OnDestroy()
        {
            // The base teardown runs first, and the views are then looked up to free the adapter's
            // images.
            base.OnDestroy();

            // Both checks are needed because the view may be gone or may never have received an
            // adapter.
            ListView listView = FindViewById<ListView>(Resource.Id.listview);
            if (listView != null && listView.Adapter != null)
            {
                // Releases the images the adapter held once the screen is destroyed.
                ImageObjects.I.DestroyAllItems(listView.Adapter as BaseAdapter);
            }
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Searches the adapter's current items, so after a search only the filtered items can be
        /// found.
        /// </summary>
        public ContentObject GetContentObjectFromContentID(int ContentID)
        {
            ListView listView = FindViewById<ListView>(Resource.Id.listview);

            // The adapter is cast without a type check, so the lookup depends on a
            // ContentListAdapter being set.
            ContentListAdapter contentlistAdapter = listView.Adapter as ContentListAdapter;

            // Throws when no ContentListAdapter is set; returns null when no item has the id.
            foreach ( var item in contentlistAdapter.ContentObjects)
            {
                // Scans in order and returns the first item with the id, so a duplicate id
                // resolves to its earliest entry.
                if(item.ContentId==ContentID)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Matching is a case-insensitive substring test done with the current culture's ToLower;
        /// for example, "yoga" matches the title "Morning Yoga".
        /// </summary>
        public List<ContentObject> Search(string searchText)
        {
            ListView listView = FindViewById<ListView>(Resource.Id.listview);
            // A null query throws here; an empty one restores every loaded item.
            searchText = searchText.ToLower();
            // Starts empty, so a search before any load shows an empty list.
            List<ContentObject> newItems = new List<ContentObject>();
            if (string.IsNullOrEmpty(searchText))
            {
                // Copies the items one by one so the adapter never shares the listItems instance.
                foreach (var item in listItems)
                {
                    newItems.Add(item);
                }
            }
            else
            {
                // FindAll keeps the loaded order, so results appear in the same order as the full
                // list.
                newItems = listItems.FindAll(
                    delegate (ContentObject obj)
                    {
                        // Title is matched without a null check, so an item with a null Title
                        // throws during search; Val9, Val10 and Link fields beyond Link2 are not
                        // searched.
                        return
                          obj.Title.ToLower().Contains(searchText) ||
                          (obj.Val1 == null ? false : obj.Val1.ToLower().Contains(searchText)) ||
                          (obj.Val2 == null ? false : obj.Val2.ToLower().Contains(searchText)) ||
                          (obj.Val3 == null ? false : obj.Val3.ToLower().Contains(searchText)) ||
                          (obj.Val4 == null ? false : obj.Val4.ToLower().Contains(searchText)) ||
                          (obj.Val5 == null ? false : obj.Val5.ToLower().Contains(searchText)) ||
                          (obj.Val6 == null ? false : obj.Val6.ToLower().Contains(searchText)) ||
                          (obj.Val7 == null ? false : obj.Val7.ToLower().Contains(searchText)) ||
                          (obj.Val8 == null ? false : obj.Val8.ToLower().Contains(searchText)) ||
                          (obj.Link1 == null ? false : obj.Link1.ToLower().Contains(searchText)) ||
                          (obj.Link2 == null ? false : obj.Link2.ToLower().Contains(searchText)) ||
                          (obj.Body == null ? false : obj.Body.ToLower().Contains(searchText));
                    }
                );
            }

            // Each search installs a new adapter, and the list then shows exactly the matching
            // items.
            RefreshData_ContentListAdapter(newItems);

            // Returns the same list the adapter now shows, so a caller can read the match count.
            return newItems;
        }
    }
}
