using Android.App;
using Android.OS;

namespace CMSApp
{
	/// <summary>
	/// Hosts a web game: the web page of GetGameUrl, in a web view with JavaScript on.
	/// </summary>
	[Activity (Label = "GameWebActivity")]
	public class GameWebActivity : WebViewPageActivity
	{
		public GameWebActivity () : base ()
		{
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			Webview.DisableZoom ();
		}

		public override string OnInitURL ()
		{
			return GetGameUrl ();
		}

		/// <summary>
		/// The game's address; by default the section's own address.
		/// </summary>
		public virtual string GetGameUrl ()
		{
			return GetInitialURL ();
		}
	}
}
