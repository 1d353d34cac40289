using Android.App;

namespace CMSApp.Customers.Valnovio
{
	/// <summary>
	/// Lifestyle club (GymClub section): the club's web page, given by the section.
	/// </summary>
	[Activity (Label = "GymLeefstijlClubActivity")]
	public class GymLeefstijlClubActivity : WebViewPageActivity
	{
	}
}
