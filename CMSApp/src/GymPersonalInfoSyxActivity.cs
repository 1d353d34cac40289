/*
 * Gates a gym personal-info screen behind a stored person id. OnCreate sets the template layout,
 * then either starts the login activity with request code 1 or loads the controls. When that login
 * returns, the id is read again and the activity finishes if it is still missing, so the screen is
 * never left open without an id.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using Velrivel.Core.Droid;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.CMSApi;

namespace CMSApp
{
    public class GymPersonalInfoSyxActivity : BaseVelrivelActivity
    {       
        private enum SubscriptionState {Running, AlmostExpired, Expired};

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);            
            SetView(Resource.Layout.GymPersonalInfoTemplate);
            
            if (ShouldLogin())
            {
            	// Request code 1 is what OnActivityResult matches on to know the login screen has
            	// returned.
            	StartActivityForResult_InOwnView(new Intent(base.Base, typeof(SwimSyxLoginActivity)), 1);
            }
            else
            {
            	LoadControls();
            }
        }
        
        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        	base.OnActivityResult(requestCode, resultCode, data);
        	
        	// The result code is ignored; only the stored id decides whether the screen stays open
        	// or finishes.
        	if (requestCode == 1)
        	{
        		if (ShouldLogin())
        			Finish();
        		else
        			LoadControls();
        	}
        }
        
        private bool ShouldLogin()
        {
        	// A missing preference falls back to an empty string, which counts as not logged in,
        	// the same as null.
        	string syxid = UserDataHelper.Prefs_GetString("SyxPersonID", string.Empty);	
        	return string.IsNullOrEmpty(syxid);
        }
		
		private void LoadControls()
		{
			
		}
    }    
}
