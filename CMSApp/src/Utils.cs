/*
 * Static helpers used across the Android app: reading app settings and theme colours, caching
 * typefaces from assets, checking connectivity, showing or hiding a shared loading label, starting
 * other apps through intents, adjusting colours, and copying objects through serialization or
 * reflection. Many members read settings from Configuration.I and user preferences from
 * UserDataHelper, so those must be ready before they are called. The only shared state is the
 * typeface caches (Fonts, LoadedFonts) and the start time used by ClockF. ShowLoadingText,
 * HideLoadingText and ChangeLoadingText all find the label through Resource.Id.LoadingText, so a
 * label created by one is reused by the others.
 */
namespace CMSApp
{
	using Android.App;
	using Android.Content;
	using Android.Content.PM;
	using Android.Graphics;
	using Android.Net;
	using Android.Runtime;
	using Android.Views;
	using Android.Webkit;
	using Android.Widget;
	using Velrivel.CMSApi;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using Java.Net;
	using Android.Gms.Maps.Model;
	using System.Globalization;
    using Xamarin;
    using MobileCMS_DTO.Objects;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Reflection;
    using System.Linq;

    public static class Utils
	{
		/// <summary>
		/// Loaded typefaces keyed by the lower-cased font name. A value can be null when neither a
		/// .ttf nor an .otf asset loaded, and that null is then returned from the cache without
		/// another load attempt.
		/// </summary>
		private static Dictionary<string, Typeface> Fonts = new Dictionary<string, Typeface>();
		/// <summary>
		/// Names already passed to GetFont. The value is always true; only the presence of the key
		/// matters, and it triggers the one preloading recursive call in GetFont.
		/// </summary>
		private static Dictionary<string, bool> LoadedFonts = new Dictionary<string, bool>();

		public static bool IsInsightsEnabled
		{
			get
			{
				// The stored preference wins when it is true; otherwise only a configuration value
				// of exactly "1" enables it.
				if (UserDataHelper.Prefs_GetBool("InsightsEnabled", false)) return true;
				else return Configuration.I.GetValue("InsightsEnabled") == "1";
			}
		}
		/// <summary>
		/// Tries three ways in turn and returns the first hit. A name given without an assembly is
		/// looked up by Type.GetType only in the calling assembly and the core library, so every
		/// loaded assembly is then searched.
		/// </summary>
		public static Type GetType(string typeName)
		{
			var type = Type.GetType(typeName);
			if (type != null) return type;

			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = asm.GetType(typeName);
				if (type != null)
					return type;
			}

			//Xam.Forms.Core specific fallback
			var coreAssemblyName = "CMSApp." + typeName.Substring(typeName.LastIndexOf('.') + 1);
			// Last try uses the simple name in the CMSApp namespace: "Foo.Pages.MainPage" becomes
			// "CMSApp.MainPage". With no dot, LastIndexOf gives -1, so the whole name is kept.
			// Returns null if this fails too.
			return Type.GetType(coreAssemblyName);
		}

		/// <summary>
		/// A set DateTimeObj always wins. Only when it equals default(DateTime) is the string
		/// parsed, using the current culture; if parsing fails the default value comes back
		/// unchanged.
		/// </summary>
		public static DateTime DetermineDateTime(string DateTimeStr, DateTime DateTimeObj)
		{
			if (DateTimeObj == default(DateTime))
			{
				DateTime Result = new DateTime();
				if (DateTime.TryParse(DateTimeStr, out Result))
					return Result;
				else
					return DateTimeObj;
			}
			else
				return DateTimeObj;
		}

		public static bool CanConnectToURL(string Url)
		{
			// The URL is built outside the try, so a malformed address throws to the caller
			// instead of returning false.
			var url = new Java.Net.URL(Url);
			var statusCode = HttpStatus.NotFound;
			// Any failure, including Android refusing network I/O on the UI thread, lands in the
			// empty catch and leaves the status at NotFound.
			try
			{
				// Create a new connection
				var urlConnection = (HttpURLConnection)url.OpenConnection();
				urlConnection.RequestMethod = "GET";
				urlConnection.Connect();

				// Disconnect
				statusCode = urlConnection.ResponseCode;
				urlConnection.Disconnect();
			}
			catch
			{
			}

			// Only a 200 response counts; redirects and other 2xx codes give false.
			return statusCode == HttpStatus.Ok;
		}

