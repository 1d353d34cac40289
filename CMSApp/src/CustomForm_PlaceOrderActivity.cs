/*
 * Shows an order form filled in with a summary of the items being ordered. The OrdersOverview
 * extra holds a serialized list of strings, which is joined into one text and placed in the order
 * comment box below contact fields for company, names, email and phone. Sending mails the form to
 * the configured OrderEmail address. On success a dialog appears, and dismissing it closes the
 * activity.
 */
using Android.App;
using Velrivel.CMSApi;
using Android.OS;
using MobileCMS_DTO;
using Android.Content;
using MobileCMS_DTO.Helpers;
using System.Collections.Generic;

namespace CMSApp
{
	[Activity (Label = "CustomForm_PlaceOrderActivity")]			
	public class CustomForm_PlaceOrderActivity : CustomFormActivity
	{
		public CustomForm_PlaceOrderActivity ()
		{
		}                

        private void LoadControls()
        {
            ClearElements();
			// The OrdersOverview extra is read as a serialized List<string> supplied by the
			// activity that opened this one.
			var overview = ObjectSerializer.DeserializeObject<List<string>>(Intent.GetStringExtra("OrdersOverview"));

			var placeString = string.Empty;
			
			for(int i =0; i < overview.Count; i++)
			{
				placeString += overview[i];


				// Lines are joined with CRLF and no trailing break. For example, ["2x A", "1x B"]
				// becomes "2x A\r\n1x B", and an empty list gives an empty string.
				if(i != overview.Count - 1)
				{
					placeString += "\r\n";
				}
			}
			                       
			ShowHeaderText(GetString(Resource.String.PlaceOrder_Description));
			GenerateElement_Description(GetString(Resource.String.PlaceOrder_HowMuch));

            this.GenerateElement_Title(GetString(Resource.String.Company));
            this.GenerateElement_TextBox(GetString(Resource.String.Company));
			
			this.GenerateElement_Title(GetString(Resource.String.FirstName));
            this.GenerateElement_TextBox(GetString(Resource.String.FirstName));

            this.GenerateElement_Title(GetString(Resource.String.LastName));
            this.GenerateElement_TextBox(GetString(Resource.String.LastName));

            this.GenerateElement_Title(GetString(Resource.String.Email));
            this.GenerateElement_TextBox(GetString(Resource.String.Email));

            this.GenerateElement_Title(GetString(Resource.String.PhoneNumber));
            this.GenerateElement_TextBox(GetString(Resource.String.PhoneNumber));
			
			this.GenerateElement_Title(GetString(Resource.String.PlaceOrder_OrderTitle));
            this.GenerateElement_CommentBox(GetString(Resource.String.PlaceOrder_OrderTitle), placeString);

			var SendButton = ShowSendButton();
			SendButton.Click += delegate {

				// Sender and recipient both come from the OrderEmail setting. No failure callback
				// is passed; only success shows the congratulation dialog.
				SendForm(Configuration.I.GetValue("OrderEmail"), Configuration.I.GetValue("OrderEmail"), OnSend:delegate { DialogHelper.ShowMessageDialog(Base, GetString(Resource.String.Congratulations), 
					GetString(Resource.String.OrderPlace_EmailSent), delegate { this.Finish();}); }, OnFailed:null);
			};
        }
		
		public override void OnCreate (Android.OS.Bundle bundle)
		{
			// Set before base.OnCreate so the base form sees the flag while it is created.
			base.Intent.PutExtra("IsCustomizedForm" , "1");
			
			base.OnCreate (bundle);

            LoadControls();
		}
	}
}
