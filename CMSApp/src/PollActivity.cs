/*
 * Shows one poll (question, description and options, all taken from intent extras) and submits the
 * option the user picks. Tapping an option opens a confirmation dialog, and confirming sends a
 * SubmitPollRequest through the WCF service with a hash built from the request fields. Completion
 * callbacks switch to the UI thread to show a toast. On success the activity also finishes; on
 * error the screen stays open so the user can try again.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Velrivel.Core;

using Velrivel.CMSApi;
using MobileCMSServiceReference;

namespace CMSApp
{
    [Activity(Label = "PollActivity")]
    public class PollActivity : BaseVelrivelActivity
    {
        /// <summary>
        /// These defaults are replaced in OnCreate by the intent extras PollName, PollID,
        /// PollQuestion, PollDescription and PollOptions.
        /// </summary>
        private int PollID = -1;
        private string PollName = string.Empty;
        private string PollQuestion = string.Empty;
        private string PollDescription = string.Empty;

        private string[] PollOptions = new string[0];

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetView(Resource.Layout.PollActivity, InitArguments.SidemarginsAutomatic);

            PollName = Intent.GetStringExtra("PollName");
            PollID = Intent.GetIntExtra("PollID", -1);
            PollQuestion = Intent.GetStringExtra("PollQuestion");
            PollDescription = Intent.GetStringExtra("PollDescription");
            PollOptions = Intent.GetStringArrayExtra("PollOptions");

            LoadControls();
        }

        private void LoadControls()
        {
            var questionText = FindViewById<TextView>(Resource.Id.question);
            var description = FindViewById<TextView>(Resource.Id.description);
            var list = FindViewById<ListView>(Resource.Id.listview);

            // Missing text extras come back as null and are turned into empty strings before they
            // are shown.
            if (PollQuestion == null)
                PollQuestion = string.Empty;

            if (PollDescription == null)
                PollDescription = string.Empty;

            questionText.Text = PollQuestion;
            description.Text = PollDescription;

			list.Adapter = new GenericListAdapter(BaseAsActivity, PollOptions.ToList(), Resource.Layout.GenericListItem);

            int dividerColor = Helper.GetColorForString(Configuration.I.GetValue("AppColor6")).ToArgb();
			// Three stops of the same color make a solid divider line one pixel high.
			list.Divider = new GradientDrawable(GradientDrawable.Orientation.RightLeft, new int[] { dividerColor, dividerColor, dividerColor });
            list.DividerHeight = 1;

			list.ItemClick += (sender, e) =>
	        {
				// The tapped option's text is put into the confirmation message, and the submit
				// only runs if the user confirms.
				DialogHelper.ShowConfirmationDialog(Base, string.Format(GetString(Resource.String.pollSubmitConfirmation), PollOptions[e.Position]), 
				                                    () =>
				{
					var submitService = Helper.GetWcfService();

					// The completion handler may run off the UI thread, so both toasts and Finish
					// are posted with RunOnUiThread.
					submitService.SubmitPollCompleted += (s, arg) =>
					{
						if(arg.Error != null)
						{
							RunOnUiThread(() =>
							              {
												Toast.MakeText(Base, GetString(Resource.String.barcode_genericerror), ToastLength.Short).Show();	
											  });

							return;
						}
						
						RunOnUiThread(() =>
									  {
												Toast.MakeText(Base, GetString(Resource.String.pollSubmitSuccess), ToastLength.Short).Show();	
												Finish();
									  });
					};

					int AppId = Configuration.I.AppConfig.AppId;
					string DeviceId = UserDataHelper.Prefs_GetString("DeviceId", string.Empty);
					int PollObject = PollID;
					// The selected option is the zero-based row position, which matches the index
					// in PollOptions.
					int SelectedOption = e.Position;

					// The hash input is string concatenation, left to right; for example DeviceId
					// "abc", AppId 7, poll 12 and option 2 give "abc7122".
					string hash = Helper.PasswordHash(DeviceId + AppId + PollObject + SelectedOption);

					var request = new SubmitPollRequest{ AppId = AppId, DeviceId = DeviceId, Hash = hash, PollId = PollObject, 
						                     			SelectedOption = SelectedOption };
					

					// Each confirmation creates a new service client with its own handler and
					// sends one request.
					submitService.SubmitPollAsync(request);
				});
	        };
        }

    }
}