		public static void InitializeInsights(Context context)
		{
			if (IsInsightsEnabled)
			{
				// Crash reports left over from a crash at startup are purged synchronously through
				// Wait() before initialization.
				Insights.HasPendingCrashReport += (sender, isStartupCrash) =>
				{
					if (isStartupCrash) Insights.PurgePendingCrashReports().Wait();
				};
				try
				{
					// Skips Initialize when Insights is already running, so repeated calls do not
					// initialize it twice.
					if (!Insights.IsInitialized)
						Insights.Initialize("YOUR_INSIGHTS_API_KEY", context, false);
					Console.WriteLine("Insights initialized");
				}
				catch
				{
					Console.WriteLine("Could not initialize insights because of an error");
				}
			}
			else
				Console.WriteLine("Could not initialize insights");
		}
		/// <summary>
		/// Checks the permission for the calling process or this app and returns true only for
		/// Permission.Granted.
		/// </summary>
		public static bool HasPersmission(Context context, string Name)
		{
			var result = context.CheckCallingOrSelfPermission(Name);
			return result == Permission.Granted;
		}
		public static bool IsNetworkAvailable(Context context)
		{
			// The OfflineMode setting "1" forces the app to act as offline whatever the real
			// network state is.
			if (Configuration.I.GetValue("OfflineMode") == "1")
				return false;
			NetworkInfo activeNetworkInfo = null;

			try
			{
				var connectivityManager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
				activeNetworkInfo = connectivityManager.ActiveNetworkInfo;
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception occured at getting the ConnectivityManager: " + ex.Message);
				// The toast appears only when caching is on and the network-state permission is
				// missing. From an Activity it is posted to the UI thread, since this may run on a
				// worker thread.
				if (CacheManager.UseCaching && !HasPersmission(context, Android.Manifest.Permission.AccessNetworkState))
					if (context is Activity)
					{
						var activity = (Activity)context;
						activity.RunOnUiThread(() => Toast.MakeText(context, "Caching is enabled but permission 'ACCESS_NETWORK_STATE' is not given.", ToastLength.Short).Show());
					}
					else
						Toast.MakeText(context, "Caching is enabled but permission 'ACCESS_NETWORK_STATE' is not given.", ToastLength.Short).Show();

				// If there is a exception that means that you can't know if you are connected to internet we return true because if we return false we wont get data from network which can be incorrect
				// if we return false there is on way to get the otherwise correct data so thats why we return true. And we hope that the error comes by this program and not by the phone
				return true;
			}
			// If activeNetworkInfo is null you very likly dont have internet connection
			if (activeNetworkInfo == null)
			{
				return false;
			}

			// Returns if you have connection
			return activeNetworkInfo.IsConnected;
		}
		/// <summary>
		/// Reports the store link through OnLoaded, either at once from the preference cache or
		/// later from the service callback. When the service returns an error or an empty link,
		/// OnLoaded is never called.
		/// </summary>
		public static void LoadPlayStoreURL(Action<string> OnLoaded)
		{
			string ShareStoreUrl = UserDataHelper.Prefs_GetString("AndroidShareStoreUrl", null);
			// Use Cache if Cache has Values
			if (ShareStoreUrl == null)
			{
				var service = Helper.GetWcfService();
				service.GetAppStoreDataCompleted += (sender, e) =>
				{
					if (e.Error is null)
					{
						string Ios = string.Empty;
						string PlayStoreUrl = string.Empty;
						if (!string.IsNullOrEmpty(e.Result.ItunesUrl))
							Ios = e.Result.ItunesUrl;
						if (!string.IsNullOrEmpty(e.Result.PlayStoreUrl))
							PlayStoreUrl = e.Result.PlayStoreUrl;

						if (!string.IsNullOrEmpty(PlayStoreUrl))
						{
							ShareStoreUrl = PlayStoreUrl;
							// The link is saved before OnLoaded runs, so every later call is
							// served from the cache without a service request.
							UserDataHelper.Prefs_PutString("AndroidShareStoreUrl", ShareStoreUrl);
							OnLoaded(ShareStoreUrl);
						}

					}


				};
				var request = new MobileCMSServiceReference.GetAppStoreDataRequest();
				request.AppId = Configuration.I.AppConfig.AppId;
				request.BranchId = 0;
				// The hash covers AppId followed by BranchId as text; AppId 42 with BranchId 0
				// hashes "420".
				request.Hash = Helper.PasswordHash(request.AppId + "" + request.BranchId);
				service.GetAppStoreDataAsync(request);
			}
			else
				// Use Cache
				OnLoaded(ShareStoreUrl);
		}
		/// <summary>
		/// Three independent attempts, each in its own try, so one failing does not stop the rest.
		/// The second calls setDisplayZoomControls(false) through Java reflection, and the third
		/// hides the controller returned by getZoomButtonsController.
		/// </summary>
		public static void HideWebviewZoomControls(WebView webview)
		{
			try
			{
				if (webview.ZoomControls != null) webview.ZoomControls.Visibility = ViewStates.Gone;
			}
			catch
			{
			}

			try
			{
				var methods = webview.Settings.Class.GetDeclaredMethods();
				var method = webview.Settings.Class.GetDeclaredMethod("setDisplayZoomControls", Java.Lang.Boolean.Type);
				method.Invoke(webview.Settings, false);
			}
			catch
			{
			}

			try
			{
				var controller = (ZoomButtonsController)webview.Class.GetDeclaredMethod("getZoomButtonsController").Invoke(webview);
				controller.Container.Visibility = ViewStates.Gone;
				controller.ZoomControls.Visibility = ViewStates.Gone;
				controller.Visible = false;
			}
			catch
			{
			}
		}
		/// <summary>
		/// The first request for a name adds it to LoadedFonts and recurses once, which loads the
		/// typeface into Fonts; the outer call then returns it from the cache. Numeric names map to
		/// asset names. Unknown numbers give null, and so do names whose asset failed to load.
		/// </summary>
		public static Typeface GetFont(Context context, string FontName)
		{
			if (string.IsNullOrEmpty(FontName)) return null;

			if (!LoadedFonts.ContainsKey(FontName))
			{
				LoadedFonts.Add(FontName, true);
				GetFont(context, FontName);
			}


			int id = -1;
			// For example "3": the recursive call resolves "3" to its asset name and loads it, and
			// the outer call does the same lookup again, now served from the cache.
			if (int.TryParse(FontName, out id))
			{
				// Embedded Fonts
				if (id == 1)		return GetFont(context, "BebasNeue-Regular");
				if (id == 2)		return GetFont(context, "BreeSerif-Regular");
				if (id == 3)		return GetFont(context, "Cambo-Regular");
				if (id == 4)		return GetFont(context, "Comfortaa-Regular");
				if (id == 5)		return GetFont(context, "Diavlo-Medium");
				if (id == 6)		return GetFont(context, "Dosis-SemiBold");
				if (id == 7)		return GetFont(context, "Exo-Medium");
				if (id == 8)		return GetFont(context, "LeagueGothic-Regular");
				if (id == 9)		return GetFont(context, "Oswald-Bold");
				if (id == 10)		return GetFont(context, "Pacifico-Regular");
				if (id == 11)		return GetFont(context, "Quicksand-Regular");
				if (id == 12)		return GetFont(context, "Sansation-Regular");
				if (id == 13)		return GetFont(context, "UbuntuTitling-Bold");
				if (id == 14)		return GetFont(context, "Yanonekaffeesatz-Regular");

				// Google Fonts
				if (id == 500)		return GetFont(context, "Roboto_Regular");
				if (id == 510)		return GetFont(context, "Abel-Regular");
				if (id == 600)		return GetFont(context, "Kalam-Regular");
				if (id == 601)		return GetFont(context, "Kalam-Bold");
				if (id == 602)		return GetFont(context, "Kalam-Light");
				if (id == 603)		return GetFont(context, "SourceSansPro-Bold");
				if (id == 604)		return GetFont(context, "SourceSansPro-Regular");

			}
			else
			{
				// Hashed Fonts
				if (Fonts.ContainsKey(FontName.ToLower()))
					return Fonts[FontName.ToLower()];


				Typeface Font = null;
				try
				{
					// Assets are looked up as "fonts/<name>.ttf" first and then ".otf", with the
					// name's case kept, while the cache key is lower-cased.
					Font = Typeface.CreateFromAsset(context.Assets, "fonts/" + FontName + ".ttf");
				}
				catch (Exception ex)
				{
					Console.Write(ex);
				}

				if (Font == null)
				{
					try
					{
						Font = Typeface.CreateFromAsset(context.Assets, "fonts/" + FontName + ".otf");
					}
					catch 
					{
					}

				}

				Fonts[FontName.ToLower()] = Font;
			}
			// Reached by a load that has just filled the cache, whose caller then reads the entry,
			// or by a number that maps to no font.
			return null;
		}

