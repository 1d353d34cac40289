// The screens of the app name their base class without a using (they sit in namespace CMSApp);
// ChatActivity names it in full. One class, reachable both ways.
global using BaseVelrivelActivity = Velrivel.Core.Droid.BaseVelrivelActivity;

using Android.App;
using Android.Content;
using Android.OS;
using CMSApp;
using MobileCMS_DTO.Objects;
using Velrivel.CMSApi;
using Velrivel.Core.PCL;

namespace Velrivel.Core.Droid
{
    /// <summary>
    /// Base of a section screen. It is a BaseActivityV2, so it runs hosted in a
    /// BaseFragmentActivity (ActivityHelper.ConvertToActivityIntent / StartFragment); on top of
    /// that it knows the section it was started for (extra "SectionId", see SectionStarter and
    /// ActivityHelper.StartSection) and tells each entry into the screen through OnEnter.
    /// </summary>
    public class BaseVelrivelActivity : BaseActivityV2
    {
        /// <summary>Id of the section this screen belongs to, from the extra "SectionId".</summary>
        public string SectionId => Intent?.GetStringExtra("SectionId");

        AppSection section;
        /// <summary>The configured section named by SectionId, else the section the starter passed
        /// in the extra "AppSection" (SectionStarter); null when neither is there.</summary>
        public AppSection Section
        {
            get
            {
                if (section == null || section.Id != SectionId)
                {
                    section = string.IsNullOrEmpty(SectionId) ? null : Configuration.I.GetAppSection(SectionId);
                    var json = Intent?.GetStringExtra("AppSection");
                    if (section == null && !string.IsNullOrEmpty(json))
                        section = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<AppSection>(json);
                }
                return section;
            }
        }

        // Screens call base.OnCreate(savedInstanceState: bundle).
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Revalidates a stored single-login session before a section opens without the login
        /// screen: the groups and account info of the stored client id are fetched anew.
        /// </summary>
        public static void ValidateSession(Context context, AppSection section)
        {
            int clientId = UserDataHelper.Prefs_GetInt("singlelogin_clientid", 0);
            if (clientId == 0)
                return;
            UsersGroupsModel.I.GetLoginGroups(null, clientId);
            UsersGroupsModel.I.GetAccountInfo();
        }

        /// <summary>Called each time the screen comes to the front (every resume).</summary>
        public virtual void OnEnter()
        {
        }

        public override void OnResume()
        {
            base.OnResume();
            OnEnter();
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            OnActivityResult(requestCode, (Result)resultCode, data);
        }

        /// <summary>The same result as a Result value, for screens that override this form.</summary>
        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }
    }
}
