/*
 * Shows a form for a prospect's name, email and phone plus a tipper's name, email and extra info,
 * titled from the current content object's Val1. Pressing send disables the button, builds a
 * ProspectObject from the fields and the app id, and posts it asynchronously with a hash of the
 * prospect name followed by the app id. On failure the completion handler shows an error toast and
 * enables the button again. On success it shows a confirmation toast and closes the activity.
 */
using System;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
	[Activity (Label = "InfoFormActivity")]			
	public class InfoFormActivity : BaseVelrivelActivity
	{

		public InfoFormActivity() : base() 
		{
		}


		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			this.SetView(Resource.Layout.InfoFormActivity);

			TextView lblInfoFormTitle = this.FindViewById<TextView>(Resource.Id.lblInfoFormTitle);
			lblInfoFormTitle.Text = Configuration.I.CurrentContentObject.Val1;

			EditText txtName = this.FindViewById<EditText>(Resource.Id.txtName);
			EditTextStyles.StyleEditText(txtName, EditTextStyles.EditTextParams.None);

			EditText txtEmail = this.FindViewById<EditText>(Resource.Id.txtEmail);
			EditTextStyles.StyleEditText(txtEmail, EditTextStyles.EditTextParams.None);

			EditText txtPhone = this.FindViewById<EditText>(Resource.Id.txtPhone);
			EditTextStyles.StyleEditText(txtPhone, EditTextStyles.EditTextParams.None);

			EditText txtTipper = this.FindViewById<EditText>(Resource.Id.txtTipper);
			EditTextStyles.StyleEditText(txtTipper, EditTextStyles.EditTextParams.None);

			EditText txtTipperEmail = this.FindViewById<EditText>(Resource.Id.txtTipperEmail);
			EditTextStyles.StyleEditText(txtTipperEmail, EditTextStyles.EditTextParams.None);

			EditText txtTipperExtraInfo = this.FindViewById<EditText>(Resource.Id.txtTipperExtraInfo);
			EditTextStyles.StyleEditText(txtTipperExtraInfo, EditTextStyles.EditTextParams.None);


			Button btnSend = this.FindViewById<Button>(Resource.Id.btnSend);
			btnSend.Click += delegate {
				
				// Stays disabled while the call runs so repeated taps do not send the same
				// prospect again; only the error path enables it again.
				btnSend.Enabled = false;

				MobileCMSWebservice ws = Helper.GetWebService();
				// The handler is attached before AddProspectAsync is called, so the completion
				// event already has a listener when the request starts.
				ws.AddProspectCompleted += delegate(object se, AddProspectCompletedEventArgs args) {

					if(args.Error != null)
					{

						Toast.MakeText(this.Base, this.GetString(Resource.String.error_message), ToastLength.Short).Show();
						btnSend.Enabled = true;
						return;
					}
					else
					{
						Toast.MakeText(this.Base, this.GetString(Resource.String.form_message), ToastLength.Short).Show();
						this.Finish();
						return;
					}

				};

				ProspectObject newProspect = new ProspectObject();
				newProspect.AppId  = Configuration.I.AppConfig.AppId;
				newProspect.ProspectName = txtName.Text;
				newProspect.ProspectEmail = txtEmail.Text;
				newProspect.ProspectTelephone = txtPhone.Text;
				newProspect.TipperName = txtTipper.Text;
				newProspect.TipperEmail = txtTipperEmail.Text;
				newProspect.TipperExtraInfo = txtTipperExtraInfo.Text;

				// The hash input is the prospect name followed directly by the app id, so name
				// "Ann" with app id 7 gives "Ann7".
				string hashString = Helper.PasswordHash(newProspect.ProspectName + newProspect.AppId);

				ws.AddProspectAsync(hashString, newProspect);

			
				
			};

		}

			

	}
}
