/*
 * Opens a form for applying with a video CV. A CustomForm is put together in code with first name,
 * last name, email, a video picker and remarks, each as a label followed by its input, and the
 * base LoadControls renders it. Both addresses given to the form come from the configured job
 * email.
 */
using System;
using Android.App;
using Android.OS;
using Velrivel.CMSApi;
using MobileCMS_DTO.GenericObjects;

namespace CMSApp
{
	[Activity (Label = "CustomForm_ApplyJobsActivity")]			
	public class CustomForm_ApplyJobsActivity : CustomFormActivity
	{
		public CustomForm_ApplyJobsActivity ()
		{
		}

		public override void OnCreate (Android.OS.Bundle bundle)
		{
			// Set before base.OnCreate so the flag is present while the base activity is created.
			base.Intent.PutExtra("IsCustomizedForm" , "1");
			
			base.OnCreate (bundle);

            var customForm = new CustomForm("video_apply", GetString(Resource.String.Titles_UploadVideoCV), Configuration.I.GetJobEmail(), Configuration.I.GetJobEmail());
			customForm.Description = string.Empty;

            // A spacer opens the form. After it, each Text element labels the input element that
            // follows, and the two use matching key strings.
            customForm.Elements.Add(new Element(ElementType.Spacer, "name", string.Empty, string.Empty));

            customForm.Elements.Add(new Element(ElementType.Text, "name", "form_firstname", string.Empty));
            customForm.Elements.Add(new Element(ElementType.TextBox, "form_firstname", "form_firstname", string.Empty));

            customForm.Elements.Add(new Element(ElementType.Text, "name", "form_lastname", string.Empty));
            customForm.Elements.Add(new Element(ElementType.TextBox, "form_lastname", "form_lastname", string.Empty));

            customForm.Elements.Add(new Element(ElementType.Text, "email", "form_email", string.Empty));
            customForm.Elements.Add(new Element(ElementType.TextBox, "form_email", "form_email", string.Empty));

            customForm.Elements.Add(new Element(ElementType.Text, "video", "form_video", string.Empty));
            customForm.Elements.Add(new Element(ElementType.ChooseVideo, "form_video", "form_video", string.Empty));

            customForm.Elements.Add(new Element(ElementType.Text, "opm", "form_remarks", string.Empty));
            customForm.Elements.Add(new Element(ElementType.Comment, "form_remarks", "form_remarks", string.Empty));
			
			customForm.ContribId = 10000;
			
            LoadControls(customForm);
		}
	}
}
