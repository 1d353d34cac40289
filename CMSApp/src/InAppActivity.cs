/*
 * Fetches one app's configuration from the CMS web service, rewrites its AppSettings section with
 * modifier values and then opens MainActivity on the result. OnCreate fills the static modifiers
 * list and calls LoadAppConfig, whose service callback maps the reply to the DTO type, serializes
 * it to XML and passes the text to StartApp. StartApp applies the modifiers, downloads the Android
 * settings and, on the UI thread, calls ViewApp. ViewApp loads the text into Configuration.I,
 * recolours resources and swaps five drawables on pool threads. When all five have reported, it
 * adds a launcher shortcut, saves the config text to a file, stores that path in preferences and
 * starts MainActivity. The modifiers list is static, so every instance shares it and each
 * LoadModifiers call replaces its contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Velrivel.CMSApi;
using Velrivel;
using MobileCMSServiceReference;
using MobileCMS_DTO.Objects;
using Velrivel.Core.PCL;
using Android.Graphics.Drawables;
using System.Net;
using AutoMapper;
using Android.Text;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Android.Widget;
using System.Threading;
using Android.Views;
using Android.Graphics;
using CMSApp;
using Android.Media;
using Android.Runtime;
using System.IO;
using System.Xml;
using System.Xml.Serialization;


namespace CMSApp
{
    /// <summary>
    /// NoHistory keeps this loading screen off the back stack, so leaving MainActivity does not
    /// return here.
    /// </summary>
    [Activity (Label = "InAppActivity", NoHistory = true, Theme = "@style/CustomThemeLight")]
	public class InAppActivity : Activity
	{
		private Typeface typeface_OpenSans_Regular;
		private Typeface typeface_OpenSans_Light; 
        
		/// <summary>
		/// Set in the service callback and used there only as the object that is serialized to XML.
		/// </summary>
		MobileCMS_DTO.Objects.AppConfig _config;
		 
		/// <summary>
		/// Only FillModefier reads this; when it is true, the AppUseTestEnvironment modifier gets
		/// the input "1".
		/// </summary>
		private bool UseTestEnvironment = false;
		

		protected async override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			RequestWindowFeature (Android.Views.WindowFeatures.NoTitle);

			SetContentView (Resource.Layout.RequestAppId);

			// Without the "appidIntent" extra the id is -1: the layout and modifiers are still set
			// up, but no icon or config is fetched, so the screen stays on its loading view.
			int AppId = Intent.GetIntExtra ("appidIntent", -1);

			typeface_OpenSans_Regular = Typeface.CreateFromAsset (this.BaseContext.Assets, "fonts/OpenSans-Regular.ttf");
			typeface_OpenSans_Light = Typeface.CreateFromAsset (this.BaseContext.Assets, "fonts/OpenSans-Light.ttf");
			ProgressBar progressBar1 = FindViewById<ProgressBar> (Resource.Id.progressBar1);
			// Multiply with gray 150,150,150 darkens the spinner's own colours toward gray.
			progressBar1.IndeterminateDrawable.SetColorFilter (new Color (150, 150, 150), PorterDuff.Mode.Multiply);
			TextView txtLoading = FindViewById<TextView> (Resource.Id.txtLoading);
			txtLoading.Typeface = typeface_OpenSans_Light;



			ImageView imgLogo = FindViewById<ImageView> (Resource.Id.imgLogo);

			if (AppId != -1) {
				string url = VelrivelAppsUrl+AppId.ToString()+"/app_icon@2x.png";
				HttpImageToImageViewDownloader imageDownloader = HttpImageToImageViewDownloader.Create (this, url, imgLogo);
				// The status callback is empty; the download is only started here.
				imageDownloader.DownloadImage_ASync (delegate(int UID, ImageObjects.ImageStatus status) {
				});
			}
			// This must run before LoadAppConfig, because ApplyModefiers, reached from the service
			// callback, reads the modifiers list.
			LoadModifiers ();
			//is er een appID verkregen.
			//dan haal de app daarvan op.
			if (AppId != -1) {
				LoadAppConfig (AppId);
			}
			
			
		}
		 
		// An ultimate app viewer that starts this screen sets itself here and the screen takes it
		// over: its GetMods, its fields and its GetModVal then stand for AppViewerModefiers,
		// FillModefier and GetModVal.
		internal static UltimateAppViewerActivity Viewer;
		/// <summary>
		/// Instance copy of the handed-over viewer; FillModefier and GetModVal check it on every
		/// call.
		/// </summary>
		UltimateAppViewerActivity viewer;

		void LoadModifiers ()
		{
			viewer = Viewer;
			// Clearing the static field means one handover is used by one screen only; a later
			// screen with no viewer falls back to the configuration setting.
			Viewer = null;
			LoadModifiers (viewer != null ? viewer.Mods : Velrivel.CMSApi.Configuration.I.GetValue ("AppViewerModefiers"), FillModefier);
		}

		/// <summary>
		/// modList is comma separated; each entry is either a bare key name or pipe-separated
		/// "name:value" parts, of which only key and type are read, case-insensitively. Example
		/// "Color,key:Title|type:text" gives KeyName "Color", then KeyName "Title" with ValueType
		/// "text". Each piped part needs a ':', since IndexOf returns -1 otherwise and Substring
		/// throws.
		/// </summary>
		internal static void LoadModifiers (string modList, Func<string, string> fillModefier)
		{
			// Cleared first so the list holds only this call's entries; a null or empty modList
			// leaves it empty, and ApplyModefiers then changes nothing.
			modifiers.Clear ();
			if (!string.IsNullOrEmpty (modList)) {
				// AppViewerModefiers is gevuld.
				List<string> mods = modList.Split (',').ToList<string> ();
				for (int i = 0; i < mods.Count; i++) {
					Modifier newMod = new Modifier ();
					// als er een | instaat
					// dan is het XX:YY
					if (mods [i].Contains ('|')) {
						List<string> split = mods [i].Split ('|').ToList<string> ();
						foreach (string s in split) {
							string paramName = s.Substring (0, s.IndexOf (':'));
							string value = s.Substring (s.IndexOf (':') + 1);
							if (paramName.ToLower () == "key") {
								// key
								newMod.KeyName = value;
							} else
							if (paramName.ToLower () == "type") {
								// type
								newMod.ValueType = value;
							}
						}
					} else {
						// als er géén | instaat
						// dan is het YY
						newMod.KeyName = mods [i];
					}
					
					//vul modifier met waarde van overervingen class
					string templateValue = fillModefier (newMod.KeyName);
					// A null or empty value leaves Input null, which ApplyModefiers skips, so only
					// keys with a value touch the config.
					if (!string.IsNullOrEmpty (templateValue)) {
						newMod.Input = templateValue;
					}
					// Every entry is added even without input, so GetModValue still finds it and
					// returns its null Input.
					modifiers.Add (newMod);
				}
			}
		}

		/// <summary>
		/// Override point for subclasses. For an ultimate app viewer it is what the viewer's field
		/// holds; else the only value ever returned is "1" for AppUseTestEnvironment, and only when
		/// UseTestEnvironment is set.
		/// </summary>
		protected virtual string FillModefier (string Key)
		{
			// With a viewer, its field value is returned even when null, and the test-environment
			// branch is not reached.
			if (viewer != null)
				return viewer.FieldValue (Key);
			if (UseTestEnvironment) {
				if (Key == "AppUseTestEnvironment") {
					return "1";
				}
			}
			return null;
		}

		/// <summary>
		/// The completed handler is attached before the async call. A service error is only written
		/// to the console and a null Config is passed over, so in both cases the loading screen
		/// stays up.
		/// </summary>
		public void LoadAppConfig (int appid)
		{

			MobileCMSServiceClient client = DataHelper.GetWcfService ();

			client.GetAppConfigCompleted += delegate(object sender, GetAppConfigCompletedEventArgs e) {

				if (e.Error != null) {
					Console.WriteLine (e.Error.ToString ());
				} else {

					MobileCMSServiceReference.AppConfig AppConfig1 = e.Result.Config;
					if (AppConfig1 != null) {
							
						_config = ConvertAppConfig (e.Result.Config);


						// The DTO is turned into XML text because every step after this works on
						// text: string edits in ApplyModefiers, then DeserializeAppConfig and
						// LoadAppConfigFromText.
						XmlSerializer s = new XmlSerializer (typeof(MobileCMS_DTO.Objects.AppConfig));

						var writer = new StringWriter ();
						s.Serialize (writer, _config);
						string xmlText = writer.ToString ();
						StartApp (xmlText);
					}
				}
			};

			GetAppConfigRequest request = new GetAppConfigRequest ();
			request.AppId = appid;
			request.BranchId = null;
			request.SkipCache = true;
			// BranchId is null, and concatenating null adds nothing, so for app 42 the hash is
			// taken over "42".
			request.Hash = DataHelper.PasswordHash (request.AppId.ToString () + request.BranchId);
			client.GetAppConfigAsync (request);
		}
		 
		/// <summary>
		/// A new mapper configuration is built on every call. Each nested type reached from
		/// AppConfig needs its own map here, or Map fails on it; KeyValue and AppSection are mapped
		/// from the DTO type onto itself.
		/// </summary>
		public MobileCMS_DTO.Objects.AppConfig ConvertAppConfig (MobileCMSServiceReference.AppConfig config)
		{
			MapperConfiguration _mapperConfiguration = new MapperConfiguration (mapper => {
				mapper.CreateMap<MobileCMSServiceReference.AppConfig, MobileCMS_DTO.Objects.AppConfig> ();
				mapper.CreateMap<MobileCMS_DTO.Objects.KeyValue, MobileCMS_DTO.Objects.KeyValue> ();
				mapper.CreateMap<MobileCMS_DTO.Objects.AppSection, MobileCMS_DTO.Objects.AppSection> ();
				mapper.CreateMap<MobileCMSServiceReference.WPItemInfo, MobileCMS_DTO.Objects.WPItemInfo> ();
				mapper.CreateMap<MobileCMSServiceReference.WebsiteConfig, MobileCMS_DTO.Objects.WebsiteConfig> ();
				mapper.CreateMap<MobileCMSServiceReference.MobileAppConfig, MobileCMS_DTO.Objects.MobileAppConfig> ();
				mapper.CreateMap<MobileCMSServiceReference.MobileAppConfig.AppSliderData, MobileCMS_DTO.Objects.MobileAppConfig.AppSliderData> ();
				mapper.CreateMap<MobileCMSServiceReference.WebsiteConfig.SliderData, MobileCMS_DTO.Objects.WebsiteConfig.SliderData> ();
				mapper.CreateMap<MobileCMSServiceReference.WebsiteConfig.SliderData.SliderItem, MobileCMS_DTO.Objects.WebsiteConfig.SliderData.SliderItem> ();
				mapper.CreateMap<MobileCMSServiceReference.WebsiteConfig.CallToAction, MobileCMS_DTO.Objects.WebsiteConfig.CallToAction> ();
				mapper.CreateMap<MobileCMSServiceReference.AppConfig.BranchFbData, MobileCMS_DTO.Objects.AppConfig.BranchFbData> ();
			});

			IMapper _mapper = _mapperConfiguration.CreateMapper ();

			return _mapper.Map<MobileCMSServiceReference.AppConfig, MobileCMS_DTO.Objects.AppConfig>(config);
			
		}
		
		private void StartApp(string AppConfigXML)
		{
			var webservice = Helper.GetWebService();
			
			
			// Modifiers are applied before deserializing, so the AppId and everything after come
			// from the edited text.
			string appConfigContent = ApplyModefiers (AppConfigXML);
			int AppId = 0;

			string appSettingsContent = null;
			try {
					
				// If deserializing throws, AppId stays 0 and nothing is opened after the toast; if
				// only the settings download throws, AppId is set and ViewApp runs with null
				// settings, which skips recolouring.
				AppId = Configuration.I.DeserializeAppConfig (appConfigContent).AppId;
				
				// This download blocks the calling thread until it returns.
				var appSettingsContentAsByte = webservice.DownloadAndroidSettings(AppId);
				appSettingsContent = System.Text.Encoding.UTF8.GetString (appSettingsContentAsByte);
			} catch {
				RunOnUiThread (() => {
					Android.Widget.Toast.MakeText (this.BaseContext, "Er zijn problemen opgetreden met het ophalen van de Data", ToastLength.Short).Show ();
				});
			}
			
			this.RunOnUiThread (() => {
				if (AppId != 0) {
					// Contains looks at the whole text, so any occurrence of the word counts.
					// Otherwise a GymLessonBrowse = 1 entry is inserted before the first
					// "<KeyValue>", which must exist, since Insert throws for index -1.
					if (appConfigContent.Contains("GymLessonBrowse")) {
						ViewApp(appConfigContent, appSettingsContent);
					} else {
						int StartAppConfigKeyValueTagFound = appConfigContent.IndexOf("<KeyValue>");
						string gymLessonBrowse = " <KeyValue>\n      <Key>GymLessonBrowse</Key>\n      <Value>1</Value>\n    </KeyValue>\n";
						string appConfigContentGym = appConfigContent.Insert(StartAppConfigKeyValueTagFound, gymLessonBrowse);
						ViewApp(appConfigContentGym, appSettingsContent);
					}
				}

			});
			
			
		}
		
		/// <summary>
		/// Deletes every file in the personal folder whose path does not contain "AppConfig", so
		/// the saved AppConfigSaveFile copies stay. The sweep is repeated once for each name in the
		/// array, and a failed delete ends that pass.
		/// </summary>
		public void DeleteOldDrawables ()
		{
			string[] files = new string[] {
				"logo",
				"app_icon",
				"navbar_bg",
				"navbar_logo",
				"notification_icon",
			};
			foreach (string f in files) {
				try {
				
					string BackStr = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
					string[] argFileNames = System.IO.Directory.GetFiles (BackStr, "*");
					if (argFileNames.Length > 0) {
						foreach (string str in argFileNames) {
							if (!str.Contains ("AppConfig")) {
								System.IO.File.Delete (str);
							}
						}
					}
				} catch (Exception) {
					Console.Write ("files kunnen niet verwijderd worden");
				}
			}
		}

		/// <summary>
		/// Configuration.I is loaded first because ChangeDrawables and the completion callback read
		/// its AppId, which from here on is the new app's. Files are deleted before the downloads
		/// because Save uses FileMode.CreateNew, which throws when the file already exists.
		/// </summary>
		void ViewApp(string appConfigContent, string appSettingsContent)
		{
			Configuration.I.LoadAppConfigFromText (appConfigContent);
			MenuHandler.ClearMenuBackgroundImage ();
				SetAppColors_TheOnesFromSettingsOnly(appSettingsContent);
					DeleteOldDrawables ();
					// Runs once, after all five drawable attempts have reported, whether they
					// succeeded or not.
					ChangeDrawables (Configuration.I.AppConfig.AppId, delegate {

						AddShortCut(Configuration.I.AppConfig.AppId, Configuration.I.AppConfig.AppName);

						Intent viewerIntent = new Intent(BaseContext, typeof(MainActivity));
	           			viewerIntent.PutExtra("ParentIsInApp", "1");
						
						string appConfigPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
						// A new GUID gives every launch its own file, so earlier saved configs
						// stay on disk; the preference below points only at the newest.
						string fileName =  System.IO.Path.Combine (appConfigPath, "AppConfigSaveFile" + Guid.NewGuid () + ".txt");
						
						using (StreamWriter sw = new StreamWriter(fileName, true))
						{
						    sw.WriteLine(appConfigContent);
						}
						
						UserDataHelper.Prefs_StartEdit ();
						UserDataHelper.Prefs_PutString ("fileNameAppConfig", fileName);
						UserDataHelper.Prefs_PutBool ("IsInAppConfigSaved", true);
						// Stored as an empty string on every config switch.
						UserDataHelper.Prefs_PutString ("DeviceId", string.Empty);
						UserDataHelper.Prefs_EndEdit ();
	           			this.StartActivity (viewerIntent);
					});

			
		}
		
		/// <summary>
		/// The text must contain an AppSettings element, since EndAppSettings -1 makes the final
		/// Substring throw. The self-closing form is expanded first so that both tags can be found.
		/// For a modifier Title with input "X", an existing Title KeyValue is cut out and a new one
		/// holding GetModVal("Title", "X") is added at the end of the section.
		/// </summary>
		string ApplyModefiers (string AppConfigStr)
		{
			AppConfigStr = AppConfigStr.Replace("<AppSettings />", "<AppSettings>\n</AppSettings>");
			int StartAppSettings = AppConfigStr.IndexOf ("<AppSettings>") + "<AppSettings>".Length;
			int EndAppSettings = AppConfigStr.IndexOf ("</AppSettings>");
			string AppSettingsContent = string.Empty;
			if (EndAppSettings != -1)
				AppSettingsContent = AppConfigStr.Substring (StartAppSettings, (EndAppSettings - StartAppSettings));
			// foreach modefier,
			// edit AppSettings
			foreach (Modifier mod in modifiers) {
				if (!string.IsNullOrEmpty (mod.Input)) {
					if (AppSettingsContent.Contains ("<Key>" + mod.KeyName + "</Key>")) {
						// delete if found
						int indexOfKeyValue = AppSettingsContent.IndexOf ("<Key>" + mod.KeyName + "</Key>");
						int IndexStartCut = indexOfKeyValue - 1;
						// terug zoeken naar begin KeyValue
						int IndexEndCut = AppSettingsContent.IndexOf ("</KeyValue>", indexOfKeyValue) + 	"</KeyValue>".Length;
						// Scans back from just before "<Key>" to the nearest '<', which is the
						// start of the enclosing "<KeyValue>"; the whitespace before it stays.
						for (; AppSettingsContent [IndexStartCut] != '<'; IndexStartCut--)
							;
						string tmpStart = AppSettingsContent.Substring (0, IndexStartCut);
						string tmpEnd = AppSettingsContent.Substring (IndexEndCut);
						AppSettingsContent = tmpStart + tmpEnd;
					}
					// The input "-" removes the setting without adding it back.
					if (mod.Input != "-") {
						AppSettingsContent += "  <KeyValue>\n";
						AppSettingsContent += "    <Key>" + mod.KeyName + "</Key>\n";
						AppSettingsContent += "    <Value>" + GetModVal(mod.KeyName, mod.Input) + "</Value>\n";
						AppSettingsContent += "  </KeyValue>\n";
					}
				}
			}
			string tmpStr1 = AppConfigStr.Substring (0, StartAppSettings);
			string tmpStr2 = AppConfigStr.Substring (EndAppSettings);
			return tmpStr1 + AppSettingsContent + tmpStr2;
		}
		
		/// <summary>
		/// Synchronous download; returns null when no bytes arrive or when BitmapFactory cannot
		/// decode them, and WebClient throws on a failed request.
		/// </summary>
		Bitmap GetImageBitmapFromUrl(string url)
		{
		    Bitmap imageBitmap = null;
		
		    using (var webClient = new WebClient())
		    {
		        var imageBytes = webClient.DownloadData(url);
		        if (imageBytes != null && imageBytes.Length > 0)
		        {
		            imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
		        }
		    }
		
		    return imageBitmap;
		}

		/// <summary>
		/// Broadcasts an install-shortcut intent whose target is SplashActivity with the MAIN
		/// action. The icon is downloaded synchronously from the app's drawable-xhdpi folder, and
		/// the label is the fixed text "School App".
		/// </summary>
		void AddShortCut(int appId, string schoolName)
		{
			Intent shortcutIntent = new Intent(Android.App.Application.Context ,typeof(SplashActivity));
			shortcutIntent.SetAction("android.intent.action.MAIN");

			Bitmap sampleBitmap = GetImageBitmapFromUrl (string.Format(VelrivelAppsUrl + "{0}/drawable-xhdpi/app_icon.png", appId));

			System.Console.WriteLine ("BYTE COUNT: " +  sampleBitmap.ByteCount);

			Intent addIntent = new Intent();
			addIntent.PutExtra("android.intent.extra.shortcut.INTENT", shortcutIntent);
			addIntent.PutExtra("android.intent.extra.shortcut.NAME", "School App");
			addIntent.PutExtra("android.intent.extra.shortcut.ICON", sampleBitmap);
			addIntent.SetAction("com.android.launcher.action.INSTALL_SHORTCUT");

			this.SendBroadcast(addIntent);
		}
		
		/// <summary>
		/// The canvas is cleared to transparent, then a rounded rectangle is filled opaquely (alpha
		/// 255 is the fourth value). SrcIn then draws the bitmap only where that fill lies, so
		/// corners of radius pixels become transparent; the fill's RGB does not show in the result.
		/// </summary>
		public static Bitmap getRoundedCornerBitmap(Bitmap bitmap, int pixels) {
		
			Bitmap output = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Bitmap.Config.Argb8888);
			Canvas canvas = new Canvas(output);

			Color color = new Color(125, 50, 255, 255); /* Your Color as fillColor */
			
			Paint paint = new Paint();
			Rect rect = new Rect(0, 0, bitmap.Width, bitmap.Height);
			RectF rectF = new RectF(rect);
			float roundPx = pixels;
			paint.AntiAlias = true;
			canvas.DrawARGB(0, 0, 0, 0);
			paint.Color = color;

			canvas.DrawRoundRect(rectF, roundPx, roundPx, paint);
			paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcIn));
			canvas.DrawBitmap(bitmap, rect, rect, paint);
			return output;
		}
		
		/// <summary>
		/// Static, so its contents outlive the activity and are shared by every instance.
		/// </summary>
		static List<Modifier> modifiers = new List<Modifier>();
		
		
		/// <summary>
		/// Returns the Input of the first entry whose KeyName matches exactly, case-sensitive
		/// (which may be null), or an empty string when no entry matches.
		/// </summary>
		protected string GetModValue(string Key) {
			foreach (Modifier m in modifiers) {
				if (m.KeyName.Equals(Key)) {
					return m.Input;
				}
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Without a viewer the input is written into the config unchanged.
		/// </summary>
		protected virtual string GetModVal(string Key, string Val) {
			//  als modefier details worden behandel is hier een plek voor.
			return viewer != null ? viewer.ModVal (Key, Val) : Val;
		}
		private class Modifier {
			//KeyName:...|type:...|NAME:...|DESC:...|DEFAULT:...|PLACEHOLDER:...|INPUT:text|
			public string KeyName;
			public string ValueType;
			
			/// <summary>
			/// Null keeps the setting as loaded, "-" removes it, and any other text replaces it.
			/// </summary>
			public string Input;
		}
		
		
		// Where the apps' files are: the setting AppContentUrl of the configuration that is loaded
		// when this screen is made (the container's own), else the fixed address.
		string VelrivelAppsUrl = Configuration.I.GetValue ("AppContentUrl", "http://www.appcontent.example/app/");
		
		/// <summary>
		/// Each of the five names is downloaded from the current config app's density folder,
		/// falling back to the default folder. High density (240 dpi) uses drawable-hdpi and every
		/// other density uses drawable-xhdpi. The counter starts at 5 and drops in each completion,
		/// which runs on the UI thread, so the done handler fires once, after the fifth.
		/// </summary>
		void ChangeDrawables(int ToAppId, DrawablesChangedDoneEventHandler OnChangedDoneEvent = null) {
			string[] files = new string[] {
				"logo",
				"app_icon",
				"navbar_bg",
				"navbar_logo",
				"notification_icon",
			};
			int DrawablesToChange = files.Length;
			int FromAppId = Configuration.I.AppConfig.AppId;
			string FromUrl = VelrivelAppsUrl + FromAppId;
			string DrawDir;
			if (Resources.DisplayMetrics.DensityDpi == Android.Util.DisplayMetricsDensity.High) {
				DrawDir = "drawable-hdpi";
			} else {
				DrawDir = "drawable-xhdpi";
			}
			string FromAppIdDirectory = FromUrl + "/" + DrawDir;
			string DefaultDirectory = VelrivelAppsUrl + "default/" + DrawDir;
			
			foreach (string f in files) {
				ChangeDrawableTo(f, 
					FromAppIdDirectory + "/" + f + ".png", 
					DefaultDirectory + "/" + f + ".png",
					delegate(string DrawableName) { // Changed
						DrawablesToChange--;
						if ((DrawablesToChange <= 0) && (OnChangedDoneEvent != null)) {
							OnChangedDoneEvent ();
						}
					}
				);
			}
		}

		/// <summary>
		/// The file takes the drawable name, with no extension, in the personal folder; CreateNew
		/// throws if it exists.
		/// </summary>
		public void Save(string directory, Bitmap bitmap)
		{
			var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			var filename = System.IO.Path.Combine(path, directory);

			using (var os = new System.IO.FileStream(filename, System.IO.FileMode.CreateNew))
			{
			       bitmap.Compress(Bitmap.CompressFormat.Png, 95, os);
			} 
		}
		
		private delegate void DrawableChangedDoneEventHandler(string DrawableName);
		
		private delegate void DrawablesChangedDoneEventHandler();
		
		/// <summary>
		/// Runs on a pool thread. Any exception on the primary path, including a failing Save after
		/// the drawable was already replaced, moves on to the secondary URL. The completion is
		/// always posted to the UI thread, success or not, which lets the counter in
		/// ChangeDrawables reach zero.
		/// </summary>
		void ChangeDrawableTo(string DrawableName, string PrimaryUrl, string SecondaryUrl, DrawableChangedDoneEventHandler ChangedDoneEvent = null) {
			ThreadPool.QueueUserWorkItem(delegate(object result) { // thread
				bool Changed = false;
				try {
					Bitmap bitmap = BitmapFactory.DecodeStream(new Java.Net.URL(PrimaryUrl).OpenStream());
					ChangeDrawableTo(DrawableName, bitmap);
						
					ImageObjects.I.AddItem(bitmap, ChangedDrawablesCacheDummy);
					Save(DrawableName, bitmap);
					Changed = true;
				} catch {
					System.Console.Write("Image niet kunnen downloaden");
				}
				if (!Changed) {
					try {
						Java.Net.URL newurl = new Java.Net.URL(SecondaryUrl);
	                    System.IO.Stream stream = newurl.OpenStream();
						
						Bitmap bitmap = BitmapFactory.DecodeStream(stream);
						ChangeDrawableTo(DrawableName, bitmap);
						
						ImageObjects.I.AddItem(bitmap, ChangedDrawablesCacheDummy);
						Changed = true;
						Save(DrawableName, bitmap);
					} catch {
						System.Console.Write("Image niet kunnen downloaden");
					}
				}
				
				RunOnUiThread (() => {
					if (ChangedDoneEvent != null) {
						ChangedDoneEvent(DrawableName);
					}
				});
				
			});
		} object ChangedDrawablesCacheDummy = new object ();
		
		
		/// <summary>
		/// The drawable is replaced by name through AppViewerHelper.
		/// </summary>
		void ChangeDrawableTo(string DrawableName, Bitmap NewBitmap) {
			AppViewerHelper.ReplaceDrawable(DrawableName, new BitmapDrawable(NewBitmap));
		}
		
		/// <summary>
		/// For each drawable element whose following text contains '#', the nth such value is
		/// written to resource "appcolorN": the second value, "#FF0000", goes to appcolor2. The
		/// count rises even when no resource is found, so numbering follows the order in the XML.
		/// Masking with 0xffffff keeps red, green and blue and zeroes the alpha byte.
		/// </summary>
		void SetAppColors_TheOnesFromSettingsOnly(string appSettingsContent) {
			if (string.IsNullOrEmpty (appSettingsContent)) {
				return;
			}
			XmlTextReader reader = new XmlTextReader(new StringReader(appSettingsContent));
			// With no resolver, no external DTDs or entities are fetched while the settings text
			// is read.
			reader.XmlResolver = null;
		    
		    List<string> colors = new List<string>();
		    
		    reader.MoveToContent(); 
		    while(reader.Read()) {
		        if (reader.Name == "drawable") {
		            reader.Read();
		            
		            if (reader.Value.Contains('#')) {
		            	colors.Add(reader.Value);
		                int Index = Resources.GetIdentifier("appcolor"+colors.Count, "drawable", PackageName);
						
						if (Index != 0)
							AppViewerHelper.ReplaceColor(this.BaseContext, Index, Android.Graphics.Color.ParseColor(reader.Value) & 0xffffff);
		            }
		        }
		    }
		}  

	}
}
