using Android.App;

namespace CMSApp
{
	/// <summary>
	/// Weather radar (WeatherRadar section): the section's address, else the radar site.
	/// </summary>
	[Activity (Label = "BuienradarActivity")]
	public class BuienradarActivity : WebViewPageActivity
	{
		public override string OnInitURL ()
		{
			string url = GetInitialURL ();
			return string.IsNullOrEmpty (url) ? "https://www.buienradar.nl/" : url;
		}
	}
}
