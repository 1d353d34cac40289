using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace CMSApp
{
	/// <summary>
	/// App viewer (setting IsAppViewer): asks for the id of another CMS app and loads it the way
	/// the in-app container does (InAppActivity with extra appidIntent).
	/// </summary>
	[Activity (Label = "AppViewerActivity")]
	public class AppViewerActivity : BaseVelrivelActivity
	{
		protected EditText AppCode;

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetView (Resource.Layout.appviewer);
			AppCode = FindViewById<EditText> (Resource.Id.txtAppCode);
			FindViewById<Button> (Resource.Id.btnStartApp).Click += (sender, e) => StartApp ();
		}

		void StartApp ()
		{
			int appId;
			if (!int.TryParse (AppCode.Text, out appId)) {
				Toast.MakeText (Base, GetString (Resource.String.noappfoundfortype), ToastLength.Short).Show ();
				return;
			}
			FindViewById (Resource.Id.StartingAppProgressBar).Visibility = ViewStates.Visible;
			InAppActivity.Viewer = this as UltimateAppViewerActivity;
			Intent intent = new Intent (Base, typeof(InAppActivity));
			intent.PutExtra ("appidIntent", appId);
			StartActivity_ForceNewWindow (intent);
		}
	}
}
