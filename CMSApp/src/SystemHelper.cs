/*
 * Answers device and build questions (screen size class, orientation, OpenGL ES support, menu key)
 * from the Android configuration and reports assertion failures. Assert relies on IsDebugable and
 * ShowErrorsAsToast; the latter comes from a value set through its setter or, when none is set,
 * from the "ShowErrors" setting.
 */
#region Using Statements
using System;

using Android.App;
using Android.Content;
using Android.Net;
using Android.Views;
using Android.Content.PM;
using Android.Widget;

using Velrivel.CMSApi;
using System.Diagnostics;

#endregion

namespace CMSApp
{
	class SystemHelper
	{
		/// <summary>
		/// Null until the setter is used; while null the getter reads the configuration on each
		/// access.
		/// </summary>
		static private bool? _showErrorsAsToast = null;
		public static bool ShowErrorsAsToast
		{
			get
			{
				if (_showErrorsAsToast != null)
				{
					return _showErrorsAsToast.Value;
				}

				if (Velrivel.CMSApi.Configuration.I.GetValue("ShowErrors") == "1")
				{
					return true;
				}

				return false;

			}
			set
			{
				_showErrorsAsToast = value;
			}
		}

		public static bool IsDebugable()
		{
			var context = Application.Context;
			// True only when the installed package carries the debuggable flag.
			return (context.ApplicationInfo.Flags & ApplicationInfoFlags.Debuggable) == ApplicationInfoFlags.Debuggable;
		}

		public static bool IsTablet(Context context)
		{
			// SizeMask isolates the screen size bits; both large and xlarge screens count as
			// tablets.
			return (context.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) >= Android.Content.Res.ScreenLayout.SizeLarge;
		}

		public static bool IsTabletXL(Context context)
		{
			return (context.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) >= Android.Content.Res.ScreenLayout.SizeXlarge;
		}

		public static bool IsLandscape(Context context)
		{
			return context.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape;
		}

		public static bool IsPotriat(Context context)
		{
			return !(context.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape);
		}

		/// <summary>
		/// A false condition is always written to the console. In debuggable builds it also breaks
		/// into an attached debugger and, when enabled, shows a short toast; toast failures are
		/// only logged.
		/// </summary>
		public static void Assert(bool Condition, string Text = "The app asserted")
		{
			if (!Condition)
			{
				if (IsDebugable())
				{
					if (Debugger.IsAttached)
					{
						Debugger.Break();
					}
					if (ShowErrorsAsToast)
					{
						try
						{
							Toast.MakeText(Android.App.Application.Context, "Assert: " + Text, ToastLength.Short).Show();
						}
						catch (Exception e)
						{
							Console.WriteLine(e);
						}
					}
				}

				Console.Write("Error: Assertion '" + Text + "'");
			}
		}

		public static bool HasOpenGL2(Context context)
		{
			Android.App.ActivityManager am = (Android.App.ActivityManager)context.GetSystemService(Context.ActivityService);
			// The device reports its OpenGL ES version as a string, so any version starting with
			// "2" or "3" counts as supported.
			if (am.DeviceConfigurationInfo.GlEsVersion.StartsWith("2") || am.DeviceConfigurationInfo.GlEsVersion.StartsWith("3"))
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// Devices on API 10 or lower count as having a menu key. From API 14 the answer comes from
		/// ViewConfiguration's hasPermanentMenuKey, found by reflection; API 11 to 13 returns
		/// false.
		/// </summary>
		public static bool HasPermanentMenuKey()
		{
			// available from api 11
			if (Android.OS.Build.VERSION.SdkInt <= Android.OS.BuildVersionCodes.GingerbreadMr1) { return true; }



			int SdkInt = (int)Android.OS.Build.VERSION.SdkInt;
			if (SdkInt >= (int)Android.OS.BuildVersionCodes.IceCreamSandwich)
			{
				// use new methods
				bool hasMenuKey = false;
				var viewConfiguration = ViewConfiguration.Get(Application.Context);

				// If the method cannot be found, the result stays false.
				var methodHasPermanentMenuKey = viewConfiguration.Class.GetMethod("hasPermanentMenuKey");
				if (methodHasPermanentMenuKey != null)
				{
					var result = methodHasPermanentMenuKey.Invoke(viewConfiguration);
					hasMenuKey = (bool)result;
				}
				return hasMenuKey;
			}
			else
			{
				// use old methods
				return false;
			}
		}
	}
}
