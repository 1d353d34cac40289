/*
 * Shows an intro screen with two animated images, a welcome title and an intro text from the
 * configuration, and a begin button. Tapping the button opens InAppSearchActivity through an
 * ActivityStarter, after LoadAppConfig has already run in OnCreate.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Media;
using Velrivel.CMSApi;
using OS = Android.OS;
using System.Timers;
using Velrivel;
using Android.Graphics;
using MobileCMSServiceReference;
using CMSApp;
using Android.Views;
using Android.Views.Animations;



namespace CMSApp
{
	/// <summary>
	/// NoHistory drops this screen from the back stack once the search screen is started, so Back
	/// does not return here.
	/// </summary>
	[Activity (Label = "InAppIntroActivity", NoHistory = true, Theme = "@style/Theme.Splash")]
	public class InAppIntroActivity : Activity
	{
		Typeface typeface_OpenSans_Regular;
		Typeface typeface_OpenSans_Light;
		
		private  ActivityStarter ActStarter;

		protected async override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			RequestWindowFeature (Android.Views.WindowFeatures.NoTitle);

			SetContentView (Resource.Layout.InAppIntroScreen);
			
			Animation imgMidLogoAnimation = AnimationUtils.LoadAnimation(this.BaseContext, Resource.Animation.appintro_logo_anim);
		    Animation imgPenAnimation = AnimationUtils.LoadAnimation(this.BaseContext, Resource.Animation.appintro_pen);

			typeface_OpenSans_Regular = Typeface.CreateFromAsset (this.BaseContext.Assets, "fonts/OpenSans-Regular.ttf");
			typeface_OpenSans_Light = Typeface.CreateFromAsset (this.BaseContext.Assets, "fonts/OpenSans-Light.ttf");
			ImageView imgMidLogo = FindViewById<ImageView> (Resource.Id.imgMidLogo);
			ImageView imgPen = FindViewById<ImageView> (Resource.Id.imgPen);
			Button btnBegin = FindViewById<Button> (Resource.Id.btnBegin);
			TextView txtTitle = FindViewById<TextView> (Resource.Id.txtTitle);
			TextView txtIntro = FindViewById<TextView> (Resource.Id.txtIntro);
			txtTitle.Typeface = typeface_OpenSans_Light;
			txtIntro.Typeface = typeface_OpenSans_Regular;
			btnBegin.Typeface = typeface_OpenSans_Regular;
			imgMidLogo.SetImageResource(Resource.Drawable.appintro_logo);
		    imgPen.SetImageResource(Resource.Drawable.appintro_pen);

			imgPen.StartAnimation(imgMidLogoAnimation);
		    imgMidLogo.StartAnimation(imgPenAnimation);
			// Title and intro are read before LoadAppConfig below runs, so they come from whatever
			// configuration is loaded at that moment.
			txtTitle.SetText (Velrivel.CMSApi.Configuration.I.GetValue ("WelcomeTitle"), TextView.BufferType.Normal);
			txtIntro.SetText (Velrivel.CMSApi.Configuration.I.GetValue ("WelcomeIntro"), TextView.BufferType.Normal);
			
			
		
			Configuration.I.LoadAppConfig ();
			btnBegin.Click += delegate {
				Intent ViewerIntent = new Intent(BaseContext, typeof(InAppSearchActivity));
				// A new ActivityStarter is made on every tap.
				ActStarter = new ActivityStarter(this);
				ActStarter.StartActivity(ViewerIntent);

			};
		}
	}
}
