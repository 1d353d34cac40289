/*
 * Lets the user find a container app by typing a search term or by scanning a QR code, then starts
 * InAppActivity with the chosen app id. A typed search goes through StartSearch, which moves the
 * search bar once and calls LoadData. LoadData shows a placeholder row, queries the WCF service
 * asynchronously and rebinds the list with a new SchoolListAdapter on the UI thread. A QR scan
 * with the configured custom URI prefix has the prefix stripped, and the rest goes to
 * LoadAppConfigWithAppSecret as an app secret. That method maps the returned config with
 * AutoMapper and hands it back on the UI thread, where a matching AppType opens a launch dialog.
 * SearchBarIsOnTop is the state shared between searches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using System.IO;
using Java.Lang;
using ZXing;
using ZXing.Mobile;
using Android.Graphics.Drawables;
using Android.Content.PM;

using Velrivel.InBeacon;
using Velrivel.Core.PCL;
using Velrivel.Core.Droid;
using MobileCMS_DTO.Objects;
using Velrivel.CMSApi;

namespace CMSApp
{
    [Activity (Label = "InAppSearchActivity", Theme = "@style/CustomThemeLight")]			
    public class InAppSearchActivity : Activity
    {

        #region Properties
        /// <summary>
        /// Both fonts are loaded from assets in OnCreate, before the layout is set.
        /// </summary>
        Typeface typeface_OpenSans_Regular;
        Typeface typeface_OpenSans_Light;

        /// <summary>
        /// Becomes true only when the first search animation ends. While it is true, later searches
        /// skip the animation, so the bar keeps the layout it was given then.
        /// </summary>
        public bool SearchBarIsOnTop = false;
        /// <summary>
        /// A new starter is created each time a scanned app is launched.
        /// </summary>
        ActivityStarter ActStarter;
        #endregion
        #region Methods
        /// <summary>
        /// Runs from both the search button and the keyboard's editor action, so both paths behave
        /// the same.
        /// </summary>
        public void StartSearch()
        {
            EditText textView_searchAddress = FindViewById<EditText>(Resource.Id.searchActivity_textview_homeActivity);

            // A fresh animation object is loaded on each call, so each AnimationEnd handler below
            // is attached to its own instance.
            Animation animationDown = AnimationUtils.LoadAnimation(BaseContext, Resource.Animation.abc_grow_fade_in_from_bottom);
            LinearLayout searchBar_inner = FindViewById<LinearLayout>(Resource.Id.layout_for_schoolListItem);
            ImageView qrcode = this.FindViewById<ImageView>(Resource.Id.imageview_launchQRCodeScanner);
            TextView introText = FindViewById<TextView>(Resource.Id.inAppSearch_textView_intro);
            ListView schoolListview = FindViewById<ListView>(Resource.Id.inAppSearch_listview_schoolResults);

            // Only an empty field is rejected. Text made of spaces still passes and is sent as the
            // search term.
            if (textView_searchAddress.Text.Length < 1)
            {
                Toast.MakeText(BaseContext, "Voer een app naam of locatie in", ToastLength.Short).Show();
            }
            else
            {
                // Only the first search animates. If the animation is skipped, its AnimationEnd
                // handler never fires, and the bar keeps the layout set by the first search.
                if(!SearchBarIsOnTop){
                    searchBar_inner.StartAnimation(animationDown);
                }
                // The QR button is hidden as soon as a search runs. Nothing in this file makes it
                // visible again.
                qrcode.Visibility = ViewStates.Gone;

                // The service request starts right away and does not wait for the animation to
                // finish.
                LoadData(textView_searchAddress.Text);

                // When the animation finishes, the bar takes the full width with a top margin, and
                // the result list replaces the intro text.
                animationDown.AnimationEnd += (sender, e) =>
                {
                    SearchBarIsOnTop = true;

                    RelativeLayout.LayoutParams llp = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    // SetMargins takes left, top, right and bottom in pixels, so this is a
                    // 20-pixel top margin, not 20dp.
                    llp.SetMargins(0, 20, 0, 0);
                    searchBar_inner.LayoutParameters = llp;

                    schoolListview.Visibility = ViewStates.Visible;
                    introText.Visibility = ViewStates.Gone;
                };
            }
        }
        #endregion

        #region LifeCycle
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "bundle")]
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Android requires window features to be requested before SetContentView, so this call
            // must stay above it.
            RequestWindowFeature(WindowFeatures.NoTitle);

            typeface_OpenSans_Regular = Typeface.CreateFromAsset(BaseContext.Assets, "fonts/OpenSans-Regular.ttf");
            typeface_OpenSans_Light = Typeface.CreateFromAsset(BaseContext.Assets, "fonts/OpenSans-Light.ttf");

            // Every FindViewById below depends on this layout being set first.
            SetContentView(Resource.Layout.inAppSearch);

            ProgressBar progress = FindViewById<ProgressBar>(Resource.Id.inAppSearch_progressBar);
            progress.IndeterminateDrawable.SetColorFilter(new Color(255, 255, 255), PorterDuff.Mode.Multiply);

            // This is the title view inAppSearch_textView_introText. StartSearch hides a different
            // view, inAppSearch_textView_intro, which is `body` here.
            TextView introText = FindViewById<TextView>(Resource.Id.inAppSearch_textView_introText);
            introText.Typeface = typeface_OpenSans_Light;

            EditText textView_searchAddress = FindViewById<EditText>(Resource.Id.searchActivity_textview_homeActivity);
            Animation animationDown = AnimationUtils.LoadAnimation(BaseContext, Resource.Animation.abc_grow_fade_in_from_bottom);

            LinearLayout topbar = FindViewById<LinearLayout>(Resource.Id.inAppSearch_topBar);
            LinearLayout searchBar_inner = FindViewById<LinearLayout>(Resource.Id.layout_for_schoolListItem);
            LinearLayout searchBar = FindViewById<LinearLayout>(Resource.Id.layout_for_searchlistItem);


            ImageView qrcode = this.FindViewById<ImageView>(Resource.Id.imageview_launchQRCodeScanner);
            qrcode.SetImageResource(Resource.Drawable.QRCode);

            ListView schoolListview = FindViewById<ListView>(Resource.Id.inAppSearch_listview_schoolResults);
            ImageView btnSearchImg = FindViewById<ImageView>(Resource.Id.searchActivity_imageview_btnSearch_homeActivity);
            btnSearchImg.SetImageResource(Resource.Drawable.searchButtonImg);

            // The button and the editor action both call StartSearch, so the empty-text check
            // applies to both.
            btnSearchImg.Click += new EventHandler(delegate {
                StartSearch();
            });

            TextView body = FindViewById<TextView>(Resource.Id.inAppSearch_textView_intro);

            // The title and intro texts come from configuration values, not from string resources.
            introText.SetText(Configuration.I.GetValue("SearchTitle"), TextView.BufferType.Normal);
            body.SetText(Configuration.I.GetValue("SearchIntro"), TextView.BufferType.Normal);

            // Any editor action, such as the keyboard's search or done key, starts a search. The
            // action id is not checked.
            textView_searchAddress.EditorAction += delegate(object sender, TextView.EditorActionEventArgs e) {
                StartSearch();
            };

            qrcode.Click += async delegate {

                MobileBarcodeScanner scanner = new MobileBarcodeScanner();
                scanner.CancelButtonText = GetString(Resource.String.cancel);

                // Awaits the camera scan. A cancelled scan gives a null result.
                ZXing.Result result = await scanner.Scan();

                // Only QR_CODE results go further. A cancelled scan or another barcode format ends
                // the handler without any message.
                if (result != null && result.BarcodeFormat == ZXing.BarcodeFormat.QR_CODE)
                {
                    if (!System.String.IsNullOrEmpty(result.Text))
                    {
                        string customUriName = Configuration.I.GetValue("CustomUriName");
                        string customUriNameLower = customUriName + "://";

                        // Non-empty text without the prefix, or an empty CustomUriName, ends the
                        // handler with no message.
                        if (!System.String.IsNullOrEmpty(customUriName) && result.Text.ToLower().StartsWith(customUriNameLower))
                        {
                            // The load overlay is shown before the request starts. It is dismissed
                            // first in the callback, on both success and failure.
                            ShowLoadView();
							string appsecret = result.Text.Replace (customUriNameLower, System.String.Empty);

							// The callback runs on the UI thread, so DismissLoadView and the
							// alerts can touch views directly.
							LoadAppConfigWithAppSecret(appsecret, (config) => {

                                DismissLoadView();
                                if (config == null){
                                    
                                    ShowQRFailedAlert();

                                }else if (config.AppType == Configuration.I.AppConfig.AppType){

									// This ContainerApp only carries the id, name and location
									// into the dialog text and the launch intent.
									MobileCMSServiceReference.ContainerApp app = new MobileCMSServiceReference.ContainerApp();
									app.AppId = config.AppId;
									app.Name = config.FullName;
									app.Location = config.Location;

									var alertDialog = new AlertDialog.Builder(this).Create();

									alertDialog.SetTitle(Configuration.I.GetValue("AppLoadTitle"));
									// AppLoadIntro is a format string: {0} receives the app name
									// and {1} its location.
									alertDialog.SetMessage(System.String.Format(Configuration.I.GetValue("AppLoadIntro"), app.Name, app.Location));
									alertDialog.SetButton(GetString(Resource.String.launch), (zender, ez) => {
                                        Intent appIntent = new Intent(this, typeof(InAppActivity));
                                        appIntent.PutExtra("appidIntent", app.AppId);

                                        // The launch passes the app id as "appidIntent". Finish
                                        // then removes this search screen from the back stack.
                                        ActStarter = new ActivityStarter(this);
                                        ActStarter.StartActivity(appIntent);
                                        Finish();
									});

									// The cancel button has an empty handler, so it only closes
									// the dialog.
									alertDialog.SetButton2(GetString(Resource.String.cancel), (xender, ex) => {
									});

									RunOnUiThread(() => {
										DialogHelper.StyleAndShowDialog(alertDialog);
									});

								}else{
									ShowQRFailedAlert();
								}
							});
						}
					}else{
						// Reached when the scanned QR text is empty.
						ShowQRFailedAlert();
					}
				}
			};

        }

        /// <summary>
        /// Shows the loading overlay. It is paired with DismissLoadView, which sets it to Gone so
        /// it takes no layout space.
        /// </summary>
        public void ShowLoadView()
        {
            LinearLayout loadLayout = FindViewById<LinearLayout>(Resource.Id.inAppSearch_layout_load);
            loadLayout.Visibility = ViewStates.Visible;
        }
        public void DismissLoadView()
        {
            LinearLayout loadLayout = FindViewById<LinearLayout>(Resource.Id.inAppSearch_layout_load);
            loadLayout.Visibility = ViewStates.Gone;
        }
        /// <summary>
        /// Calls inside this class resolve to this method, which reads the string through
        /// ResourceHelper with BaseContext.
        /// </summary>
        public string GetString(int resId)
        {
            return ResourceHelper.GetString(BaseContext, resId);   
        }
        #endregion

        #region DataConversion
        /// <summary>
        /// Builds a new AutoMapper configuration on every call. It registers maps for the nested
        /// types so the whole config graph can be mapped; a nested type without a map here makes
        /// Map fail at runtime. A null source maps to null, which the caller checks for.
        /// </summary>
        public AppConfig ConvertAppConfig(MobileCMSServiceReference.AppConfig config)
        {
            var mapperConfig = new AutoMapper.MapperConfiguration(mapper =>
            {
                mapper.CreateMap<MobileCMSServiceReference.AppConfig, AppConfig>();
                mapper.CreateMap<MobileCMS_DTO.Objects.KeyValue, KeyValue>();
                mapper.CreateMap<MobileCMS_DTO.Objects.AppSection, AppSection>();
                mapper.CreateMap<MobileCMSServiceReference.WPItemInfo, WPItemInfo>();
                mapper.CreateMap<MobileCMSServiceReference.WebsiteConfig, WebsiteConfig>();
                mapper.CreateMap<MobileCMSServiceReference.MobileAppConfig, MobileAppConfig>();
                mapper.CreateMap<MobileCMSServiceReference.MobileAppConfig.AppSliderData, MobileAppConfig.AppSliderData>();
                mapper.CreateMap<MobileCMSServiceReference.WebsiteConfig.SliderData, WebsiteConfig.SliderData>();
                mapper.CreateMap<MobileCMSServiceReference.WebsiteConfig.SliderData.SliderItem, WebsiteConfig.SliderData.SliderItem>();
                mapper.CreateMap<MobileCMSServiceReference.WebsiteConfig.CallToAction, WebsiteConfig.CallToAction>();
                mapper.CreateMap<MobileCMSServiceReference.AppConfig.BranchFbData, AppConfig.BranchFbData>();
            });

            // The mapper is created from this configuration each time and is not kept between
            // calls.
            var mapper = mapperConfig.CreateMapper();

            return mapper.Map<MobileCMSServiceReference.AppConfig, AppConfig>(config);

        }
        #endregion

        #region LoadData
        /// <summary>
        /// Gets a new service client for each call and subscribes to its completion before sending
        /// the request. The action runs once, on the UI thread: with null on a service error or a
        /// null mapped config, otherwise with the mapped AppConfig.
        /// </summary>
        public void LoadAppConfigWithAppSecret(string appsecret, Action<AppConfig> action)
        {
            MobileCMSServiceReference.MobileCMSServiceClient wcfService = DataHelper.GetWcfService();

            wcfService.GetAppConfigByAppSecretCompleted += (sender, e) => {
                if (e.Error != null)
                {
                    // The error is only written to the console. The caller sees just a null
                    // config.
                    Console.WriteLine(e.Error.ToString());
                    RunOnUiThread(() => {
                        action.Invoke(null);
                    });
                }
                else
                {
                    // If the service returns a null Config, action is invoked with null so the
                    // caller can dismiss the load view and show the failure.
                    MobileCMSServiceReference.AppConfig configWS = e.Result.Config;
                    AppConfig config = ConvertAppConfig(e.Result.Config);

                    // The two checks below are exact opposites, so exactly one invocation of the
                    // action is posted.
                    if (config == null)
                    {
                        RunOnUiThread(() => {
                            action.Invoke(null);
                        });
                    }
                    if (config != null)
                    {
                        RunOnUiThread(() => {

                            action.Invoke(config);

                        });
                    }
                }   
            };

            // The request is sent only after the completion handler is attached, so the handler is
            // in place before any completion can be raised.
            MobileCMSServiceReference.GetAppConfigByAppSecretRequest req = new MobileCMSServiceReference.GetAppConfigByAppSecretRequest();
            req.AppSecret = appsecret;
            wcfService.GetAppConfigByAppSecretAsync(req);
        }
        /// <summary>
        /// The toast is posted through RunOnUiThread, so this method can be called from any thread.
        /// </summary>
        private void ShowQRFailedAlert()
        {
            string error = "QR Code scan mislukt, We hebben geen QR code kunnen vinden, opzoeken van de app is niet gelukt. Probeer opnieuw met een valide QR Code";
            RunOnUiThread(() => {
                Toast.MakeText(BaseContext, error, ToastLength.Long).Show();
            });
        }
        /// <summary>
        /// One list instance, `items`, is shared by the placeholder step and the completion
        /// handler. Each update replaces the adapter with a new SchoolListAdapter over that same
        /// list. Placeholder rows use AppId -1, and SchoolListAdapter recognizes them by their
        /// exact Name text.
        /// </summary>
        public void LoadData(string searchString)
        {
            MobileCMSServiceReference.MobileCMSServiceClient wcfService = DataHelper.GetWcfService();

            List<MobileCMSServiceReference.ContainerApp> items = new List<MobileCMSServiceReference.ContainerApp>();

            // Shows a single "loading" row until the service replies.
            RunOnUiThread(() => {
                items.Add(new MobileCMSServiceReference.ContainerApp() { Name = "Bezig met laden", AppId = -1 });
                ListView schoolList = (ListView)FindViewById(Resource.Id.inAppSearch_listview_schoolResults);
                schoolList.Adapter = new SchoolListAdapter(this, items);
            });

            wcfService.SearchForContainerAppsCompleted += (sender, e) => {
                // The list is cleared directly on the completion callback, while the adds below
                // are posted to the UI thread.
                items.Clear();

                if (e.Error != null)
                {
                    RunOnUiThread(() => {
                        System.Console.WriteLine(e.Error.ToString());
                        // A service error shows a single "no results" row rather than the error
                        // itself.
                        items.Add(new MobileCMSServiceReference.ContainerApp() { Name = "Geen resultaten gevonden", AppId = -1 });
                        ListView schoolList = (ListView)FindViewById(Resource.Id.inAppSearch_listview_schoolResults);
                        schoolList.Adapter = new SchoolListAdapter(this, items);
                    });
                }
                else
                {
                    // A null result or list is treated as "no results".
                    if (e.Result == null || e.Result.AppList == null || e.Result.AppList.Length < 1)
                    {
                        RunOnUiThread(() => {
                            items.Add(new MobileCMSServiceReference.ContainerApp() { Name = "Geen resultaten gevonden", AppId = -1 });
                            ListView schoolList = (ListView)FindViewById(Resource.Id.inAppSearch_listview_schoolResults);
                            schoolList.Adapter = new SchoolListAdapter(this, items);
                        });
                    }
                    else
                    {
                        if (e.Result != null && e.Result.AppList != null && e.Result.AppList.Length > 0)
                        {
                            RunOnUiThread(() => {
                                // Appends the service's array to the cleared list before it is
                                // rebound.
                                items.AddRange(e.Result.AppList);
                                ListView schoolList = (ListView)FindViewById(Resource.Id.inAppSearch_listview_schoolResults);
                                schoolList.Adapter = new SchoolListAdapter(this, items);
                            });
                        }
                    }
                }
            };

            MobileCMSServiceReference.SearchForContainerAppsRequest req = new MobileCMSServiceReference.SearchForContainerAppsRequest();
            // Limits the search to apps with the running app's AppType, cast to int for the
            // request.
            req.AppType = (int)Configuration.I.AppConfig.AppType;
            req.SearchTerm = searchString;

            // Each search uses its own client and its own items list.
            wcfService.SearchForContainerAppsAsync(req);
        }
        #endregion
    }
}