		public static string GetBranchIdString()
		{
			// Returns the selected branch's ContribId as text, or an empty string when no branch
			// is selected.
			if (Configuration.I.SelectedBranch != null)
				return string.Empty + Configuration.I.SelectedBranch.ContribId;
			else return string.Empty;
		}

		public static Android.Graphics.Color GetAppColor1()
		{
			return Helper.GetColorForString(Configuration.I.GetValue("AppColor1"));
		}
		public static Android.Graphics.Color GetAppColor2()
		{
			return Helper.GetColorForString(Configuration.I.GetValue("AppColor2"));
		}
		public static Android.Graphics.Color GetAppColor3()
		{
			return Helper.GetColorForString(Configuration.I.GetValue("AppColor3"));
		}
		public static Android.Graphics.Color GetAppColor4()
		{
			return Helper.GetColorForString(Configuration.I.GetValue("AppColor4"));
		}
		public static Android.Graphics.Color GetAppColor5()
		{
			return Helper.GetColorForString(Configuration.I.GetValue("AppColor5"));
		}
		public static Android.Graphics.Color GetAppColor6()
		{
			return Helper.GetColorForString(Configuration.I.GetValue("AppColor6"));
		}

		public static Android.Graphics.Color GetAppColor1Alpha(float Alpha)
		{
			var c = GetAppColor1();
			// Alpha is a fraction from 0 to 1 and truncates toward zero: 0.5 gives 127, 1 gives
			// 255. The RGB values come from the AppColor1 setting unchanged.
			c.A = (byte)(Alpha * 255);
			return c;
		}
		public static Android.Graphics.Color GetAppColor2Alpha(float Alpha)
		{
			var c = GetAppColor2();
			c.A = (byte)(Alpha * 255);
			return c;
		}
		public static Android.Graphics.Color GetAppColor3Alpha(float Alpha)
		{
			var c = GetAppColor3();
			c.A = (byte)(Alpha * 255);
			return c;
		}
		public static Android.Graphics.Color GetAppColor4Alpha(float Alpha)
		{
			var c = GetAppColor4();
			c.A = (byte)(Alpha * 255);
			return c;
		}
		public static Android.Graphics.Color GetAppColor5Alpha(float Alpha)
		{
			var c = GetAppColor5();
			c.A = (byte)(Alpha * 255);
			return c;
		}
		public static Android.Graphics.Color GetAppColor6Alpha(float Alpha)
		{
			var c = GetAppColor6();
			c.A = (byte)(Alpha * 255);
			return c;
		}

