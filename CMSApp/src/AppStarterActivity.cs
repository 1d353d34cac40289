/*
 * Shows a header image and a button that opens another installed app by its package name, both
 * taken from the starting intent's extras. OnCreate sets the layout through the base class, reads
 * the extras and wires the controls. A click checks whether the package is installed, then either
 * launches it or offers its store page in a dialog. The header drawable is held in a field from
 * LoadControls until OnDestroy, which disposes it.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Graphics.Drawables.Shapes;
using CMSApp;
using Velrivel.CMSApi;

namespace CMSApp
{
	[Activity(Label = "")]
	public class AppStarterActivity : BaseActivity
	{
		#region Properties
		/// <summary>
		/// Package name of the app to launch, from the ProcessName extra; it also builds the store
		/// link.
		/// </summary>
		private string processName;
		private string appname;
		/// <summary>
		/// Header drawable, loaded once and kept until OnDestroy disposes it.
		/// </summary>
		private Drawable backgroundDr;
		#endregion

		#region Constructor -------------------------------------------------------------
		public AppStarterActivity()
		{
		}
		#endregion

		#region Activity methods -------------------------------------------------------------
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			this.SetView(Resource.Layout.AppStarterActivity);
			
			//Params
			processName = Intent.GetStringExtra("ProcessName");
			appname = Intent.GetStringExtra("AppName");
			
			// A missing AppName extra becomes an empty string, so the button caption and the
			// dialog text format without it.
			if(string.IsNullOrEmpty(appname))
				appname = string.Empty;

			LoadControls();
		}


		#endregion

		#region Private methods ---------------------------------------------
		private bool ProcessInstalled()
		{
			try
			{
				// Only whether the lookup throws matters; a NameNotFoundException for an unknown
				// package yields false.
				PackageManager.GetPackageInfo(processName, PackageInfoFlags.Activities);
				return true;
			}
			catch (PackageManager.NameNotFoundException e)
			{
				return false;
			}
		}
		private void LoadControls()
		{
			#region Header image
			// The null check keeps a second LoadControls call from loading the drawable again. The
			// HeaderImage extra is a drawable resource name, turned into an id at runtime.
			if (backgroundDr == null)
			{
				string HeaderImage = Intent.GetStringExtra("HeaderImage");
				int resId = Resources.GetIdentifier(HeaderImage, "drawable", this.PackageName);
				backgroundDr = Resources.GetDrawable(resId);
			}

			ImageView HeaderImage_ImageView = FindViewById<ImageView>(Resource.Id.StartAppHeader);
			HeaderImage_ImageView.SetImageDrawable(backgroundDr);
			#endregion


			var StartAppButton = FindViewById<Button>(Resource.Id.StartAppButton);
			// The StartApp string is a format whose placeholder receives the app name.
			StartAppButton.Text = string.Format(GetString(Resource.String.StartApp), appname);
			StartAppButton.Click += StartAppButton_Click;
		}
		


		#endregion

		#region Activity events ---------------------------------------------
		#endregion

		#region Private events ----------------------------------------------
		private void StartAppButton_Click(object sender, EventArgs e)
		{
			if (!ProcessInstalled())
			{
				var Builder = new AlertDialog.Builder(this);
				Builder.SetTitle(GetString(Resource.String.Alert_Title_ApplicationInstalled));
				Builder.SetMessage(string.Format(GetString(Resource.String.Alert_Message_ApplicationInstalled), appname + " "));
				Builder.SetPositiveButton(GetString(Resource.String.Alert_PositiveButton_InstallApp), DialogPositiveButton_Click);
				Builder.SetNegativeButton(GetString(Resource.String.Cancel), DialogNegativeButton_Click);
				Builder.Show();
			}
			else
			{
				// StartActivity here is BaseActivity's override, so the launch intent passes
				// through ActivityHelper.ConvertToActivityIntent.
				var intent = PackageManager.GetLaunchIntentForPackage(processName);
				StartActivity(intent);
			}
		}
		private void DialogPositiveButton_Click(object sender, EventArgs e)
		{
			// Opens the store page for the package through a market: URI.
			StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + processName)));
		}
		private void DialogNegativeButton_Click(object sender, EventArgs e)
		{

		}
		#endregion

		#region Destroy methods ---------------------------------------------
		protected override void OnDestroy()
		{
			base.OnDestroy();

			if (backgroundDr != null)
			{
				backgroundDr.Dispose();
				backgroundDr = null;
			}
		}
		#endregion
	}
}
