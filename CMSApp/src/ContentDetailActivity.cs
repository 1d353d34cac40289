/*
 * Shows one content item's detail page in a web view and adds the title-bar buttons that fit its
 * section type. OnCreate picks the item and its section from configuration and intent extras.
 * CreateLayout then either fetches the item from the web service through LoadData or goes straight
 * to LoadControls. LoadControls fills an HTML template according to the section type, adds form,
 * mail, booking, share, favourite and calendar actions, and then loads a URL, shows the filled
 * HTML, or hides the web view. PDF URLs are downloaded to the external cache and then rendered in
 * the app or handed to an external viewer; two atomic flags, guarded by a lock on the activity,
 * coordinate the download with a dialog button. A sub-menu of child sections records the tapped
 * section and its permission need in fields, which GetPermissionAsync and
 * OnRequestPermissionsResult read later to start that section.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Net;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Velrivel.CMSApi;
using MobileCMS_DTO;
using Android.Views.InputMethods;
using AutoMapper;
using Android.Views;
using Object = Java.Lang.Object;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Java.Util.Concurrent.Atomic;
using CMSApp;
using Android.Runtime;
using Velrivel.Core.PCL;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.GenericObjects;

namespace CMSApp
{
    /// <summary>
    /// The label is the default title Android shows for this screen when nothing else sets one.
    /// </summary>
    [Android.App.Activity(Label = "ContentDetailActivity")]

    public class ContentDetailActivity : BaseVelrivelActivity
    {
        /// <summary>
        /// Read from the intent extra of the same name in OnCreate. True sends CreateLayout through
        /// LoadData to fetch the item first; false goes straight to LoadControls with the item
        /// taken from configuration.
        /// </summary>
        bool NeedsDataLoaded;
        /// <summary>
        /// Grid of child sections. It is built by InitSubMenu only when the section has children to
        /// show, and OnResume forwards to it only when it is set.
        /// </summary>
        ViewMenu SubMenu;
        /// <summary>
        /// Set by LoadControls: -1 first, then the item's FormId. OnLayoutClicked sends it to the
        /// form screen, so 0 there means a lookup by section and a positive value means a known
        /// form.
        /// </summary>
        public int formId;
        public Bundle _bundle;
        /// <summary>
        /// Image URL that becomes placeholder {5} of the template. LoadControls derives it from the
        /// section, then may replace it with a branch image path or a cached file URL.
        /// </summary>
        string url;
        public string PDFUrl;
        /// <summary>
        /// The child section last tapped in the sub-menu. It is kept here because the permission
        /// result arrives later, and OnRequestPermissionsResult has no other way to know which
        /// section to start.
        /// </summary>
        MobileCMS_DTO.Objects.AppSection _section;
        /// <summary>
        /// Result of ActivityHelper.permissionCheck for the tapped child. This class compares it
        /// with "InsuranceSAFSchadeFormulier" and "LocationPermission"; any other non-empty value
        /// makes GetPermissionAsync do nothing.
        /// </summary>
        public string PermissionReturn;
        /// <summary>
        /// Created on the first sub-menu tap and reused after that. GetPermissionAsync and
        /// OnRequestPermissionsResult use it, and they are only reached after such a tap.
        /// </summary>
        SectionStarter SectionStarter;

        /// <summary>
        /// This is left at 0, which is separate from the location request code of 1.
        /// </summary>
        private int requestPermissionId;
        /// <summary>
        /// Request code passed with PermissionsLocation to RequestPermissions in the location
        /// branch of GetPermissionAsync.
        /// </summary>
        private int requestPermissionId2 = 1;
        /// <summary>
        /// Only fine location is requested. That is also the one permission GetPermissionAsync
        /// checks before deciding whether to ask.
        /// </summary>
        readonly string[] PermissionsLocation = 
    {
        Android.Manifest.Permission.AccessFineLocation
    };

        /// <summary>
        /// The item being shown. It starts as the configuration's current content object and
        /// LoadData may replace it with a fetched or cached item. LoadControls swaps a null for an
        /// empty object, so later field reads there have something to read.
        /// </summary>
        public ContentObject ContentObject {
            get;
            set;
        }
        /// <summary>
        /// The section the item belongs to. It can stay null when neither the AppSection extra nor
        /// the SectionId lookup yields one; LoadControls then falls back to the infodetail1
        /// template and skips every section-specific branch.
        /// </summary>
        public MobileCMS_DTO.Objects.AppSection AppSection {
            get;
            set;
        }

        /// <summary>
        /// Holds the text handed to the title bar's share content. RefreshShareButton empties it
        /// before each use.
        /// </summary>
        private ShareItem LastShareItem = new ShareItem();

        /// <summary>
        /// The order matters here: the item, the section and NeedsDataLoaded must all be set before
        /// CreateLayout, because CreateLayout reads the section and the flag, and LoadControls
        /// reads the item.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            _bundle = bundle;
            // Taken before any extra is read, so a caller has to store the configuration's current
            // content object before starting this screen, unless NeedsDataLoaded makes LoadData
            // fetch the item.
            ContentObject = Configuration.I.CurrentContentObject;
            // A serialized section, as sent for example by the nested WebClient when a PDF link is
            // followed. A missing or empty extra skips deserializing and leads to the SectionId
            // lookup below.
            string AppSectionSerialized = Intent.GetStringExtra("AppSection");
            if (!string.IsNullOrEmpty(AppSectionSerialized)) {
                AppSection = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<MobileCMS_DTO.Objects.AppSection> (AppSectionSerialized);
            }

            if (AppSection == null) {
                string SectionId = Intent.GetStringExtra ("SectionId");
                // An AppSection passed in the intent takes priority. A barcode scanner section is
                // swapped for the one named by SectionId.
                AppSection = Configuration.I.GetAppSection (SectionId);
            } else if (AppSection.SectionType == ContentType.BarcodeScanner) {
                string SectionId = Intent.GetStringExtra ("SectionId");
                AppSection = Configuration.I.GetAppSection (SectionId);
            }
            // A missing extra counts as false, so the screen shows the item it already has.
            NeedsDataLoaded = Intent.GetBooleanExtra ("NeedsDataLoaded", false);

            // The saved-state bundle is passed on unchanged to the layout step.
            CreateLayout (bundle);
        }

        /// <summary>
        /// Builds the screen from the contentdetail layout with a button bar, styles the info
        /// button and the web view, optionally adds the child-section sub-menu, and then loads or
        /// displays the content.
        /// </summary>
        protected virtual void CreateLayout(Bundle bundle)
        {
            SetView(Resource.Layout.contentdetail, InitArguments.Buttonbar);
            // The title button bar starts hidden. AddVideo, several LoadControls branches,
            // LoadExtraButtons and InitButtonBookLesson make it visible again when they add a
            // button.
            FindViewById(Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Gone;

            var webView = FindViewById<WebView>(Resource.Id.contentdetail_webview);
            var InfoButton = FindViewById<LinearLayout>(Resource.Id.contentdetail_infobutton);

            ImageView ImgInfoButton = FindViewById<ImageView>(Resource.Id.contentdetail_infoimg);
            // SrcIn tints only the image's opaque pixels, so the icon keeps its shape but takes
            // the sixth app colour.
            ImgInfoButton.SetColorFilter (Utils.GetAppColor6 (), PorterDuff.Mode.SrcIn);

            Drawable drawable;
            Stream inputS = null;
            // Assets.Open throws when the asset is missing; the empty catch leaves inputS null, so
            // the image view keeps its layout-defined image.
            try{
                inputS = Assets.Open("img/menu_icons/booking1.png");
            }
            catch{
            }
            if(inputS != null){
                // The drawable is decoded from the stream before the stream is closed, so the
                // image is complete when it is set on the view.
                drawable = Drawable.CreateFromStream(inputS, null);
                inputS.Close();
                ImgInfoButton.SetImageDrawable(drawable);
            }

            // The page background uses the third app colour, which shows behind transparent
            // template areas and before the page loads.
            webView.SetBackgroundColor(Utils.GetAppColor3());

            bool isMultiMedia = false;

            // Section comes from the base activity and may be null; in that case isMultiMedia
            // stays false and only the configuration value decides whether the sub-menu appears.
            if (Section != null)
            {
                isMultiMedia = Section.SectionType == ContentType.MultiMedia;
            }

            // The sub-menu is added when the configuration value ChildSectionsInMainMenu is the
            // string "0", or for a multimedia section whatever that value is.
            if (Configuration.I.GetValue("ChildSectionsInMainMenu") == "0" || isMultiMedia)
            {
                // AppSection is checked for null before ChildSections is read; a section with no
                // children builds no sub-menu.
                if (AppSection != null && AppSection.ChildSections.Count != 0)
                {
                    InitSubMenu();
                }
            }

            if (NeedsDataLoaded) {
                LoadData ();
            } else {
                LoadControls ();
            }
        }

        /// <summary>
        /// Turns off the web view's scroll bars, sets layout weights, and appends a ViewMenu of the
        /// published child sections to the web view's parent. Tapping an item records it, checks
        /// what permission it needs, and starts it through GetPermissionAsync.
        /// </summary>
        private void InitSubMenu()
        {
            WebView webView = FindViewById<WebView>(Resource.Id.contentdetail_webview);
            webView.VerticalScrollBarEnabled = false;
            webView.HorizontalScrollBarEnabled = false;

            LinearLayout.LayoutParams webViewLayout = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            LinearLayout.LayoutParams subMenuLayout = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

            // The web view gets weight 1 and the sub-menu weight 0; how these share the space
            // depends on the parent layout that holds both.
            webViewLayout.Weight = 1;
            subMenuLayout.Weight = 0;

            webView.LayoutParameters = webViewLayout;

            // The parent is cast to a ViewGroup so the sub-menu can be added beside the web view
            // in that same container.
            Android.Views.ViewGroup parent = (Android.Views.ViewGroup)webView.Parent;

            // Childs keeps the order of AppSection.ChildSections, so the grid shows the children
            // in that order.
            List<MobileCMS_DTO.Objects.AppSection> Childs = new List<MobileCMS_DTO.Objects.AppSection>();
            foreach(var s in AppSection.ChildSections)
            {
                // A child with PublishToApp unset is kept; only an explicit false hides it.
                if (s.PublishToApp.HasValue && !s.PublishToApp.Value)
                {
                    continue;
                }
                else
                {
                    Childs.Add(s);
                }
            }

            // Base comes from the base activity. The flag true and the filtered list go straight
            // to the ViewMenu constructor.
            SubMenu = new ViewMenu(Base, true, Childs);

            // The handler is async, but GetPermissionAsync contains no await, so the whole
            // permission step finishes during the tap itself.
            SubMenu.MainGridView.ItemClick += async delegate(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
            {
                if (SectionStarter == null)
                {
                    SectionStarter = new SectionStarter(Activity, Intent);
                }

                // The tapped row is read back from the adapter by position, which gives the
                // filtered child section at that row.
                MobileCMS_DTO.Objects.AppSection section = (SubMenu.MainGridView.Adapter as MenuListAdapter).GetItemAtPosition(e.Position) as MobileCMS_DTO.Objects.AppSection;

                _section = section;

                // A section that needs no permission returns an empty string, and nothing is
                // started for it.
                this.PermissionReturn = ActivityHelper.permissionCheck(section, "");

                if (!string.IsNullOrEmpty(PermissionReturn))
                {
                    // A fresh empty bundle is passed; GetPermissionAsync does not read its
                    // argument.
                    await GetPermissionAsync(new Bundle());
                }
            };

            SubMenu.LayoutParameters = subMenuLayout;
            parent.AddView(SubMenu);
        }

        /// <summary>
        /// Acts on PermissionReturn. For each value it knows, it starts the section at once if the
        /// permissions are already held; otherwise it shows a dialog that cannot be cancelled, and
        /// its OK button triggers the system prompt. The prompt's answer then arrives in
        /// OnRequestPermissionsResult.
        /// </summary>
        async Task GetPermissionAsync(Bundle bundle)
        {
            // Camera and read-storage access are requested together, and both must be granted
            // before this kind of section starts.
            if (this.PermissionReturn == "InsuranceSAFSchadeFormulier")
            {
                string[] permissionArray =
                        {
                            Android.Manifest.Permission.Camera,
                            Android.Manifest.Permission.ReadExternalStorage
                        };
                // Either permission missing is enough to show the explanation dialog.
                if (ContextCompat.CheckSelfPermission(Base, Android.Manifest.Permission.Camera) != Permission.Granted ||
                    ContextCompat.CheckSelfPermission(Base, Android.Manifest.Permission.ReadExternalStorage) != Permission.Granted)
                {

                    Android.App.AlertDialog alert = new Android.App.AlertDialog.Builder(Base).Create();
                    alert.SetMessage(GetString(Resource.String.gang_android_required_permission));
                    alert.SetButton(GetString(Resource.String.dialog_ok), (sender, e) =>
                    {
                        RequestPermissions(permissionArray, requestPermissionId);
                    });
                    // With cancel disabled, the dialog can only be closed with OK, so the system
                    // request follows the explanation.
                    alert.SetCancelable(false);
                    DialogHelper.StyleAndShowDialog(alert);
                }
                else
                {
                    // Both permissions are already held, so the section starts without any dialog.
                    SectionStarter.Start(_section);
                }
            }

            // This is a separate check rather than an else, but a value can only equal one of the
            // two strings, so at most one branch runs.
            if (this.PermissionReturn == "LocationPermission")
            {
                // Only fine location is checked; when it is held, the section starts directly.
                if (ContextCompat.CheckSelfPermission(Base, Android.Manifest.Permission.AccessFineLocation) != Permission.Granted)
                {

                    Android.App.AlertDialog alert = new Android.App.AlertDialog.Builder(Base).Create();
                    alert.SetMessage(GetString(Resource.String.gang_android_location_permission));
                    alert.SetButton(GetString(Resource.String.dialog_ok), (sender, e) =>
                    {
                        RequestPermissions(PermissionsLocation, requestPermissionId2);
                    });
                    alert.SetCancelable(false);
                    DialogHelper.StyleAndShowDialog(alert);
                }
                else
                {
                    SectionStarter.Start(_section);
                }
            }
        }

        /// <summary>
        /// The request code is not checked. For the location permission, the section starts even
        /// when access is denied.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            // Received permission result for camera permission.
            if (this.PermissionReturn == "InsuranceSAFSchadeFormulier")
            {
                // The current permission state is queried again instead of reading grantResults,
                // and both permissions must be granted. If either is missing, nothing starts and
                // the user stays on this screen.
                if (ContextCompat.CheckSelfPermission(Base, Android.Manifest.Permission.Camera) == Permission.Granted &&
                    ContextCompat.CheckSelfPermission(Base, Android.Manifest.Permission.ReadExternalStorage) == Permission.Granted)
                {
                    SectionStarter.Start(_section);
                }
                else { return; }
            }
            else { SectionStarter.Start(_section); }
        }


        /// <summary>
        /// SubMenu exists only when InitSubMenu ran. It is resumed before the base class resumes.
        /// </summary>
        public override void OnResume()
        {
            if (SubMenu != null)
            {
                SubMenu.Resume();
            }
            base.OnResume();
        }

        /// <summary>
        /// Back first steps through pages opened inside the web view, and leaves the screen only
        /// when the web view has no earlier page.
        /// </summary>
        public override void OnBackPressed()
        {
            WebView webView = FindViewById<WebView> (Resource.Id.contentdetail_webview);
            if (webView.CanGoBack()) {
                webView.GoBack();
            } else {
                base.OnBackPressed();
            }
        }



        /// <summary>
        /// Fetches the item for sections whose content was not handed in. Each completion handler
        /// turns the returned items into content objects, picks one, optionally saves it under the
        /// offline preferences key, and then calls LoadControls to fill the page.
        /// </summary>
        void LoadData()
        {

            //start loading data
            Velrivel.CMSApi.MobileCMSWebservice.MobileCMSWebservice mobileService = Helper.GetWebService();

            // Only Media and DynamicContent sections fetch data here. Other types never call
            // LoadControls from this path, so their page stays empty.
            if (AppSection.SectionType == ContentType.Media) {

                // When caching is on and the cache has nothing for this section, nothing is loaded
                // and no request is made.
                if (CacheManager.UseCaching) {
                    // Cached contents are read for this section, and only the first one is shown.
                    var Contents = CacheManager.I.GetContentObjectsFromCache (AppSection);
                    if (Contents != null) {
                        if (Contents.Count > 0) {
                            ContentObject = Contents [0];
                            LoadControls ();
                        }
                    }
                } else {
                    // A Media section that also has ContentSpecificValue DynamicContent attaches
                    // both handlers to the same service object, and two requests complete on it,
                    // so LoadControls can run more than once.
                    mobileService.GetContentItemsCompleted += delegate(object sender, Velrivel.CMSApi.MobileCMSWebservice.GetContentItemsCompletedEventArgs args) {


                        // On an error, the failure is logged and the page stays unfilled; no retry
                        // is made.
                        if (args.Error != null) {
                            Utils.LogErrorMessage (args.Error);
                            return;
                        }

                        // args.Result is copied into a list. Each Content carries its item as a
                        // serialized string in its ContentObject property, which is deserialized
                        // below.
                        List<Velrivel.CMSApi.MobileCMSWebservice.Content> contents = new List<Velrivel.CMSApi.MobileCMSWebservice.Content> (args.Result);

                        List<ContentObject> FinalContents = new List<ContentObject> ();

                        foreach (var content in contents) {
                            FinalContents.Add (MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<ContentObject> (content.ContentObject));
                        }

                        // An empty result leaves the page unfilled, as an error does.
                        if (FinalContents.Count > 0) {
                            ContentObject = FinalContents [0];

                            if (Configuration.I.GetValue ("OfflineCache") =="1") { //OFFLINE CACHING of AppSection is ON
                                string Data = MobileCMS_DTO.Helpers.ObjectSerializer.SerializeObject<ContentObject> (ContentObject);
                                // The key format has to match the one read back in the offline
                                // branch below. For example, section "7" gives
                                // "<scope>.Section[7].ContentObject[0]".
                                UserDataHelper.Prefs_PutString (ActivityScopeInfo + ".Section[" 
																+ AppSection.Id + "].ContentObject[0]", Data);
                            }
                            LoadControls ();
                        }


                    };
                    // The section id is the default context id. When the InAppObvivan setting is
                    // on, it is replaced by the branch data setting looked up with that id.
                    string ContextId = AppSection.Id;
                    if (Configuration.I.GetValue_Bool ("InAppObvivan")) {
                        ContextId = Velrivel.CMSApi.Configuration.I.GetBranchDataSettingsVal (ContextId);
                    }
                    // Media requests send an empty branch string, unlike the DynamicContent
                    // request below, which sends the section's branch string.
                    mobileService.GetContentItemsAsync (ContextId, string.Empty);
                }
            }

            // This is not an else of the Media check: the section's content-specific value is
            // tested on its own, so both blocks can run for one section.
            if (AppSection.ContentSpecificValue == ContentType.DynamicContent) {
                // The cached copy is used only when there is no network and offline caching is on.
                // If nothing was cached, the page stays unloaded.
                if (!Utils.IsNetworkAvailable (BaseAsActivity) && Velrivel.CMSApi.Configuration.I.GetValue ("OfflineCache") == "1") {

                    // Uses the same key format the completion handlers write. An empty default
                    // means "nothing stored".
                    string ContentObjectSerialized = UserDataHelper.Prefs_GetString (ActivityScopeInfo + ".Section[" +
                                                                                     AppSection.Id + "].ContentObject[0]", string.Empty);

                    if (!string.IsNullOrEmpty (ContentObjectSerialized)) {
                        ContentObject = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<ContentObject> (ContentObjectSerialized);
                        LoadControls ();
                    }
                } else {
                    // Same steps as the Media handler, except that the items are sorted by publish
                    // date before one is picked.
                    mobileService.GetContentItemsCompleted += delegate(object sender, Velrivel.CMSApi.MobileCMSWebservice.GetContentItemsCompletedEventArgs args) {

                        if (args.Error != null) {
                            Utils.LogErrorMessage (args.Error);
                            return;
                        }

                        List<Velrivel.CMSApi.MobileCMSWebservice.Content> contents = new List<Velrivel.CMSApi.MobileCMSWebservice.Content> (args.Result);
                        List<ContentObject> FinalContents = new List<ContentObject> ();

                        foreach (var content in contents) {
                            FinalContents.Add (MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<ContentObject> (content.ContentObject));
                        }

                        if (FinalContents.Count > 0) {
                            // The newest item by PublishDate is shown. The Media path above takes
                            // the first item in server order instead.
                            FinalContents = FinalContents.OrderByDescending (it => it.PublishDate).ToList ();
                            ContentObject = FinalContents [0];

                            if (Configuration.I.GetValue ("OfflineCache") == "1") { //OFFLINE CACHING of AppSection is ON
                                string Data = MobileCMS_DTO.Helpers.ObjectSerializer.SerializeObject<ContentObject> (ContentObject);
                                UserDataHelper.Prefs_PutString (ActivityScopeInfo + ".Section["
                                                                + AppSection.Id + "].ContentObject[0]", Data);
                            }
                            LoadControls ();
                        }}; 
                    // The branch string comes from the section. Under InAppObvivan it is cleared,
                    // and the context id comes from the branch data settings instead.
                    string BranchString = Velrivel.CMSApi.Configuration.I.GetBranchString (AppSection);
                    string ContextId = AppSection.Id;
                    if (Configuration.I.GetValue_Bool ("InAppObvivan")) {
                        ContextId = Velrivel.CMSApi.Configuration.I.GetBranchDataSettingsVal (ContextId);
                        BranchString = string.Empty;
                    }
                    mobileService.GetContentItemsAsync (ContextId, BranchString);
                }
            }
        }

        /// <summary>
        /// Shows the video button in the title bar for a non-empty link. The click opens
        /// ContentObject.Link1 as it is at click time; LoadControls always passes Link1 here, so
        /// the two are the same value.
        /// </summary>
        void AddVideo(string YoutubeUrl)
        {
            if (!string.IsNullOrEmpty(YoutubeUrl))
            {

                FindViewById(Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Visible;
                Button yt_button = FindViewById<Button>(Resource.Id.contentdetail_youtube_button);
                yt_button.SetStyle_TitlebarButton();
                yt_button.Visibility = ViewStates.Visible;
                yt_button.Click += (object sender, EventArgs e) =>
                {
                    Utils.OpenUrl (Base, ContentObject.Link1);
                };

            }
        }



        /// <summary>
        /// The file is created before the async download writes into it. OnSuccess is never called,
        /// and failures are ignored.
        /// </summary>
        void Download(string FromLink, string ToPath, Action OnSuccess)
        {
            // An existing file at ToPath is kept and the download writes into it.
            Java.IO.File file = new Java.IO.File (ToPath);
            if (!file.Exists ()) {
                file.CreateNewFile ();
            }
            System.Net.WebClient client = new System.Net.WebClient();
            client.DownloadFileCompleted += delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs e) {
                if (e.Error != null) {
                    return;
                }
                if(e.Cancelled)
                {
                    return;
                }
            };
            client.DownloadFileAsync (new Uri(FromLink), ToPath);
        }

        /// <summary>
        /// Hook for subclasses. LoadControls passes the unformatted template and the CSS URL, and a
        /// non-empty result replaces the filled template before brackets are turned back into
        /// braces.
        /// </summary>
        public virtual string GetHtmlContent(string fileContent, string css)
        {
            return null;
        }

        /// <summary>
        /// Called when a news or scanner body begins with the PDF marker. It clears the share text
        /// and hands the title bar an empty share while the PDF flags are set in preferences.
        /// </summary>
        public void RefreshShareButton()
        {
            // The PDF share flags are written on the UI thread, before and after PutShareContent.
            // The title bar reads PutPDFInShare/PDFUrl while sharing, and SkipPutShare stops a
            // later overwrite. OnStop and OnDestroy reset both flags.
            ThreadPool.QueueUserWorkItem(state =>
                {
                    // The text is cleared on a pool thread before the UI work is posted, so the
                    // title bar receives the empty text.
                    LastShareItem.Text = string.Empty;
                    RunOnUiThread(() =>
                        {
                            UserDataHelper.Prefs_StartEdit();
                            UserDataHelper.Prefs_PutBool("PutPDFInShare", true);
                            UserDataHelper.Prefs_PutString("PDFUrl", PDFUrl);
                            UserDataHelper.Prefs_EndEdit();
                            this.TitleBar.PutShareContent(LastShareItem.Text, string.Empty, string.Empty);
                            UserDataHelper.Prefs_StartEdit();
                            UserDataHelper.Prefs_PutBool("SkipPutShare", true);
                            UserDataHelper.Prefs_EndEdit();
                        });
                });
        }

        /// <summary>
        /// Opens the custom form screen for this item. SectionId is the base activity's member, and
        /// the custom title is copied from this screen's own intent.
        /// </summary>
        public void OnLayoutClicked(object sender, EventArgs e) {
            var FormActivityIntent = new Intent (Base, typeof(CustomFormActivity));
            FormActivityIntent.PutExtra ("SectionId", SectionId);
            // formId is sent exactly as LoadControls set it.
            FormActivityIntent.PutExtra("FormId", formId);
            FormActivityIntent.PutExtra ("CustomTitle", Intent.GetStringExtra("CustomTitle"));
            StartActivity (FormActivityIntent);
        }

        /// <summary>
        /// Fills the page for the current item. Steps in order: form button, web view settings,
        /// template choice and filling by section type, section-specific title-bar buttons, share
        /// and favourite actions, and finally loading a URL, showing the HTML, or hiding the web
        /// view. CreateLayout calls it directly, and LoadData calls it from its service callbacks
        /// or after reading a cached item.
        /// </summary>
        public virtual void LoadControls()
        {
            // DateString is never given a value in this method, so every placeholder or text that
            // uses it gets an empty string.
            string DateString = string.Empty;
            // A missing item is replaced by an empty object, so field reads below do not meet a
            // null item.
            if (ContentObject == null) {
                ContentObject = new ContentObject ();
            }
            string urlToLoad = string.Empty;
            var InfoButton = FindViewById<LinearLayout>(Resource.Id.contentdetail_infobutton);
            var TextButton = FindViewById<TextView>(Resource.Id.contentdetail_webview_text);
            // formId is reset to -1 and then takes the item's FormId.
            this.formId = -1;
            if (ContentObject != null)
                formId = ContentObject.FormId;
            if (AppSection != null) {
                // A form button appears when the section declares a form or the item names one by
                // a positive id.
                if (AppSection.HasForm || formId > 0) {

                    InfoButton.Visibility = ViewStates.Visible;
                    // Every call to LoadControls adds another handler, so a second load opens the
                    // form twice per tap.
                    InfoButton.Click += OnLayoutClicked;

                    // This intent only collects FormSerialized and is never started.
                    // OnLayoutClicked builds its own intent.
                    var FormActivityIntent = new Intent (Base, typeof(CustomFormActivity));
                
                    // A separate service instance carries both form callbacks; only one of the two
                    // requests below is sent on it.
                    Velrivel.CMSApi.MobileCMSWebservice.MobileCMSWebservice service = Helper.GetWebService ();
                    // Both handlers store the serialized form on the local intent, read the form's
                    // name, and set it as the button text on the UI thread. On an error, the
                    // button keeps its current text.
                    service.GetFormCompleted += delegate(object sender, Velrivel.CMSApi.MobileCMSWebservice.GetFormCompletedEventArgs e) {
                        if (e.Error != null) {
                            Console.WriteLine ("There was an error when receiving the form: {0}", e.Error.ToString());
                            return;
                        }

                        FormActivityIntent.PutExtra("FormSerialized", e.Result);
                        CustomForm myCustomForm = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<CustomForm>(e.Result);
                        string ButtonText = myCustomForm.FormName;
                        // The label is set through RunOnUiThread because a view may only be
                        // changed on the UI thread, and the callback may not arrive there.
                        RunOnUiThread(() => {TextButton.Text = ButtonText;});
                    };
                    service.GetFormByIdCompleted += delegate(object sender, Velrivel.CMSApi.MobileCMSWebservice.GetFormByIdCompletedEventArgs e) {
                        if (e.Error != null) {
                            Console.WriteLine ("There was an error when receiving the form: {0}", e.Error.ToString());
                            return;
                        }

                        FormActivityIntent.PutExtra("FormSerialized", e.Result);
                        CustomForm myCustomForm = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<CustomForm>(e.Result);
                        string ButtonText = myCustomForm.FormName;
                        if (ButtonText == null)
                        {
                            Console.WriteLine("Warning: Page contains form but form title is 'null'. Is the form configured?");
						}
                        RunOnUiThread(() => { TextButton.Text = ButtonText; });
                    };

                    // A form id of 0 means the id is looked up by section and branch. An id above
                    // 0 is fetched directly. -1 only happens when there is no ContentObject.
                    if (formId == 0) { // Search for Form ID
                        // Without a selected branch, 0 is sent as the branch contributor id.
                        service.GetFormAsync (SectionId, Configuration.I.AppConfig.AppId, Configuration.I.SelectedBranch != null ? Configuration.I.SelectedBranch.ContribId : 0);
                    }
                    else { // Form ID is known
                        service.GetFormByIdAsync (formId);
                    }
            
                }
            }

            var webView = FindViewById<WebView>(Resource.Id.contentdetail_webview);
            // JavaScript, plugins, DOM storage and the database API are all switched on for the
            // templates and pages shown in this view.
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.PluginsEnabled = true;
            webView.Settings.SetPluginState(WebSettings.PluginState.On);
            webView.Settings.DomStorageEnabled = true;
            webView.Settings.DatabaseEnabled = true;
            // The nested WebClient class sends PDF links to a new copy of this screen and other
            // links to outside apps, and it runs the start animation on the first page finish.
            webView.SetWebViewClient (new WebClient (BaseAsActivity, this));

            // InsideOverlay draws the scroll bars over the content inside the padding, without
            // taking width away from the content.
            webView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

            string template = string.Empty;
            string resultString = string.Empty;

            if (AppSection != null)
            {
                // An empty DesignDetailTemplate leaves resultString empty; the page then hides the
                // web view unless a URL is loaded.
                if (!string.IsNullOrEmpty(AppSection.DesignDetailTemplate))
                {
                    resultString = ResourceHelper.ReadTemplateFile(Base, AppSection.DesignDetailTemplate + ".html");

                    // Tablets switch to the generic detail template with the same number, except
                    // for the four section types listed, which keep their own template.
                    if (SystemHelper.IsTablet(Base))
                    {
                        if (AppSection.SectionType != ContentType.Agenda && AppSection.SectionType != ContentType.GymSchedule
                            && AppSection.SectionType != ContentType.Mail && AppSection.SectionType != ContentType.WelkNieuwsItem2)
                        {
                            // The pattern picks the last run of digits in the template name. For
                            // example, "newsdetail12" gives "12", so tablets load "detail12.html".
                            // With no digits the result is an empty match, and "detail.html" is
                            // loaded.
                            Match match = Regex.Match(AppSection.DesignDetailTemplate, @"(\d+)(?!.*\d)");
                            string resultStringNumber = match.Value;
                            resultString = ResourceHelper.ReadTemplateFile(Base, "detail" + resultStringNumber + ".html");
                        }
                    }
                }
            }
            else
            {
                resultString = ResourceHelper.ReadTemplateFile(Base, "infodetail1.html");
            }
            // template keeps the unfilled text for GetHtmlContent, while resultString is formatted
            // by the branches below.
            template = resultString;

            if (AppSection != null)
            {
                // Default image path for the item, derived from the section and the item.
                url = DataHelper.GetImagePath(AppSection, ContentObject);
            }

            if (Configuration.I.GetValue_Bool("InAppObvivan"))
            {
                // The branch app id is read from settings; when it is empty, the default image
                // path stays.
                string strbranchid = Velrivel.CMSApi.Configuration.I.GetBranchDataSettingsVal("appid");
                // An item with no large image keeps the image path found above.
                if (!string.IsNullOrEmpty(strbranchid) && ContentObject.ImageLarge != null)
                {
                    // Convert.ToInt32 throws on any value that is not numeric, and that exception
                    // escapes LoadControls.
                    int branchid = Convert.ToInt32(strbranchid);
                    MobileCMS_DTO.ContentType sectType = AppSection.SectionType;
                    // GymSchedule sections ask for the GymTrainingsTimes base path. The lesson
                    // branch further down repeats this mapping.
                    if (sectType == ContentType.GymSchedule)
                    {
                        sectType = ContentType.GymTrainingsTimes;
                    }
                    // A value beginning with http (checked case-insensitively) is used as it is.
                    // Any other value is joined to the branch base path, so "a.jpg" becomes the
                    // base path followed by "/a.jpg".
                    if (ContentObject.ImageLarge.ToLower().StartsWith("http"))
                    {
                        url = ContentObject.ImageLarge;
                    }
                    else
                    {
                        url = System.IO.Path.Combine(DataHelper.GetImageBasePath(sectType, AppSection, null, branchid), ContentObject.ImageLarge);
                    }
                }
            }
            // Stylesheet URL built from the app id. It becomes template placeholder {0}, or its
            // cached file URL when caching is on.
            string serverCss = "http://styles.example/getcss.aspx?appid=" + Velrivel.CMSApi.Configuration.I.AppConfig.AppId;

            if (CacheManager.UseCaching)
            {
                // With caching on, both the stylesheet and the image URL are replaced by cached
                // file URLs before any template is filled.
                serverCss = CacheManager.I.GetCachedFileURLForHttpURL(serverCss);
                url = CacheManager.I.GetCachedFileURLForHttpURL(url);
            }

            if (AppSection != null)
            {
                if (AppSection.SectionType == ContentType.NewsItem || AppSection.SectionType == ContentType.Scanner)
                {
                    if (!string.IsNullOrEmpty(ContentObject.Link1))
                    {
                        AddVideo(ContentObject.Link1);
                    }

                    // Tags are stripped and entities decoded only to test for the PDF marker; the
                    // template itself still receives the raw Body.
                    string content = System.Web.HttpUtility.HtmlDecode(HtmlRemoval.StripTagsCharArray(ContentObject.Body));

                    if (content.StartsWith("@pdf@http://"))
                    {
                        urlToLoad = content.Remove(0, 5);
                        PDFUrl = urlToLoad;

                        RefreshShareButton();
                    }
                    // The placeholders, in order, are: {0} css URL, {1} and {2} colours, {3}
                    // title, {4} date or line, {5} image URL, {6} body, {7} subtitle.
                    resultString = String.Format(resultString, serverCss, Helper.HexConverter((Configuration.I.GetValue("AppColor1"))), Helper.HexConverter((Configuration.I.GetValue("AppColor5"))),
                                             ContentObject.Title, DateString, url, ContentObject.Body, ContentObject.SubTitle);
                }

                // Scanner2, Scanner1 and WelkNieuwsItem1 fill the same eight placeholders, in the
                // same order, as NewsItem and Scanner.
                if (AppSection.SectionType == ContentType.Scanner2)
                {
                    resultString = String.Format(resultString, serverCss, Helper.HexConverter((Configuration.I.GetValue("AppColor1"))), Helper.HexConverter((Configuration.I.GetValue("AppColor5"))),
                                             ContentObject.Title, DateString, url, ContentObject.Body, ContentObject.SubTitle);
                }

                if (AppSection.SectionType == ContentType.Scanner1)
                {
                    resultString = String.Format(resultString, serverCss, Helper.HexConverter((Configuration.I.GetValue("AppColor1"))), Helper.HexConverter((Configuration.I.GetValue("AppColor5"))),
                                             ContentObject.Title, DateString, url, ContentObject.Body, ContentObject.SubTitle);
                }

                if (AppSection.SectionType == ContentType.WelkNieuwsItem1)//booking items
                {
                    resultString = String.Format(resultString, serverCss, Helper.HexConverter((Configuration.I.GetValue("AppColor1"))), Helper.HexConverter((Configuration.I.GetValue("AppColor5"))),
                                             ContentObject.Title, DateString, url, ContentObject.Body, ContentObject.SubTitle);
                }

                // This section type adds Val1 to Val7 as placeholders {8} to {14} after the usual
                // eight.
                if (AppSection.SectionType == ContentType.InsuranceSAFSchadeFormulier)
                {
                    resultString = String.Format(resultString, serverCss, Helper.HexConverter((Configuration.I.GetValue("AppColor1"))), Helper.HexConverter((Configuration.I.GetValue("AppColor5"))),
                                             ContentObject.Title, DateString, url, ContentObject.Body, ContentObject.SubTitle, ContentObject.Val1, ContentObject.Val2, ContentObject.Val3, ContentObject.Val4, ContentObject.Val5, ContentObject.Val6, ContentObject.Val7);
                }

                if (AppSection.SectionType == ContentType.WelkNieuwsItem2) //Job Template
                {
                    // The placeholders are reused for job fields: {4} becomes "Val1 - Val2" and
                    // {7} becomes Val3, plus the date when one is set.
                    resultString = String.Format(resultString, serverCss, Helper.HexConverter((Configuration.I.GetValue("AppColor1"))), Helper.HexConverter((Configuration.I.GetValue("AppColor5"))),
                                             ContentObject.Title, ContentObject.Val1 + " - " + ContentObject.Val2, url, ContentObject.Body, ContentObject.Val3 + (string.IsNullOrEmpty(DateString) ? string.Empty : " - " + DateString));

                    // Bool1 adds an apply button. When the configuration flag read here is "1" and
                    // the item is imported, the button opens the apply form screen; otherwise it
                    // composes an application e-mail.
                    if (ContentObject.Bool1)
                    {
                        string _UseCarrerix = Velrivel.CMSApi.Configuration.I.GetValue("JobApplyCarerix");

                        if (_UseCarrerix.Equals("1") && ContentObject.Bool1 && ContentObject.IsImported)
                        {
                            FindViewById(Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Visible;
                            Button buttonPrint1 = FindViewById<Button>(Resource.Id.contentdetail_favoritibutton3);
                            buttonPrint1.SetStyle_TitlebarButton();
                            buttonPrint1.Visibility = ViewStates.Visible;
                            buttonPrint1.Click += ((object sender, EventArgs e) =>
                                {
                                    Intent contentfeedbackIntent = new Intent(Base, typeof(CustomForm_ApplyCarerixActivity));
                                    contentfeedbackIntent.PutExtra("CustomTitle", "1");
                                    StartActivity(contentfeedbackIntent);
                                });
                        }
                        else
                        {
                            FindViewById(Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Visible;
                            Button btnCustomMail = FindViewById<Button>(Resource.Id.contentdetail_favoritibutton);
                            btnCustomMail.SetStyle_TitlebarButton();
                            btnCustomMail.Visibility = ViewStates.Visible;
                            btnCustomMail.Text = GetString(Resource.String.app_job_apply);
                            btnCustomMail.Click += ((object sender, EventArgs e) =>
                            {
                                //Email Intent send
                                try
                                {
                                    // The recipient comes from configuration. Any exception while
                                    // building or starting the mail shows a short toast instead of
                                    // leaving the screen.
                                    string emailaddress = Velrivel.CMSApi.Configuration.I.GetJobEmail();
                                    Intent email = new Intent(Intent.ActionSend);
                                    email.PutExtra(Intent.ExtraEmail, new string[] { emailaddress });
                                    // The applyfor resource text is formatted with the title, Val1
                                    // and Val3, in that order.
                                    email.PutExtra(Intent.ExtraSubject, string.Format(GetString(Resource.String.applyfor), ContentObject.Title, ContentObject.Val1, ContentObject.Val3));
                                    email.SetType("plain/text");

                                    string body = GetString(Resource.String.appliedusing);
                                    // The social account type is read from the package's private
                                    // shared preferences, with -1 when nothing is stored.
                                    var shared = GetSharedPreferences(PackageName, FileCreationMode.Private);
                                    Velrivel.CMSApi.MobileCMSWebservice.AccountType type = (Velrivel.CMSApi.MobileCMSWebservice.AccountType)shared.GetInt("current_social_type", -1);
                                    // The appliedusing text's placeholders are replaced literally
                                    // rather than with string.Format: {0} app name, {1} stored
                                    // social name, {2} the profile caption in brackets, {3}
                                    // emptied, and {4} the stored social link only for a Facebook
                                    // account.
                                    body = body.Replace("{0}", Velrivel.CMSApi.Configuration.I.AppConfig.AppName);
                                    body = body.Replace("{1}", UserDataHelper.Prefs_GetString("current_social_name", string.Empty));
                                    body = body.Replace("{2}", "(" + GetString(Resource.String.profile_caption) + ")");
                                    body = body.Replace("{3}", string.Empty);
                                    body = body.Replace("{4}", type == Velrivel.CMSApi.MobileCMSWebservice.AccountType.Facebook ? UserDataHelper.Prefs_GetString("current_social_link", string.Empty) : string.Empty);

                                    email.PutExtra(Intent.ExtraText, body);
                                    StartActivity(email);
                                }
                                catch
                                {
                                    var toast = Toast.MakeText(Base, GetString(Resource.String.email_problemsending), ToastLength.Short);
                                    toast.Show();
                                }
                            });
                        }
                    }

                    // Bool2 adds a second button that opens the job application form for the
                    // section id from this screen's intent.
                    if (ContentObject.Bool2)
                    {
                        FindViewById(Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Visible;
                        Button btnCustomForm = FindViewById<Button>(Resource.Id.contentdetail_favoritibutton1);
                        btnCustomForm.SetStyle_TitlebarButton();
                        btnCustomForm.Visibility = ViewStates.Visible;
                        btnCustomForm.Click += ((object sender, EventArgs e) =>
                            {
                                Intent contentfeedbackIntent = new Intent(Base, typeof(CustomForm_ApplyJobsActivity));
                                contentfeedbackIntent.PutExtra("CustomTitle", "1");
                                contentfeedbackIntent.PutExtra("SectionId", Intent.GetStringExtra("SectionId"));
                                StartActivity(contentfeedbackIntent);
                            });
                    }


                    // A job item's Link1 gets its own title-bar button that opens the link.
                    if (!string.IsNullOrEmpty(ContentObject.Link1))
                    {
                        FindViewById(Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Visible;
                        Button btnLink = FindViewById<Button>(Resource.Id.contentdetail_favoritibutton2);
                            btnLink.SetStyle_TitlebarButton();
                            btnLink.Visibility = ViewStates.Visible;
                            btnLink.Click += ((object sender, EventArgs e) =>
                                {
                                    Utils.OpenUrl(Base, ContentObject.Link1);
                                });
                    }
                }

                if (AppSection.SectionType == ContentType.GymSchedule) { // Lessons
                    
                    // Add Video if needed
                    if(!string.IsNullOrEmpty(ContentObject.Link1)){
                        FindViewById(Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Visible;
                        Button yt_button = FindViewById<Button>(Resource.Id.contentdetail_youtube_button);
                        yt_button.SetStyle_TitlebarButton();
                        yt_button.Visibility = ViewStates.Visible;
                            yt_button.Click += (sender, e) => {
                                Utils.OpenUrl(Base, ContentObject.Link1);
                            };
                    }

                    // This visibility depends only on local data; the registration check below can
                    // still show the bar later from its own branch.
                    if (ShouldShouldShowButtonsBar()) {
                        FindViewById(Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Visible;
                    }

                    // CanRegister may block on a network wait, so it runs on a pool thread. The
                    // button work is then sent back to the UI thread, because views may only be
                    // changed there.
                    ThreadPool.QueueUserWorkItem(state => {
                        // ContinueWith runs on a pool thread, so the button work is posted back
                        // with RunOnUiThread.
                        CanRegister().ContinueWith(registerTask => {
                            RunOnUiThread(() => {
                                // True adds the booking button and the registrations action. False
                                // falls back to a lesson mail button, but only when
                                // CustomerLessonEmail is on.
                                if (registerTask.Result) {
                                    InitButtonBookLesson();
                                    TitlebarManager.I.ShowRegistrationsButton(this, ContentObject, AccountIntegrationHelper.GetThirdPartyType(AppSection), this.TitleBar, HasToCheckServerToCheckRegistration);
                                } else if (Configuration.I.GetValue_Bool("CustomerLessonEmail")) {
                                    FindViewById(Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Visible;
                                    Button btnLessonMail = FindViewById<Button>(Resource.Id.contentdetail_favoritibutton);
                                    btnLessonMail.SetStyle_TitlebarButton();
                                    btnLessonMail.Visibility = ViewStates.Visible;
                                    // With the server registration check enabled, the mail button
                                    // gets the start animation.
                                    if (HasToCheckServerToCheckRegistration) {
                                        FeedbackHelper.DoStartAnimation(Base, btnLessonMail);
                                    }
                                    btnLessonMail.Click += ((object sender, EventArgs e) => {
                                        try
                                        {
                                            Intent email = new Intent(Intent.ActionSend);
                                            email.PutExtra(Intent.ExtraEmail, new string[] { Velrivel.CMSApi.Configuration.I.GetLessonEmail() });
                                            // The subject is the localized prefix, the title, the
                                            // day name made from Val1, then Val2 and Val3 joined
                                            // by " - ".
                                            email.PutExtra(Intent.ExtraSubject, GetString(Resource.String.email_lesson_subject) + ContentObject.Title + " " + DataHelper.GetDayString(ContentObject.Val1) + " " + ContentObject.Val2 + " - " + ContentObject.Val3);
                                            email.SetType("plain/text");
                                            email.PutExtra(Intent.ExtraText, string.Format(GetString(Resource.String.email_lesson_body), Velrivel.CMSApi.Configuration.I.AppConfig.AppName));
                                            StartActivity(email);
                                        }
                                        catch
                                        {
                                            Toast.MakeText(Base, GetString(Resource.String.email_problemsending), ToastLength.Short).Show();
                                        }
                                    });
                                }
                            });
                        });
                    });

                    // For lessons, a relative image name is joined to the GymTrainingsTimes base
                    // path for this item. A value starting with "http:" keeps the image URL
                    // computed earlier rather than ImageLarge itself.
                    if (!string.IsNullOrEmpty(ContentObject.ImageLarge)) {
                        if (!ContentObject.ImageLarge.StartsWith("http:")) {
                            url = System.IO.Path.Combine(DataHelper.GetImageBasePath(ContentType.GymTrainingsTimes, AppSection, ContentObject, null), ContentObject.ImageLarge);
                        }
                        // Branch settings then override the path again, in the same way as the
                        // earlier InAppObvivan block.
                        if (Configuration.I.GetValue_Bool("InAppObvivan")) {
                            string lessonBranchIdString = Velrivel.CMSApi.Configuration.I.GetBranchDataSettingsVal("appid");
                            if (!string.IsNullOrEmpty(lessonBranchIdString)) {
                                int lessonBranchId = Convert.ToInt32(lessonBranchIdString);
                                MobileCMS_DTO.ContentType lessonType = AppSection.SectionType;
                                if (lessonType == ContentType.GymSchedule) {
                                    lessonType = ContentType.GymTrainingsTimes;
                                }
                                if (ContentObject.ImageLarge.ToLower().StartsWith("http")) {
                                    url = ContentObject.ImageLarge;
                                } else {
                                    url = System.IO.Path.Combine(DataHelper.GetImageBasePath(lessonType, AppSection, null, lessonBranchId), ContentObject.ImageLarge);
                                }
                            }
                        }
                    }

                    string lessonTitle = ContentObject.Title;
                    // With ShowLessonBranch on, the branch name is added in brackets, so a title
                    // "Yoga" in branch "North" becomes "Yoga (North)".
                    if (Configuration.I.GetValue_Bool("ShowLessonBranch")) {
                        Velrivel.CMSApi.MobileCMSWebservice.MobileCMSWebservice branchService = Helper.GetWebService();
                        int lessonBranchContribId;
                        // A Val10 that is no branch id leaves the title as it is.
                        if (int.TryParse(ContentObject.Val10, out lessonBranchContribId)) {
                            // This is a blocking web service call made while LoadControls runs.
                            Velrivel.CMSApi.MobileCMSWebservice.ContribContent branchContent = branchService.GetContribContentItem(lessonBranchContribId);
                            MobileCMS_DTO.GenericObjects.Branch branch = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<MobileCMS_DTO.GenericObjects.Branch>(branchContent.ContribContentObject);
                            lessonTitle = string.Format("{0} ({1})", lessonTitle, branch.Name);
                        }
                    }

                    // Lesson placeholders: {4} is the day name plus "Val2 - Val3", and {7} is
                    // Val4, or "Val4 - Val5" when Val5 is set.
                    resultString = String.Format(resultString, serverCss, Helper.HexConverter((Configuration.I.GetValue("AppColor1"))), Helper.HexConverter((Configuration.I.GetValue("AppColor5"))),
                        lessonTitle, DataHelper.GetDayString(ContentObject.Val1) + " " + ContentObject.Val2 + " - " + ContentObject.Val3, url, ContentObject.Body,
                        string.IsNullOrEmpty(ContentObject.Val5) ? ContentObject.Val4 : ContentObject.Val4 + " - " + ContentObject.Val5);
                }

                // Without a withdrawal date, {4} is the publish date and subtitle; with one, it is
                // a from–to period. The format gives the weekday name, a two-digit day, a short
                // month name and a four-digit year, in the current culture.
                if (AppSection.SectionType == ContentType.Agenda) {
                    if (!ContentObject.WithdrawalDate.HasValue) {
                        resultString = String.Format(resultString, serverCss, Helper.HexConverter((Configuration.I.GetValue("AppColor1"))), Helper.HexConverter((Configuration.I.GetValue("AppColor5"))),
                            ContentObject.Title, ContentObject.PublishDate.ToString("dddd dd MMM yyyy") + " " + ContentObject.SubTitle, url, ContentObject.Body, ContentObject.Val1);
                    } else {
                        string period = ContentObject.PublishDate.ToString("dddd dd MMM yyyy") + " - " + ContentObject.WithdrawalDate.Value.ToString("dddd dd MMM yyyy");
                        resultString = String.Format(resultString, serverCss, Helper.HexConverter((Configuration.I.GetValue("AppColor1"))), Helper.HexConverter((Configuration.I.GetValue("AppColor5"))),
                            ContentObject.Title, period + " " + ContentObject.SubTitle, url, ContentObject.Body, ContentObject.Val1);
                    }

                    // Bool1 on an agenda item adds an event mail button. Its subject adds
                    // DateString only when it is set.
                    if (ContentObject.Bool1) {
                        FindViewById(Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Visible;
                        Button btnEventMail = FindViewById<Button>(Resource.Id.contentdetail_favoritibutton);
                        btnEventMail.SetStyle_TitlebarButton();
                        btnEventMail.Visibility = ViewStates.Visible;
                        btnEventMail.Text = GetString(Resource.String.activity_retrieve);
                        btnEventMail.Click += ((object sender, EventArgs e) => {
                            try
                            {
                                Intent email = new Intent(Intent.ActionSend);
                                email.PutExtra(Intent.ExtraEmail, new string[] { Velrivel.CMSApi.Configuration.I.GetEventEmail() });
                                email.PutExtra(Intent.ExtraSubject, GetString(Resource.String.email_event_subject) + ContentObject.Title + (string.IsNullOrEmpty(DateString) ? string.Empty : " - " + DateString));
                                email.SetType("plain/text");
                                email.PutExtra(Intent.ExtraText, string.Format(GetString(Resource.String.email_event_body), Velrivel.CMSApi.Configuration.I.AppConfig.AppName));
                                StartActivity(email);
                            }
                            catch
                            {
                                Toast.MakeText(Base, GetString(Resource.String.email_problemsending), ToastLength.Short).Show();
                            }
                        });
                    }
                }

                // Article pages fill only placeholders {0} to {6}, so their templates must not use
                // a higher index, or String.Format throws.
                if (AppSection.SectionType == ContentType.Article && ContentObject != null)
                {
                    resultString = String.Format(resultString, serverCss, Helper.HexConverter((Configuration.I.GetValue("AppColor1"))), Helper.HexConverter((Configuration.I.GetValue("AppColor5"))),
                        ContentObject.Title, DateString, url, ContentObject.Body);
                }

                // Media pages put the subtitle in {4} and rebuild the image path from the Media
                // base path when a large image is set.
                if(AppSection.SectionType == ContentType.Media)
                {
        
                    if(!string.IsNullOrEmpty(ContentObject.Link1)){
                        AddVideo(ContentObject.Link1);
                    }

                    if (ContentObject.ImageLarge != null)
                    {
                        url = System.IO.Path.Combine(DataHelper.GetImageBasePath(ContentType.Media, AppSection, ContentObject, null), ContentObject.ImageLarge);
                    }
                    // Unlike the block above, this runs whether or not CacheManager.UseCaching is
                    // set.
                    url = CacheManager.I.GetCachedFileURLForHttpURL(url);

                    resultString = String.Format(resultString, serverCss, Helper.HexConverter((Configuration.I.GetValue("AppColor1"))), Helper.HexConverter((Configuration.I.GetValue("AppColor5"))),
                        ContentObject.Title, ContentObject.SubTitle, url, ContentObject.Body);

                    // An InfoForm media item, in two specific app types, gets a feedback button
                    // when Bool1 is set.
                    if (AppSection.ContentSpecificValue == ContentType.InfoForm) {
                        if (Configuration.I.AppConfig.AppType == AppType.Telkens_fenlenex || Configuration.I.AppConfig.AppType == AppType.Telkens_CaldeTro) {

                            if (ContentObject.Bool1) {
                                FindViewById (Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Visible;
                                Button btnCustomMail = FindViewById<Button> (Resource.Id.contentdetail_favoritibutton);
                                btnCustomMail.SetStyle_TitlebarButton ();
                                btnCustomMail.Visibility = ViewStates.Visible;
                                btnCustomMail.Text = GetString (Resource.String.commentsuggestions);
                                btnCustomMail.Click += ((object sender, EventArgs e) => {
                                    Intent contentfeedbackIntent = new Intent (Base, typeof(InfoFormActivity));
                                    // The item is stored as the configuration's current content
                                    // object just before the form screen starts.
                                    Configuration.I.CurrentContentObject = ContentObject;
                                    contentfeedbackIntent.PutExtra ("CustomTitle", "1");
                                    StartActivity (contentfeedbackIntent);
                                });
                            }
                        }
                    }
                }
            }

            //CHECK IF WE SHOULD SHOW THE ACTION BUTTON.

            bool ShowButton = false;
            string shareTitle = null;
            // A non-http Link1 hides the share button. An empty Link1 shows it without a share
            // link.
            var customTitle = string.IsNullOrEmpty(ContentObject.Title) ? string.Empty : " - "+ContentObject.Title;

            if (!string.IsNullOrEmpty(ContentObject.Link1))
            {
                if (ContentObject.Link1.ToLower().StartsWith("http"))
                {
                    ShowButton = true;
                    shareTitle = ContentObject.Link1;
                }
            }
            else
            {
                ShowButton = true;
            }

            // The share text is a localized message with the app name, plus " - " and the title
            // when one is set; a title "Spring sale" adds " - Spring sale". Sportshops apps use a
            // different message.
            if (ShowButton && AppSection != null)
            {
                if (Configuration.I.AppConfig.AppType == AppType.Sportshops)
                {
                    this.TitleBar.ShowActionButton_Share(string.Format(GetString(Resource.String.company_appname_wishesyoualaughter),
                                    Configuration.I.AppConfig.AppName) + customTitle, shareTitle);
                }
                else{
                    this.TitleBar.ShowActionButton_Share(string.Format(GetString(Resource.String.company_appname_sharedapp),
                                                                   Configuration.I.AppConfig.AppName) + customTitle, shareTitle);
                }
                
                // Favourites are offered only when enabled in configuration, and never for
                // WelkNieuwsItem1, AppLauncher1, Media or NewsItem.
                if (Configuration.I.GetValue_Bool("AppEnableFavorites")
                 && AppSection.SectionType != ContentType.WelkNieuwsItem1
                 && AppSection.ContentSpecificValue != ContentType.AppLauncher1
                 && AppSection.SectionType != ContentType.Media
                 && AppSection.SectionType != ContentType.NewsItem)
                {
                    
                    // Apps with branches show no favourites button for dynamic content.
                    if(Velrivel.CMSApi.Helper.AppHasBranches()== false)
                    {    
                        RefreshFavoriteButton();
                    }
                    else if(AppSection.ContentSpecificValue != ContentType.DynamicContent)
                    {
                        RefreshFavoriteButton();
                    }
                    
                }
            }

            // This repeats the marker check on the raw Body, without stripping tags or decoding,
            // so the PDF is also found for section types that skip the NewsItem/Scanner branch.
            if (ContentObject != null && ContentObject.Body != null && ContentObject.Body.StartsWith("@pdf@http://"))
            {
                urlToLoad = ContentObject.Body.Remove(0, 5);
            }

            // The hook receives the unformatted template, so a subclass builds its HTML from
            // scratch rather than from the filled version.
            string tempHtml = GetHtmlContent (template, serverCss);
            if (!string.IsNullOrEmpty(tempHtml)) {
                resultString = tempHtml;
            }
            // Templates write their own braces as square brackets so String.Format above leaves
            // them alone; turning them back into curly braces only after formatting keeps CSS and
            // script blocks intact. Any "[" or "]" in the item's own text is turned into a brace
            // too.
            resultString = resultString.Replace("[", "{");
            resultString = resultString.Replace("]", "}");

            // A "URL" extra, set when a link to a .pdf is followed in the web view, takes priority
            // over any URL found in the body.
            if(!string.IsNullOrEmpty(Intent.GetStringExtra("URL")))
            {
                urlToLoad = Intent.GetStringExtra("URL");
            }

            if (!string.IsNullOrEmpty(urlToLoad))
            {
                // The extension is the text after the last dot, lowercased. A URL ending in
                // "file.PDF" gives "pdf"; a string with no dot gives an empty extension.
                var extension = urlToLoad.Contains(".") ? urlToLoad.Substring(urlToLoad.LastIndexOf('.') + 1).ToLower() : string.Empty;
                if(extension=="pdf")
                {
                    // TempPDF is the cache file name when the item has no title.
                    string Title = "TempPDF";

                    if(ContentObject != null && !string.IsNullOrEmpty(ContentObject.Title))
                    {
                        // The file name comes from the title's hash code, so items with the same
                        // title share one cache file and overwrite it. String hash codes can also
                        // differ between runs of the process.
                        Title = string.Empty + ContentObject.Title.GetHashCode();
                    }

                    // A new WebClient is made for each load, and only its download completion
                    // handler is attached.
                    System.Net.WebClient client = new System.Net.WebClient();

                    // PdfFile is captured by both the download callback and the dialog's Yes
                    // handler, so a file set by one is seen by the other.
                    Java.IO.File PdfFile = null;

                    // DownloadAttemptComplete marks that DisplayPDF has run. ShouldStartPDF
                    // records a Yes press that came before that.
                    AtomicBoolean DownloadAttemptComplete = new AtomicBoolean(false);
                    AtomicBoolean ShouldStartPDF = new AtomicBoolean(false);
                    Object PdfRenderInst = null;

                    // CanDisplayPDF reports whether the PDF can be shown inside the app and hands
                    // out a renderer object, which is passed on to DisplayPDF.
                    bool IsPdfThru_Webkit_SDK19AndHigher = ViewHelpers.CanDisplayPDF(out PdfRenderInst, null);

                   client.DownloadDataCompleted += delegate(object sender, DownloadDataCompletedEventArgs e) {
                        // The file write runs on a pool thread, which is why DisplayPDF posts its
                        // view work to the UI thread.
                        ThreadPool.QueueUserWorkItem(state => {
                            // The download callback and the Yes button in the no-viewer dialog
                            // both lock this activity. Whichever runs first decides the outcome.
                            // If the download is still running, Yes sets ShouldStartPDF and
                            // DisplayPDF opens the file later. If the download has already
                            // finished, Yes opens it at once.
                            lock(this)
                            {
                                try
                                {
                                    // The file is saved as the external cache directory plus "/"
                                    // plus the title's hash and ".pdf", or TempPDF.pdf by default.
                                    Java.IO.File pdfFile = new Java.IO.File(Base.ExternalCacheDir + "/" + Title + ".pdf");
                                    if(!pdfFile.Exists())
                                    {
                                        pdfFile.CreateNewFile();
                                    }
                        
                                    pdfFile.SetReadable(true);
                                    pdfFile.SetWritable(true);
                                    Java.IO.FileOutputStream os = new Java.IO.FileOutputStream (pdfFile);
                                    // e.Result holds the whole PDF in memory and is written in one
                                    // call.
                                    os.Write(e.Result);
                                    os.Close();
                                    PdfFile = pdfFile;
                                    //Save the full path string in preferences, so it can be accessed from within the WebViewPageActivity base class.
                                    Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                                    Velrivel.CMSApi.UserDataHelper.Prefs_PutString("PathPdf", PdfFile.AbsoluteFile.AbsolutePath);
                                    Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
                                    Console.WriteLine("PDF file Downloaded successfully");
                                }
                                catch(Exception ex)
                                {
                                    Console.WriteLine("PDF download failed: " + ex.Message);
                                    // A failed write returns before DisplayPDF, so
                                    // DownloadAttemptComplete stays false.
                                    return;
                                }
                                DisplayPDF(PdfFile, urlToLoad, DownloadAttemptComplete, ShouldStartPDF, PdfRenderInst);
                            }
                        });
                    };
                    
                    // PreceivedUrl names a file path on the device; when it is set, no download
                    // happens and that file goes straight to DisplayPDF.
                    string pdfPath = this.Intent.GetStringExtra("PreceivedUrl");
                    if (string.IsNullOrEmpty(pdfPath))
                    {
                        client.DownloadDataAsync (new System.Uri(urlToLoad));
                    }
                    else
                    {
                        PdfFile = new Java.IO.File(pdfPath);
                        // This call runs before the dialog below is built, so the completion flag
                        // is already true when Yes is pressed, and Yes opens the file at once.
                        DisplayPDF(PdfFile, urlToLoad, DownloadAttemptComplete, ShouldStartPDF, PdfRenderInst);
                    }

                    // Devices that cannot render the PDF in the app get a yes/no dialog: Yes opens
                    // it outside the app, and No closes this screen.
                    if (!IsPdfThru_Webkit_SDK19AndHigher)
                    {
                        var builder = new Android.App.AlertDialog.Builder (Base);
                        builder.SetPositiveButton (GetString(Resource.String.yes), delegate {
                            lock(this)
                            {
                                // When the download is not finished, this only records the wish to
                                // open it. The check below then sees the flag as true and skips
                                // the direct open, leaving it to DisplayPDF.
                                if (!DownloadAttemptComplete.Get())
                                {
                                    ShouldStartPDF.Set(true);
                                }
                            }
                            if(!ShouldStartPDF.Get())
                            {
                                if (PdfFile != null) {
                                    OpenPDFFile (PdfFile);
                                } else {
                                    Utils.OpenPDFTroughURL(BaseAsActivity, urlToLoad);
                                }
                            }
                        });
                        builder.SetNegativeButton (GetString(Resource.String.no), delegate {

                            // No closes this screen.
                            this.Finish();
                        });

                        var dialog = builder.Create();
                        dialog.SetMessage (GetString(Resource.String.pdf4j_cannot_display_message));
                        DialogHelper.StyleAndShowDialog(dialog);
                    }
                }

                // Any URL to load, PDF or not, is loaded into the web view right away, and the PDF
                // path replaces it once rendering starts.
                webView.LoadUrl(urlToLoad);
            }
            else if (AppSection == null || !string.IsNullOrEmpty(AppSection.DesignDetailTemplate))
            {
                // With no URL, the filled template is shown; without a section, the infodetail1
                // template read above.
                webView.LoadDataWithBaseURL(null, resultString, "text/html", "UTF-8", null);
            }
            else
            {
                // With no URL and no design template there is nothing to show, so the web view is
                // hidden.
                webView.Visibility = ViewStates.Gone;
            }

            // Extra buttons are added last, after the page content is set up.
            LoadExtraButtons();
        }

        /// <summary>
        /// The bar is shown for lessons with a third-party account connection, or when lesson
        /// e-mail is enabled.
        /// </summary>
        private bool ShouldShouldShowButtonsBar(){
            ContribConnection connection = AccountIntegrationHelper.GetContribConnectionForLesson(ContentObject);
            if(connection!=null && AccountIntegrationHelper.HasThirdPartyType(AppSection)){
                return true;
            }
            if (Configuration.I.GetValue_Bool("CustomerLessonEmail"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the lesson flag read here is on. CanRegister then asks the server whether the
        /// lesson is bookable, and the lesson mail button gets the start animation.
        /// </summary>
        private bool HasToCheckServerToCheckRegistration{
            get{
                if (Configuration.I.GetValue_Bool("VelrivelLesson"))
                {
                    return true;
                }
                return false;
            }
        }

        // This is called once when the ContentDetailActivity.LoadControl is called when the ContentObject is set.
        async Task<bool> CanRegister(){
            //DEZE FUNCTIE VOORZIET ENKEL DE BOOLEAN!!!
            //DIT IS DE PRE-CHECK VOOR ALLE DATA
            if (HasToCheckServerToCheckRegistration) {

                // Starts unsignalled, so WaitOne below blocks until the service callback calls
                // Set.
                ManualResetEvent oSignalEvent = new System.Threading.ManualResetEvent (false);
                // RetVal stays false unless the server answers without error and with at least one
                // item, so a failed or empty lookup hides the booking button.
                bool? RetVal = false;//Turn to false.
                // The completion event of this client is hooked below, before the request is sent.
                MobileCMSServiceReference.MobileCMSServiceClient service = Velrivel.CMSApi.Helper.GetWcfService();
                //1. FIND THE ITEM
                var connection = ContentObject.ContribConnections.Find(
                    m => m.ContentType.Equals(ContentType.GymTrainingsTimes));
                //2. Get the item
                MobileCMSServiceReference.GetContribContentItemsRequest myIDsRequest = new MobileCMSServiceReference.GetContribContentItemsRequest() {
                    AppId = Velrivel.CMSApi.Configuration.I.AppConfig.AppId
                };
                //2. BUILD A REQUEST
                myIDsRequest.BranchId = null;
                // Only the content id and type identify the item; the branch and section fields
                // stay null.
                myIDsRequest.SectionId = null;
                myIDsRequest.ContextSectionId = null;
                // Find returns null when the item has no GymTrainingsTimes connection, and reading
                // connection.ContribId then throws. The ContinueWith in LoadControls reads
                // registerTask.Result, which rethrows that fault.
                myIDsRequest.ContentIds = new int[] { connection.ContribId };
                myIDsRequest.ContentType = MobileCMS_DTO.ContentType.GymTrainingsTimes;
                // The request hash is computed from the content type's name followed by the app
                // id.
                myIDsRequest.Hash = Velrivel.CMSApi.Helper.PasswordHash(myIDsRequest.ContentType.ToString() + myIDsRequest.AppId);
                //Asynchronous Building and callback
                service.GetContribContentItemsCompleted += delegate(object sender, MobileCMSServiceReference.GetContribContentItemsCompletedEventArgs e) {
                    //4. DOOR DIT TE ASYNCHROON ZULLEN WE MOETEN WACHTEN OP HET RESULTAAT DAARVOOR HET RESULTAAT WEER EEN BOOL TERUGGEVEN.
                    //MET BEHULP VAN HET MANUALRESETEVENT
                    if (e.Error == null)
                    {
                        var items = e.Result.Content;
                        if (items.Length > 0)
                        {
                            // Only the first returned item is read, and its Bookable flag becomes
                            // the result.
                            var item = items[0];
                            var obj = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<MobileCMS_DTO.GymObjects.GymTraining>(item.Object);
                            RetVal = obj.Bookable;
                        }
                    }
                    oSignalEvent.Set();
                };
                //3. Request data from the Server
                service.GetContribContentItemsAsync(myIDsRequest);
                // This blocks the calling thread until the service callback calls Set. It only
                // works because LoadControls runs this from a ThreadPool work item; awaited on the
                // UI thread it would hang the screen. If the callback never runs, this never
                // returns.
                oSignalEvent.WaitOne();// Block TIL we got the result!
                //5. Nu we het resultaat hebben, kan de object weer door.
                return RetVal.Value;
            } else {

                // Without the server check, a lesson connection together with a third-party
                // section type is enough to allow booking.
                var connection = AccountIntegrationHelper.GetContribConnectionForLesson (ContentObject);
                // If a connection with the account type gym exists we are required to show the bookingbutton.
                if(connection!=null && AccountIntegrationHelper.HasThirdPartyType(AppSection)){
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Loads the extra buttons. This should be done in a new screen. It doest neccesseraly belong here,
        /// but its shown as a shortcut.
        /// </summary>
        void LoadExtraButtons()
        {
            if (AppSection == null)
            {
                return;
            }
            // Agenda items get an add-to-calendar button that first asks for confirmation.
            if (AppSection.SectionType == ContentType.Agenda)
            {
                FindViewById(Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Visible;
                Button btnAddReminder = FindViewById<Button>(Resource.Id.contentdetail_insuranceSAFschadeButton);
                btnAddReminder.SetStyle_TitlebarButton();
                btnAddReminder.Visibility = ViewStates.Visible;
                btnAddReminder.Click += ((object sender, EventArgs e) =>
                {
                    /**** DIALOG ****/
                    DialogHelper.ShowConfirmationDialog(Base, GetString(Resource.String.app_manualmsg), () =>
                    {
                        Java.Util.Calendar beginTime_cal = Java.Util.Calendar.Instance;
                        var dateTime = ContentObject.PublishDate;
                        // Java months count from zero, so a .NET month of 3 (March) becomes 2. The
                        // begin and end times are equal, and the event is marked all day.
                        beginTime_cal.Set(dateTime.Year, dateTime.Month - 1, dateTime.Day, dateTime.Hour, dateTime.Minute);
                        long beginTime = beginTime_cal.TimeInMillis;


                        Java.Util.Calendar endTime_cal = Java.Util.Calendar.Instance;
                        endTime_cal.Set(dateTime.Year, dateTime.Month - 1, dateTime.Day, dateTime.Hour, dateTime.Minute);
                        long endTime = endTime_cal.TimeInMillis;
                        Intent intent = new Intent(Intent.ActionEdit);
                        // An edit intent with the event item type lets a calendar app open its
                        // event editor, filled from the extras below.
                        intent.SetType("vnd.android.cursor.item/event");
                        intent.PutExtra("title", ContentObject.Title);
                        intent.PutExtra("beginTime", beginTime);
                        intent.PutExtra("endTime", endTime);
                        intent.PutExtra("allDay", true);
                        // The description is the title, plus " - " and the subtitle when set;
                        // "Open day" with subtitle "Hall B" gives "Open day - Hall B".
                        intent.PutExtra("description", ContentObject.Title + (string.IsNullOrEmpty(ContentObject.SubTitle) ? string.Empty : " - " + ContentObject.SubTitle));
                        StartActivity(intent);
                    });
                });
            }
        }

        /// <summary>
        /// Runs once the file is available: from the download callback under the lock, or directly
        /// for a local file. It marks the attempt complete, then either opens the file externally
        /// if Yes was already pressed, or renders it in the web view on the UI thread.
        /// </summary>
        private void DisplayPDF(Java.IO.File PdfFile, string urlToLoad, AtomicBoolean DownloadAttemptComplete,AtomicBoolean ShouldStartPDF, Object  PdfRendererinst = null)
        {
            //check if it's not null
            bool IsPdfThru_Webkit_SDK19AndHigher = !(PdfRendererinst == null);

            if (!IsPdfThru_Webkit_SDK19AndHigher)
            {
                Object rendererCheck = null;
                IsPdfThru_Webkit_SDK19AndHigher = ViewHelpers.CanDisplayPDF(out rendererCheck, null);
            }

            // This is set before ShouldStartPDF is read, so that once the flag is true a later Yes
            // press opens the file itself instead of waiting for a callback that has already
            // passed.
            DownloadAttemptComplete.Set(true);
            if (!IsPdfThru_Webkit_SDK19AndHigher)
            {
                Console.WriteLine("This device cannot open PDFs. Opening it externally when allowed..");

                if (ShouldStartPDF.Get())
                {
                    RunOnUiThread(()=>{
                        if (PdfFile != null) {
                            OpenPDFFile (PdfFile);
                        } else {
                            Utils.OpenPDFTroughURL(BaseAsActivity, urlToLoad);
                        }
                    });
                }
            }
            else
            {
                Console.WriteLine("This device can open PDFs. Opening pdf in app..");
                RunOnUiThread(() =>
                    {
                        // The in-app path draws the file into this screen's web view, with the
                        // renderer passed through unchanged.
                        ViewHelpers.DisplayPDF_AndroidLAndHigher(BaseAsActivity, this.FindViewById<WebView>(Resource.Id.contentdetail_webview), PdfFile, urlToLoad, true, PdfRendererinst);
                    });
            }
        }

        /// <summary>
        /// Hands the file to an external viewer through a file URI. NoHistory keeps the viewer out
        /// of the back stack once the user leaves it.
        /// </summary>
        private void OpenPDFFile(Java.IO.File File)
        {
            Console.WriteLine("Opening PDF From file");
            Intent intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(Android.Net.Uri.FromFile(File), "application/pdf" );
            intent.SetFlags(ActivityFlags.NoHistory);
            // Request code 100 closes this screen when the external viewer returns, so the user
            // does not come back to an empty page.
            StartActivityForResult(intent,100);
            return;
        }

        public override void OnActivityResult(int RequestID, int ResultID, Intent Data)
        {
            base.OnActivityResult(RequestID, ResultID, Data);
            // Other request codes leave this screen open.
            if (RequestID == 100)
            {
                Finish();
            }
        }
            


        public override void OnStart()
		{
			base.OnStart();
		}

        public override void OnStop()
        {
            // The base class stops first, then the preference flags are reset in one edit.
            base.OnStop();

            UserDataHelper.Prefs_StartEdit();
            UserDataHelper.Prefs_PutBool("SkipPutShare", false);
            UserDataHelper.Prefs_PutBool("PutPDFInShare", false);
            UserDataHelper.Prefs_EndEdit();
        }

        /// <summary>
        /// After the base teardown, the web view's history and cache, including files on disk, are
        /// cleared before the share flags are reset.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            WebView webView = FindViewById<WebView> (Resource.Id.contentdetail_webview);
            webView.ClearHistory();
            webView.ClearCache(true);

            UserDataHelper.Prefs_StartEdit();
            UserDataHelper.Prefs_PutBool("SkipPutShare", false);
            UserDataHelper.Prefs_PutBool("PutPDFInShare", false);
            UserDataHelper.Prefs_EndEdit();
        }



        /// <summary>
        /// Web view client for this screen. It runs the start animation once and decides where
        /// clicked links go.
        /// </summary>
        public class WebClient : WebViewPageActivity.WebBrowserClient
        {
            bool Shown;
            private Activity context;
            BaseVelrivelActivity Activity;

            /// <summary>
            /// The package name falls back to the application's when no context is given. For PDF
            /// links, BaseActivity must be a ContentDetailActivity, because
            /// ShouldOverrideUrlLoading casts it to that type.
            /// </summary>
            public WebClient(Activity context, BaseVelrivelActivity BaseActivity)
                :base(context, context != null ? context.PackageName : Application.Context.PackageName, BaseActivity)
            {
                this.context = context;
                Activity = BaseActivity;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                // Each finished page calls this, and RunStartAnimation decides whether to act.
                RunStartAnimation();
            }

			public override bool ShouldOverrideUrlLoading(WebView view, string url)
			{
				// Links ending in .pdf open in a new copy of this activity, which gets the URL and
				// the serialized section. Other links leave the app, with a confirmation unless
				// the app flags skip it.
				if (url.ToLower().EndsWith(".pdf")) 
				{
					
					var DocumentActivityIntent = new Intent(this.context, typeof(ContentDetailActivity));
					DocumentActivityIntent.PutExtra("URL", url);
					// The new screen's OnCreate deserializes this section instead of looking one
					// up by id.
					string AppSectionSerialized = MobileCMS_DTO.Helpers.ObjectSerializer.SerializeObject<MobileCMS_DTO.Objects.AppSection>((Activity as ContentDetailActivity).AppSection);
					DocumentActivityIntent.PutExtra("AppSection", AppSectionSerialized);
					this.context.StartActivity(DocumentActivityIntent);
				} 
				else 
				{
					Intent intent = new Intent (Intent.ActionView, Android.Net.Uri.Parse (url));
                    // Two app flags open the link directly, without the leave-app confirmation.
                    if (Velrivel.CMSApi.Configuration.I.GetValue("TelbeRexApp") == "1" || Velrivel.CMSApi.Configuration.I.GetValue("LannoVexApp") == "1")
                    {
                        this.context.StartActivity(intent);
                    } else
                    { 
                        DialogHelper.ShowConfirmationDialog (this.context, ResourceHelper.GetString (this.context, Resource.String.webview_leaveapp), () => {
						    this.context.StartActivity(intent);
					    });
                    }
				}

				// Returning true in every case stops the web view from loading the link itself.
				return true;            
			}

            private void RunStartAnimation()
            {
                // The start animation runs only on the first page finish, because later
                // navigations also call OnPageFinished.
                if (!Shown)
                {
                    Shown = true;
                    WebView webview = context.FindViewById<WebView>(Resource.Id.contentdetail_webview);
                    // The animation plays only when the intent extra StartedFromActivityGroup is
                    // the string "1".
                    if (context.Intent.GetStringExtra("StartedFromActivityGroup") == "1")
                    {
                        FeedbackHelper.DoStartAnimation(this.context, webview, 0.7f);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the favourite-slot button into a booking button. Yes in its confirmation stores
        /// the item as the configuration's current content object and starts the lesson signup
        /// screen with the section id and the third-party type.
        /// </summary>
        public void InitButtonBookLesson()
        {
            FindViewById (Resource.Id.contentdetail_titelbuttonbar).Visibility = ViewStates.Visible;
            Button btnAddReminder = FindViewById<Button>(Resource.Id.contentdetail_favoritibutton);

            btnAddReminder.Text = GetString (Resource.String.app_booking);
            btnAddReminder.SetStyle_TitlebarButton();
            btnAddReminder.Visibility = ViewStates.Visible;
            btnAddReminder.Click += ((object sender, EventArgs e) =>
            {
                    /**** DIALOG ****/
                Android.App.AlertDialog.Builder builder1 = new Android.App.AlertDialog.Builder(Base);
                builder1.SetMessage(GetString(Resource.String.gang_BookLessonConfirmation));
                builder1.SetTitle(GetString(Resource.String.activity_retrieve));
                builder1.SetIcon(Android.Resource.Drawable.IcDialogAlert);
                builder1.SetPositiveButton(GetString(Resource.String.yes), (snd, eve) => {
                    var GymIntent = new Intent(Base, typeof(GymLessonSignupActivity));
                    Configuration.I.CurrentContentObject = ContentObject;
                    GymIntent.PutExtra("SectionId",Intent.GetStringExtra("SectionId"));
                    // The third-party type is sent as its int value.
                    GymIntent.PutExtra("GymThirdPartyType",(int)AccountIntegrationHelper.GetThirdPartyType(AppSection));
                    GymIntent.PutExtra("CustomTitle","1");
                    StartActivity(GymIntent);
                });
                // No only closes the dialog.
                builder1.SetNegativeButton(GetString(Resource.String.dialog_no), (snd, eve) => { });
                DialogHelper.StyleAndShowDialog(builder1);
                /**** DIALOG ****/
            });
        }

        #region ButtonActions

        /// <summary>
        /// Handles the visibility and view of the RefreshFavoriteButton.
        /// It might hide one of the button and show the right one.
        /// </summary>
        private void RefreshFavoriteButton()
        {
            // These ids let the add and remove buttons replace each other in the title bar. Each
            // tap rebuilds them through this method after the favourite list changes.
            int FavoriteListAdd = 100;
            int FavoriteListRemove = 101;
            // This local shadows the base member and holds the section's own id. It is captured
            // with the item, so the callbacks act on the values from this call.
            string SectionId = AppSection.Id;
            MobileCMS_DTO.ContentObject CurrentItem = ContentObject;
            bool IsFavoritedTask = FavoritesManager.IsFavorited(Base, SectionId, CurrentItem);
                // continueing after when we know if it is a favorited item or not
            if (!IsFavoritedTask)
            {
                // add as favorite
                this.TitleBar.ShowActionButton (GetString (Resource.String.dialog_addasfavorite), Resource.Drawable.fav_unselected, (a) => {//add favorite
                    DialogHelper.ShowConfirmationDialog (Base, GetString (Resource.String.dialog_addasfavorite_message), () => {
                        FavoritesManager.MakeFavorite (Base, CurrentItem, SectionId);
                        this.RefreshFavoriteButton ();
                        Toast.MakeText (Base, GetString (Resource.String.dialog_addasfavorite_confirmation), ToastLength.Short).Show ();    
                    });
                }, FavoriteListAdd, 2);
                // Hiding the other id leaves only one favourite button in the bar.
                this.TitleBar.HideActionButton (FavoriteListRemove);
            }
            else
            {
                // unfavorite from favorites
                this.TitleBar.ShowActionButton (GetString (Resource.String.dialog_removefavorite), Resource.Drawable.fav_selected, (a) => {//remove favorite
                    DialogHelper.ShowConfirmationDialog (Base, GetString (Resource.String.dialog_removefavorite_message), () => {
                        FavoritesManager.RemoveFavorite (Base, CurrentItem, SectionId);
                        this.RefreshFavoriteButton ();
                        Toast.MakeText (Base, GetString (Resource.String.dialog_removefavorite_confirmation), ToastLength.Short).Show ();    
                    });
                }, FavoriteListRemove, 2);
                // The add button is hidden while the remove button is shown.
                this.TitleBar.HideActionButton (FavoriteListAdd);
            }
        }
        #endregion
    }
}
