/*
 * Builds the gym tests home screen for one app section. It fetches that section's configuration
 * from the id passed in the launching intent and styles three buttons, each of which opens a
 * different gym test screen. It then shows the title bar action buttons and sets the section
 * heading text.
 */
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Velrivel.Core;
using MobileCMS_DTO.Objects;


namespace CMSApp
{
	[Activity (Label = "GymTestsHomeActivity")]			
	public class GymTestsHomeActivity : BaseVelrivelActivity
    {
		public GymTestsHomeActivity () : base ()
		{
		}

		AppSection AppSection
        { 
			get; 
			set; 
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetView (Resource.Layout.GymTestsHome);

			// The section id is read from the launching intent's "SectionId" extra.
			AppSection = Velrivel.CMSApi.Configuration.I.GetAppSection (Intent.GetStringExtra ("SectionId"));

			var myBtn = FindViewById<Button>(Resource.Id.gym_home_button1);
			ButtonStyles.SetStyle_DefaultButton (myBtn);

			// Each click handler builds its own intent and never reads myBtn, so reusing the
			// variable for the next button leaves earlier handlers unchanged.
			myBtn.Click += delegate {
				var i = new Intent (this.Base, typeof(GymTestsBmiActivity));
				// Every test screen is started with "CustomTitle" set to "1".
				i.PutExtra ("CustomTitle", "1");
				StartActivity (i);
			};

			myBtn = FindViewById<Button>(Resource.Id.gym_home_button2);
			ButtonStyles.SetStyle_DefaultButton (myBtn);

			myBtn.Click += delegate {
				var i = new Intent (this.Base, typeof(GymTestsHeartActivity));
				i.PutExtra ("CustomTitle", "1");
				StartActivity (i);
			};

			myBtn = FindViewById<Button>(Resource.Id.gym_home_button3);
			ButtonStyles.SetStyle_DefaultButton (myBtn);

			myBtn.Click += delegate {
				var i = new Intent (this.Base, typeof(GymTestsAnaerobeActivity));
				i.PutExtra ("CustomTitle", "1");
				StartActivity (i);
			};
			           
           TitleBar.ShowActionButtons_TelMailWeb_IfNeeded ();

            TextView sectionTitle = FindViewById<TextView>(Resource.Id.partner_section_homeTitle);
            // A result of 0 means no string resource matches Section.Name, so the raw name is
            // shown instead of resource text.
            int tid = ResourceHelper.GetResStringId(this.Base, Section.Name);
            if (tid != 0)
            {
                sectionTitle.SetText(ResourceHelper.GetString(this.Base, tid), TextView.BufferType.Normal);
            }
            else
            {
                sectionTitle.SetText(Section.Name, TextView.BufferType.Normal);
            }
        }
	}
}
