/*
 * Turns an AppSection into an activity intent and launches it. GenerateSectionIntent asks
 * ActivityHelper for the intent, adds the section's id, serialized form and app id as extras, and
 * wraps the intent in a Starter. Starter.Start checks that the intent can be started, applies the
 * optional AppSettingsModefier for the section, then starts the activity directly or through the
 * account login flow. For SWIMSYX_MYPAGE sections, Start also opens the SwimSyx login screen when
 * no person id is stored.
 */
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Helpers;
using Android.Content;
using Android.App;


using Android.Widget;
using Velrivel.CMSApi;

namespace CMSApp
{
	/// <summary>
	/// Class that can Start a MainActivity with an AppSection.
	/// After setting the settings in the appSettings singleton class, it will open the activity.
	/// </summary>
	public class SectionStarter
	{
		public AppSettingsModefier OverrideAppSettings;
		public Intent BaseIntent;
        
        public SectionStarter()
        {

        }

        public SectionStarter(Activity context, Intent BaseIntent = null, AppSettingsModefier OverrideAppSettings = null)
		{
			this.BaseIntent = BaseIntent;
			this.OverrideAppSettings = OverrideAppSettings;
            this.Context = context;
		}

        protected Activity Context { get; set; }

		/// <summary>
		/// Does nothing when no intent can be generated for the section.
		/// </summary>
		public void Start(MobileCMS_DTO.Objects.AppSection section)
		{
			Starter starter = GenerateSectionIntent(section);
			if (starter == null) return;

            if (section.SectionType == MobileCMS_DTO.ContentType.SWIMSYX_MYPAGE)
            {
                // An empty stored SyxPersonID means no SwimSyx login has happened.
                var PersonId = UserDataHelper.Prefs_GetString("SyxPersonID", string.Empty);
                if (string.IsNullOrEmpty(PersonId))
                {
                    //Not logged in yet => Open login page
                    Android.Content.Intent intent = new Intent(starter.Context, typeof(SwimSyxLoginActivity));
                    // The section activity is started first and the login activity second, so both
                    // are launched.
                    starter.Start();
                    starter.Context.StartActivity(ActivityHelper.ConvertToActivityIntent(starter.Context, intent));



                    
                }
                else
                {
                    starter.Start(); //Noo need for login.
                }
            }
            else
            {
                starter.Start();
            }
            
		}

        /// <summary>
        /// Virtual, so a subclass can supply the Starter that Start uses. Returns null for
        /// UNDEFINED sections and when ActivityHelper has no intent for the type.
        /// </summary>
        public virtual Starter GenerateSectionIntent(MobileCMS_DTO.Objects.AppSection section)
		{
			if (section.SectionType == MobileCMS_DTO.ContentType.UNDEFINED) return null;
            Intent intent = ActivityHelper.GetIntent(section.SectionType, section, Context);
            if (intent == null) return null;
            intent = ActivityHelper.ConvertToActivityIntent(Context, intent);
            Starter starter = new Starter();
			starter.Modefier = OverrideAppSettings;

			intent.PutExtra("SectionId", section.Id);
			// CustomTitle and IsRootOfSection are passed as the string "1", not as booleans.
			intent.PutExtra("CustomTitle", "1");

            intent.PutExtra("AppSection", MobileCMS_DTO.Helpers.ObjectSerializer.SerializeObject(section));
            // Without a BaseIntent or without the extra, -1 is passed on.
            intent.PutExtra("CustomAppId", BaseIntent != null ? BaseIntent.GetIntExtra("CustomAppId", -1) : -1);

			intent.PutExtra ("IsRootOfSection", "1");

            starter.Init(Context, section, intent);
            
			return starter;
		}


		public class Starter
		{

            public Starter()
            {

            }
			public Activity Context { get; set; }
			public Android.Content.Intent Intent { get; set; }
			public AppSettingsModefier Modefier;
            protected AppSection Section { get; set; }
            protected int? AppId = null;

            /// <summary>
            /// Reads the app id back from the intent's CustomAppId extra; -1, the value used when
            /// none is known, leaves AppId null. Example: a BaseIntent carrying 12 makes AppId 12,
            /// so Start calls the three-argument SetToSectionSettings.
            /// </summary>
            public void Init(Activity context, AppSection Section, Intent intent)
            {
                Context = context;
                this.Section = Section;
                Intent = intent;

                AppId = null;
                if (intent != null)
                {
                    var tmp = intent.GetIntExtra("CustomAppId", -1);
                    if (tmp != -1)
                    {
                        AppId = tmp;
                    }
                }
            }

            /// <summary>
            /// Sets AppId directly without reading the intent.
            /// </summary>
            public void Init(Activity context, AppSection Section, Intent intent, int AppId)
            {
                Context = context;
                this.Section = Section;
                Intent = intent;
                this.AppId = AppId;
            }

			/// <summary>
			/// An intent that cannot be started only shows a toast with the helper's message.
			/// Section settings are applied before the activity starts. When
			/// AccountIntegrationHelper requires a login for the section, the intent goes through
			/// the login flow instead of being started directly.
			/// </summary>
			public virtual void Start()
			{
                string ErrorMessage;
                if (!ActivityHelper.CanStartActivity(this.Intent, this.Context, out ErrorMessage))
                {
                    Android.Widget.Toast.MakeText(Context, ErrorMessage, Android.Widget.ToastLength.Short).Show();
                    return;
                }
                if (this.Modefier != null)
                {
                    if (AppId != null)
                        this.Modefier.SetToSectionSettings(Context, Section, AppId.Value);
                    else
                        this.Modefier.SetToSectionSettings(Context, Section);
                }

                if (AccountIntegrationHelper.ShouldLogin(Context, Section))
                {
                    AccountIntegrationHelper.StartActivityTroughLogin(Context, Intent, Section);
                }
                else
                {
                    Context.StartActivity(Intent);
                }
			}
		}
	}





}