		public static int DpToPx(float Dp, Context context)
		{
			// Get the screen's density scale
			float scale = context.Resources.DisplayMetrics.Density;
			// Convert the dps to pixels, based on density scale
			return (int)(Dp * scale + 0.5f);
		}
		/// <summary>
		/// Divides the pixel count by the display density.
		/// </summary>
		public static float PxToDp(int Px, Context context)
		{
			float scale = context.Resources.DisplayMetrics.Density;
			return Px / scale - 0.5f;
		}

		/// <summary>
		/// Checks if a string is completly uppercased
		/// </summary>
		public static bool IsAllUpper(string input)
		{
			// Characters that are not letters are ignored, so "ABC-1!" and the empty string both
			// give true.
			for (int i = 0; i < input.Length; i++)
			{
				if (Char.IsLetter(input[i]) && !Char.IsUpper(input[i]))
					return false;
			}

			return true;
		}

		public static void ShowLoadingText(Activity activity, int RootViewId)
		{
			var View = activity.FindViewById(RootViewId);
			// Passes on an existing label from the root view when there is one; a missing root
			// view makes the overload do nothing.
			Utils.ShowLoadingText(activity, View, View?.FindViewById<TextView>(Resource.Id.LoadingText));
		}
		/// <summary>
		/// Reuses the label with Resource.Id.LoadingText or creates one and inserts it first in
		/// RootView, then shows it with the localized loading text. Creating it casts RootView to
		/// ViewGroup, so the root must be a ViewGroup when no label exists.
		/// </summary>
		public static void ShowLoadingText(Context context, View RootView, TextView LoadingText = null)
		{
			if (RootView != null)
			{
				if (LoadingText == null)
				{
					LoadingText = RootView.FindViewById<TextView>(Resource.Id.LoadingText);
					if (LoadingText != null)
						LoadingText.Visibility = ViewStates.Visible;
				}

				if (LoadingText == null)
				{
					LoadingText = new TextView(context);
					LoadingText.Id = Resource.Id.LoadingText;
					LoadingText.SetTextSize(Android.Util.ComplexUnitType.Dip, 20);
					LoadingText.SetTypeface(null, TypefaceStyle.Bold);
					// Full width and height with weight 1 let the label fill the space the content
					// has not taken yet.
					var lp = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1);
					LoadingText.LayoutParameters = lp;
					LoadingText.Gravity = GravityFlags.Center;
					LoadingText.Text = ResourceHelper.GetString(context, Resource.String.Loading);
					LoadingText.SetTextColor(Utils.GetAppColor1());
					((ViewGroup)RootView).AddView(LoadingText, 0);
				}

				if (LoadingText != null)
				{
					LoadingText.Visibility = ViewStates.Visible;
					LoadingText.Text = ResourceHelper.GetString(context, Resource.String.Loading);
				}
				else{
					if (RootView != null)
					{
						if (RootView is ViewGroup)
						{
							var tv = new TextView(context);
							tv.Id = Resource.Id.LoadingText;
							tv.Gravity = GravityFlags.Center;

							LinearLayout.LayoutParams Params = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
							Params.Gravity = GravityFlags.Center;
							tv.LayoutParameters = Params;
							tv.Text = ResourceHelper.GetString(context, Resource.String.Loading);
							tv.SetTypeface(null, TypefaceStyle.Bold);
							tv.SetTextColor(Velrivel.CMSApi.Helper.GetColorForString(Configuration.I.GetValue("AppColor1")));


							((ViewGroup)RootView).AddView(tv, 0);
						}
					}
				}
			}

		}
		/// <summary>
		/// Only hides the label (Gone), so a later ShowLoadingText finds and reuses it.
		/// </summary>
		public static void HideLoadingText(Activity activity)
		{
			var TextView = activity.FindViewById<TextView>(Resource.Id.LoadingText);
			if (TextView != null)
				TextView.Visibility = ViewStates.Gone;
		}
		public static void HideLoadingText(ViewGroup BaseView)
		{
			var TextView = BaseView.FindViewById<TextView>(Resource.Id.LoadingText);
			if (TextView != null)
				TextView.Visibility = ViewStates.Gone;
		}
		/// <summary>
		/// Does nothing when no loading label exists in the activity.
		/// </summary>
		public static void ChangeLoadingText(Activity activity, string NewText)
		{
			var TextView = activity.FindViewById<TextView>(Resource.Id.LoadingText);
			if (TextView != null)
				TextView.Text = NewText;
		}

		/// <summary>
		/// Returns null when the call succeeded, otherwise a localized message. A TimeoutException
		/// gives the timeout text, an error message of "UnknownUser" the wrong-credentials text,
		/// and any other error the general text.
		/// </summary>
		public static string CheckError(Context activity, AsyncCompletedEventArgs args)
		{
			string ErrorText = null;
			if (args.Error != null)
			{
				if (args.Error is TimeoutException)
				{
					ErrorText = ResourceHelper.GetString(activity, Resource.String.TimeoutError);
				}
				else if (args.Error.Message == "UnknownUser")
				{
					ErrorText = ResourceHelper.GetString(activity, Resource.String.WrongPasswordOrUsername);
				}
				else
				{
					ErrorText = ResourceHelper.GetString(activity, Resource.String.GeneralError);
				}
			}
			else
			{
				// Is Not Async
				var ResultProperty = args.GetType().GetProperty("Result");
				if (ResultProperty != null)
				{
					var Result = ResultProperty.GetValue(args);
					if (Result == null)
					{
						ErrorText = ResourceHelper.GetString(activity, Resource.String.TimeoutError);
					}
				}
			}
			return ErrorText;
		}

		/// <summary>
		/// Unlike GetType above, this searches no other assemblies; null or empty input returns
		/// null.
		/// </summary>
		public static Type TypeFromString(string Str)
		{
			Type Result = null;
			if (!string.IsNullOrEmpty(Str))
			{
				Result = Type.GetType(Str);

			}
			return Result;
		}

		/// <summary>
		/// Set on the first ClockF call; -1 marks it as not yet set.
		/// </summary>
		private static long FirstCallTime = -1;
		public static float ClockF()
		{
			if (FirstCallTime == -1)
				FirstCallTime = System.DateTime.Now.Ticks;
			// Seconds since the first call, starting at 0. Ticks are divided as longs, so time is
			// cut to whole milliseconds first: 15,000 ticks (1.5 ms) gives 0.001.
			return (System.DateTime.Now.Ticks - FirstCallTime) / System.TimeSpan.TicksPerMillisecond * 0.001f;
		}

		/// <summary>
		/// A package the PackageManager cannot find throws NameNotFoundException, which is turned
		/// into false.
		/// </summary>
		static bool IsProcessInstalled(string ProcessName, Activity context)
		{
			try
			{
				if (context.PackageManager.GetPackageInfo(ProcessName,
					PackageInfoFlags.Activities) == null)
					return false;
				return true;
			}
			catch (PackageManager.NameNotFoundException ex)
			{ return ex == null ? false : false; }
		}
		public static void StartApp(string ProcessName, string AppName, Activity context)
		{
			if (!IsProcessInstalled(ProcessName, context))
			{
				var builder = new AlertDialog.Builder(context);
				builder.SetTitle(context.GetString(Resource.String.HintTitle));
				// The app name, followed by a space, fills the placeholder in the localized hint
				// message.
				builder.SetMessage(string.Format(context.GetString(Resource.String.HintMessage), (AppName + " ")));
				builder.SetPositiveButton(context.GetString(Resource.String.Download), new EventHandler<DialogClickEventArgs>((sender, e) =>
				{
					// The market: scheme opens the store listing for the package id.
					context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + ProcessName)));
				}));
				builder.SetNegativeButton(context.GetString(Resource.String.Cancel), new EventHandler<DialogClickEventArgs>((sender, e) =>
				{
					//Cancel
				}));
				DialogHelper.StyleAndShowDialog(builder);
			}
			else
			{
				// Installed apps are started through their launcher intent.
				var launchIntent = context.PackageManager.GetLaunchIntentForPackage(ProcessName);
				context.StartActivity(launchIntent);
			}
		}

		public static void LogErrorMessage(Exception e)
		{
			Console.WriteLine("Error: ");
			Console.WriteLine(" - ExceptionType: " + e.GetType().ToString());
			Console.WriteLine(" - Message: " + e.Message);
			if (e.InnerException != null)
			{
				Console.WriteLine(" - InnerMessage: " + e.InnerException.Message);
			}

			// A failed name lookup most often means no connection, so that case gets its own hint.
			if (e is System.Net.WebException)
			{
				if ((e as System.Net.WebException).Status == System.Net.WebExceptionStatus.NameResolutionFailure)
				{
					Console.WriteLine(" - Conclusion: Are you connected with the internet?");
				}
				else
				{
					Console.WriteLine(" - Conclusion: Somethings wrong with sending or getting the data from the internet");
				}
			}
		}

		public static float ParseToFloat(string str, float DefValue)
		{
			// Parsing uses the invariant culture and only allows a decimal point, so "1.5" parses
			// but "-1.5", " 2" and "1,5" return DefValue.
			if (string.IsNullOrEmpty(str)) return DefValue;
			float Result = DefValue;
			if (!float.TryParse(str, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out Result))
				return DefValue;
			return Result;
		}

		/// <summary>
		/// Moves each channel away from or toward a perceived brightness L (weighted
		/// root-mean-square of the channels). change 0 gives grey, 1 keeps the colour and values
		/// above 1 strengthen it. Alpha is kept.
		/// </summary>
		public static Color ChangeSaturation(this Color color, float change)
		{
			float r = color.R / 255f;
			float g = color.G / 255f;
			float b = color.B / 255f;
			float L = (float)Math.Sqrt(r * r * 0.299f + g * g * 0.587f + b * b * 0.114f);
			r = L + (r - L) * change;
			g = L + (g - L) * change;
			b = L + (b - L) * change;
			color.R = (byte)(r * 255);
			color.G = (byte)(g * 255);
			color.B = (byte)(b * 255);
			return color;
		}

		/// <summary>
		/// Scales each channel by Multiplier without clamping; 0.5 turns R 200 into 100. Alpha is
		/// kept.
		/// </summary>
		public static Color Darken(this Android.Graphics.Color color, float Multiplier)
		{
			float r = color.R / 255f;
			float g = color.G / 255f;
			float b = color.B / 255f;
			r = r * Multiplier;
			g = g * Multiplier;
			b = b * Multiplier;

			color.R = (byte)(r * 255);
			color.G = (byte)(g * 255);
			color.B = (byte)(b * 255);
			return color;
		}

		/// <summary>
		/// Adds Value to each channel on a 0 to 1 scale and clamps it: R 230 plus 0.2 gives 1.1,
		/// clamped to 1, so 255.
		/// </summary>
		public static Color Add(this Android.Graphics.Color color, float Value)
		{
			float r = color.R / 255f;
			float g = color.G / 255f;
			float b = color.B / 255f;
			r = Math.Max(0, Math.Min(1, r + Value));
			g = Math.Max(0, Math.Min(1, g + Value));
			b = Math.Max(0, Math.Min(1, b + Value));

			color.R = (byte)(r * 255);
			color.G = (byte)(g * 255);
			color.B = (byte)(b * 255);
			return color;
		}

		public static Color Subtract(this Android.Graphics.Color color, float Value)
		{
			return Add(color, -Value);
		}

		/// <summary>
		/// Returns the WordCount of the string
		/// </summary>
		public static int WordCount(this String str)
		{
			// Splits on spaces, periods and question marks only and drops empty parts: "Hi. How
			// are you?" gives 4, while "a,b" counts as one word.
			return str.Split(new char[] { ' ', '.', '?' }, StringSplitOptions.RemoveEmptyEntries).Length;
		}

		/// <summary>
		/// Only activities that accept the default category count, which matches what StartActivity
		/// would resolve.
		/// </summary>
		public static bool IsAppAvailable(Context context, Intent intent)
		{
			return context.PackageManager.QueryIntentActivities(intent,
				PackageInfoFlags.MatchDefaultOnly).Count > 0;
		}
		public static void OpenPDFTroughURL(Android.App.Activity activity, string url)
		{
			Console.WriteLine("Opening PDF From URL");
			Intent intent = new Intent(Intent.ActionView);
			intent.SetData(Android.Net.Uri.Parse(url));
			// Checking first keeps StartActivity from failing when no app can view the URL; the
			// user sees a toast instead.
			if(Utils.IsAppAvailable(activity, intent))
			{
				activity.StartActivity(intent);
			}
			else
			{
				Toast.MakeText(activity, activity.GetString(Resource.String.CannotOpenReader), ToastLength.Short).Show();
			}
		}
		public static void CallTo(Context context, string PhoneNumber)
		{
			// The call starts only after the user confirms. ActionCall dials at once, and Android
			// allows it only with the phone-call permission.
			DialogHelper.ShowConfirmationDialog(context, ResourceHelper.GetString(context, Resource.String.DialPhoneNumber), () =>
			{
				Intent intent = new Intent(Intent.ActionCall, Android.Net.Uri.Parse("tel:" + PhoneNumber));
				context.StartActivity(intent);
			});
		}

		public static void MailTo(Context context, string EMailAddress, string Subject = null, string Body = null, string CC = null, string BCC = null)
		{
			var email = new Intent(Intent.ActionSend);
			email.PutExtra(Intent.ExtraEmail, new string[] { EMailAddress });
			// The subject extra is always set, with an empty string when none is given.
			if (!string.IsNullOrEmpty(Subject))
				email.PutExtra(Intent.ExtraSubject, Subject);
			else
				email.PutExtra(Intent.ExtraSubject, string.Empty);
			email.SetType("plain/text");

			// CC and BCC each take a single address, wrapped in an array as the extras expect.
			if (!string.IsNullOrEmpty(CC))
				email.PutExtra(Intent.ExtraCc, new string[] { CC });
			if (!string.IsNullOrEmpty(BCC))
				email.PutExtra(Intent.ExtraBcc, new string[] { BCC });

			if (!string.IsNullOrEmpty(Body))
				email.PutExtra(Intent.ExtraText, Body);
			context.StartActivity(email);
		}
		public static void OpenWebsite(Context context, string Url)
		{
			try
			{
				Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(Url));
				context.StartActivity(intent);
			}
			catch
			{
				try
				{
					Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://" + Url));
					context.StartActivity(intent);
				}
				catch
				{
					Toast.MakeText(context, ResourceHelper.GetString(context, Resource.String.CannotOpenBrowser), ToastLength.Short).Show();
				}

			}
		}
		public static void OpenUrl(Context context, string url)
		{
			try
			{
				Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
				context.StartActivity(intent);
			}
			catch
			{
				string text = context.GetString(CMSApp.Resource.String.CannotOpenBrowser);
				Toast.MakeText(context, text, ToastLength.Short).Show();
			}
		}
		public static void OpenDirections(Context context, LatLng latlng)
		{
			// f=d asks for directions; coordinates use the invariant culture, so the decimal
			// separator is always a period whatever the device locale.
			Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://maps.google.com/maps?f=d&q=" + latlng.Latitude.ToString(CultureInfo.InvariantCulture) + " + " + latlng.Longitude.ToString(CultureInfo.InvariantCulture)));
			context.StartActivity(intent);
		}

		public static void OpenDirections(Context context, string GoogleMapsSearchBoxText)
		{
			Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://maps.google.com/maps?f=d&q=" + GoogleMapsSearchBoxText));
			context.StartActivity(intent);
		}

		public static bool SupportsGoogleMaps()
		{
			// Any result other than Success, including ones the user could resolve by updating,
			// counts as unsupported.
			int resultCode = Android.Gms.Common.GooglePlayServicesUtil.IsGooglePlayServicesAvailable(Android.App.Application.Context);
			if (resultCode != Android.Gms.Common.ConnectionResult.Success)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the Value of a specified key from the AppConfig
		/// </summary>
		public static string GetValueFromConfig(AppConfig Config, string Key, string Default)
		{
			// The first setting whose key matches exactly, case included, wins; entries with null
			// keys are skipped.
			foreach (var item in Config.AppSettings)
			{
				if (item.Key != null && item.Key.Equals(Key))
					return item.Value;
			}
			return Default;
		}
		/// <summary>
		/// Returns a deep clone of the object
		/// </summary>
		public static T DeepClone<T>(T obj)
		{
			// Works only for types the BinaryFormatter can serialize; the stream is rewound to
			// position 0 so deserialization reads from the start.
			using (var stream = new MemoryStream())
			{
				var formatter = new BinaryFormatter();
				formatter.Serialize(stream, obj);
				stream.Position = 0;
				return (T)formatter.Deserialize(stream);
			}
		}



		public static bool IsPrimitive(this Type type)
		{
			// String is treated as primitive because it is immutable and can be shared. Otherwise
			// only CLR primitives such as int, bool or double count; decimal, DateTime, enums and
			// other structs do not.
			if (type == typeof(String)) return true;
			return (type.IsValueType & type.IsPrimitive);
		}

		public static Object Copy(this Object originalObject)
		{
			// Starts a reflection-based deep copy with a fresh visited map shared by the whole
			// walk.
			return InternalCopy(originalObject, new Dictionary<Object, Object>(new ReferenceEqualityComparer()));
		}

		/// <summary>
		/// Primitives and strings come back as the same instance and delegates become null. Every
		/// other object is shallow-cloned with MemberwiseClone, then its reference fields are
		/// replaced with copies.
		/// </summary>
		private static object InternalCopy(Object originalObject, IDictionary<Object, Object> visited)
		{
			if (originalObject == null) return null;
			var typeToReflect = originalObject.GetType();
			if (IsPrimitive(typeToReflect)) return originalObject;
			if (visited.ContainsKey(originalObject)) return visited[originalObject];
			if (typeof(Delegate).IsAssignableFrom(typeToReflect)) return null;
			var cloneObject = CloneMethod.Invoke(originalObject, null);
			// The clone is recorded before recursing, so a cycle back to this object resolves to
			// the clone and the walk ends.
			visited.Add(originalObject, cloneObject);
			if (typeToReflect.IsArray)
			{
				var arrayType = typeToReflect.GetElementType();
				if (IsPrimitive(arrayType) == false)
				{
					Array clonedArray = (Array)cloneObject;
					int[] indices = new int[clonedArray.Rank];
					// Walks a flat counter over every element and turns it into per-dimension
					// indices, last dimension fastest. For a 2x3 array, n = 4 gives [1,1].
					for (int n = 0; n < clonedArray.Length; n++)
					{
						int rem = n;
						for (int d = clonedArray.Rank - 1; d >= 0; d--)
						{
							int len = clonedArray.GetLength(d);
							// Adding the lower bound keeps arrays with non-zero lower bounds
							// correct.
							indices[d] = clonedArray.GetLowerBound(d) + rem % len;
							rem /= len;
						}
						clonedArray.SetValue(InternalCopy(clonedArray.GetValue(indices), visited), indices);
					}
				}

			}
			// Array types declare no instance fields, so for arrays this and the next step copy
			// nothing.
			CopyFields(originalObject, visited, cloneObject, typeToReflect);
			RecursiveCopyBaseTypePrivateFields(originalObject, visited, cloneObject, typeToReflect);
			return cloneObject;
		}

		/// <summary>
		/// GetFields on the concrete type does not return private fields declared in base classes,
		/// so each base type is visited in turn, deepest first, copying only its private fields.
		/// </summary>
		private static void RecursiveCopyBaseTypePrivateFields(object originalObject, IDictionary<object, object> visited, object cloneObject, Type typeToReflect)
		{
			if (typeToReflect.BaseType != null)
			{
				RecursiveCopyBaseTypePrivateFields(originalObject, visited, cloneObject, typeToReflect.BaseType);
				CopyFields(originalObject, visited, cloneObject, typeToReflect.BaseType, BindingFlags.NonPublic | BindingFlags.Instance, info => info.IsPrivate);
			}
		}

		private static void CopyFields(object originalObject, IDictionary<object, object> visited, object cloneObject, Type typeToReflect, BindingFlags bindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy, Func<FieldInfo, bool> filter = null)
		{
			foreach (FieldInfo fieldInfo in typeToReflect.GetFields(bindingFlags))
			{
				if (filter != null && filter(fieldInfo) == false) continue;
				// Primitive and string fields are already correct from MemberwiseClone and are
				// skipped.
				if (IsPrimitive(fieldInfo.FieldType)) continue;
				var originalFieldValue = fieldInfo.GetValue(originalObject);
				var clonedFieldValue = InternalCopy(originalFieldValue, visited);
				fieldInfo.SetValue(cloneObject, clonedFieldValue);
			}
		}

		/// <summary>
		/// Typed wrapper around Copy(Object) that casts the result back to T.
		/// </summary>
		public static T Copy<T>(this T original)
		{
			return (T)Copy((Object)original);
		}
		/// <summary>
		/// Static initializers run before any member of the class is used, so this field is ready
		/// even though it is declared last.
		/// </summary>
		private static readonly MethodInfo CloneMethod = typeof(Object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);
	}
}
