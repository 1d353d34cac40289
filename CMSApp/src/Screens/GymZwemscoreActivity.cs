using Android.App;

namespace CMSApp.Customers.Valnovio
{
	/// <summary>
	/// Swim score / medical suitability by training (GymMedischePassendheidDialoog with
	/// MedischePassend_DoorTraining): the questionnaire's web page, given by the section.
	/// </summary>
	[Activity (Label = "GymZwemscoreActivity")]
	public class GymZwemscoreActivity : WebViewPageActivity
	{
	}
}
