/*
 * Builds a job-application form in code and collects first name, last name, email, a LinkedIn
 * profile URL and a comment into one JobApplyObject through per-field input callbacks. If a
 * LinkedIn account stored through Xamarin.Auth already has a url property, that value fills the
 * LinkedIn box. Otherwise a button opens SocialLoginActivity, and OnActivityResult reads the
 * account store again to fill the box when that login returns. The send button checks the three
 * required fields, adds the job and app ids, and posts the application through the web service
 * asynchronously, closing the activity on success.
 */
using System;
using Android.App;
using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;
using MobileCMS_DTO.GenericObjects;
using Android.Views;
using Android.Widget;
using Android.Text;
using MobileCMS_DTO;
using MobileCMS_DTO.Helpers;
using Android.Content;
using System.Linq;
using Xamarin.Auth;

namespace CMSApp
{
	[Activity (Label = "CustomForm_ApplyCarerixActivity")]			
	public class CustomForm_ApplyCarerixActivity : CustomFormActivity
	{
		/// <summary>
		/// Kept so OnActivityResult can write the URL obtained after a LinkedIn login; it stays
		/// null until LoadControls has run.
		/// </summary>
		private EditText LinkedInEdit;
		/// <summary>
		/// Set when the LinkedIn login screen is started, so OnActivityResult refreshes the URL
		/// only for that return; OnActivityResult clears it again.
		/// </summary>
		private bool LoginActivityActive;

		public CustomForm_ApplyCarerixActivity ()
		{
		}

		/// <summary>
		/// Collects field values as the user types; the send handler adds the ids to this same
		/// instance and submits it.
		/// </summary>
		private JobApplyObject apply = new JobApplyObject();

		private void LoadControls()
		{
            var account = default(Xamarin.Auth.Account);

            ClearElements();
            this.GenerateElement_Title(base.GetString(Resource.String.job_view_apply_title));
            this.GenerateElement_Title(base.GetString(Resource.String.FirstName));
            this.GenerateElement_TextBox(base.GetString(Resource.String.FirstName), new OnInputSet((object sender, string Input)=>
			{
                apply.FirstName = Input;
			}));

            this.GenerateElement_Title(base.GetString(Resource.String.LastName));
            this.GenerateElement_TextBox(base.GetString(Resource.String.LastName), new OnInputSet((object sender, string Input)=>
			{
                apply.LastName = Input;
			}));

            this.GenerateElement_Title(base.GetString(Resource.String.Email));
            this.GenerateElement_TextBox(base.GetString(Resource.String.Email), new OnInputSet((object sender, string Input)=>
			{
                apply.Email = Input;
            }));

            // Only the first stored LinkedIn account is used. Its url property becomes the
            // prefilled link, and an empty result makes the login button appear.
            var accounts = AccountStore.Create(Base).FindAccountsForService("LinkedIn");
            if (accounts.Count() > 0) account = accounts.First();

            var url = string.Empty;
            if (account != null && account.Properties.ContainsKey("url")) url = account.Properties["url"];

            if (String.IsNullOrEmpty(url))
            {
                this.GenerateElement_Button(base.GetString(Resource.String.job_view_linkedin_label), delegate
                {
                    var socialIntent = new Intent(Base, typeof(SocialLoginActivity));
                    socialIntent.PutExtra("CustomTitle", "1");
                    socialIntent.PutExtra("WaitTillDone", "1");
                    socialIntent.PutExtra("LoginType", (int)SocialLoginActivity.LoginType.LinkedIn);
                                    
                    StartActivity(socialIntent);
                    // The flag is raised once the login activity has been started, so
                    // OnActivityResult can tell that the result belongs to this login.
                    LoginActivityActive = true;
                });
            }
            
            this.GenerateElement_Title(base.GetString(Resource.String.job_view_linkedin_label));
            // The returned box is kept so its text can be replaced after login; it starts with
            // url, which may be empty.
            LinkedInEdit = this.GenerateElement_TextBox(base.GetString(Resource.String.job_view_linkedin_label), url, new OnInputSet((object sender, string Input) =>
            {
                apply.LinkedIn = Input;
            }));

            this.GenerateElement_Title(GetString(Resource.String.MyComment));
			this.GenerateElement_CommentBox(GetString(Resource.String.MyComment), new OnInputSet((object sender, string Input)=>
			{
				apply.Description = Input;
			}));            


            var SendButton = ShowSendButton();

            SendButton.Click += delegate
			{
				
				// The button is disabled and greyed while sending so a second tap cannot submit
				// twice; both failure paths below re-enable it.
				SendButton.Enabled = false;
				SendButton.SetStyle_GreyedButtonA();
				
				var service = Helper.GetWebService ();
				// A new service object is created on each click, so this handler is attached once
				// to that instance. On error the button is restored for another try; on success a
				// confirmation toast shows and the activity finishes.
				service.AddJobApplyCompleted += delegate(object sender1, AddJobApplyCompletedEventArgs e) {
					
					if(e.Error != null)
					{
						Toast.MakeText(Base, GetString(Resource.String.Label_ErrorSending), ToastLength.Short).Show();
						
						SendButton.Enabled = true;		
						SendButton.SetStyle_DefaultButton();
						return;
					}
					
					Toast.MakeText(Base, GetString(Resource.String.Label_Send), ToastLength.Short).Show();
					this.Finish();		
				   
				};		
				
				// The job id and title come from the content object the form was opened with; the
				// app id comes from configuration.
				apply.JobId = ContentObject.Val10;
				apply.JobInfo = ContentObject.Title;
				apply.AppId = Configuration.I.AppConfig.AppId;
				
				
				// First name, last name and email are required; LinkedIn and comment may be empty.
				// A missing field shows a toast and restores the button without calling the
				// service.
				if(string.IsNullOrEmpty(apply.FirstName ) || string.IsNullOrEmpty(apply.LastName ) || string.IsNullOrEmpty(apply.Email))
				{
					Toast.MakeText(Base, GetString(Resource.String.Label_FillInTheFields), ToastLength.Short).Show();
					
					SendButton.Enabled = true;		
					SendButton.SetStyle_DefaultButton();
					return;
				}
				
				// The key sent with the request is derived from the last name through
				// Helper.PasswordHash. The call returns at once, and the outcome arrives in the
				// completed handler above.
				var authKey = Helper.PasswordHash(apply.LastName);
				service.AddJobApplyAsync(authKey, apply);
                System.Console.WriteLine("job apply");
			};		
		}


		public override void OnActivityResult(int RequestCode, int ResultCode, Intent data)
		{
		    // Acts only when returning from the LinkedIn login started in LoadControls; any other
		    // result is ignored.
		    if (LoginActivityActive)
		    {
		        LoginActivityActive = false;

		        if (LinkedInEdit != null)
		        {
		            var url = string.Empty;
                    // Same lookup as in LoadControls: the first LinkedIn account's url property,
                    // else an empty string, which also clears the box.
                    var accounts = AccountStore.Create(Base).FindAccountsForService("LinkedIn");
                    if (accounts.Count() > 0)
                    {
                        var account = accounts.First();
                        if (account != null && account.Properties.ContainsKey("url")) url = account.Properties["url"];
                    }
                    LinkedInEdit.Text = url;
		        }
		    }
		}
		
		public override void OnCreate (Android.OS.Bundle bundle)
		{
			// The flag goes onto the intent before base.OnCreate, so it is already present while
			// the base form is created.
			base.Intent.PutExtra("IsCustomizedForm" , "1");
			
			base.OnCreate (bundle);

                    LoadControls();
		}
	}
}
