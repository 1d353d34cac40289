/*
 * Gives every form page one flow: a subclass constructor adds fields and a send button in display
 * order, and Send turns the entries into a CustomForm, serializes it and posts it with
 * SendFormAsync. Every field is required, and the first empty one stops the send with a message in
 * the status label under the button. After a successful send OnSent runs, which by default empties
 * the fields; LoginRequestPage also closes the section there.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Helpers;

namespace Velrivel.Forms
{
	/// <summary>
	/// A small form of text fields, sent with the web service's SendForm as a CMS form of the
	/// section (to the branch's e-mail address); the section closes when it was sent.
	/// </summary>
	public abstract class FormSectionPage : ContentPage
	{
		/// <summary>
		/// Never null, because a missing section is replaced by an empty one, so Send can read
		/// Section.Id.
		/// </summary>
		protected readonly AppSection Section;
		readonly StackLayout fields = new StackLayout { Padding = 12 };
		/// <summary>
		/// Pairs of field id and entry in the order they were added; Send walks them in this order
		/// to build the form's elements.
		/// </summary>
		readonly List<KeyValuePair<string, Entry>> entries = new List<KeyValuePair<string, Entry>> ();
		/// <summary>
		/// Only AddSendButton puts this label on screen, so a page without a send button shows no
		/// status.
		/// </summary>
		readonly Label status = new Label ();
		string formId;

		protected FormSectionPage (AppSection section, string formId, string title)
		{
			Section = section ?? new AppSection ();
			this.formId = formId;
			// Title is also sent as the form's title in CustomForm.
			Title = string.IsNullOrEmpty (Section.Name) ? title : Section.Name;
			Content = new ScrollView { Content = fields };
		}

		/// <summary>
		/// Static so that subclass constructors can call it inside their base(...) arguments.
		/// </summary>
		protected static string Text (int resId)
		{
			return Android.App.Application.Context.GetString (resId);
		}

		protected void AddLabel (string text)
		{
			fields.Children.Add (new Label { Text = text });
		}

		protected void AddField (string id, string label, Keyboard keyboard = null)
		{
			// The placeholder doubles as the element's label in the sent form.
			var entry = new Entry { Placeholder = label, AutomationId = id, Keyboard = keyboard ?? Keyboard.Default };
			entries.Add (new KeyValuePair<string, Entry> (id, entry));
			fields.Children.Add (entry);
		}

		protected void AddSendButton (string text)
		{
			var button = new Button { Text = text, AutomationId = "form_send" };
			button.Clicked += (s, e) => Send ();
			fields.Children.Add (button);
			fields.Children.Add (status);
		}

		void Send ()
		{
			// The branch's customer e-mail is passed to CustomForm twice.
			string mail = Configuration.I.GetBranchData ("CustomerEmail");
			var form = new CustomForm (formId, Title, mail, mail);
			foreach (var pair in entries) {
				// A blank or whitespace-only field stops the send before anything is posted; the
				// elements added so far are dropped with the form.
				if (string.IsNullOrWhiteSpace (pair.Value.Text)) {
					status.Text = Text (CMSApp.Resource.String.login_missingmessage);
					return;
				}
				// Each entry becomes a text box keyed by its field id, labelled by its
				// placeholder, with the typed text as its value.
				var element = new MobileCMS_DTO.GenericObjects.Element (ElementType.TextBox, pair.Key, pair.Value.Placeholder, string.Empty);
				element.InputValue = pair.Value.Text;
				form.Elements.Add (element);
			}
			var ws = Helper.GetWebService ();
			ws.SendFormCompleted += (s, e) => {
				// On an error the fields keep their text, so the user can send again.
				if (e.Error != null) {
					status.Text = Text (CMSApp.Resource.String.alert_senderror);
					return;
				}
				status.Text = Text (CMSApp.Resource.String.alert_sendsuccess);
				OnSent ();
			};
			// Without a selected branch the form is sent with branch id 0.
			int branchId = Configuration.I.SelectedBranch == null ? 0 : Configuration.I.SelectedBranch.ContribId;
			ws.SendFormAsync (Section.Id, Configuration.I.AppConfig.AppId, branchId, ObjectSerializer.SerializeObject (form));
		}

		/// <summary>
		/// Runs only after a successful send; an override should call the base so the fields are
		/// still cleared.
		/// </summary>
		protected virtual void OnSent ()
		{
			foreach (var pair in entries)
				pair.Value.Text = string.Empty;
		}
	}

	public class ContactFormPage : FormSectionPage
	{
		public ContactFormPage (AppSection section) : base (section, "contactform", Text (CMSApp.Resource.String.section_contact))
		{
			AddField ("form_name", Text (CMSApp.Resource.String.info_formname));
			AddField ("form_email", Text (CMSApp.Resource.String.info_formemail), Keyboard.Email);
			AddField ("form_telephone", Text (CMSApp.Resource.String.info_formtelephone), Keyboard.Telephone);
			AddField ("form_message", Text (CMSApp.Resource.String.contact_me));
			AddSendButton (Text (CMSApp.Resource.String.info_formsend));
		}
	}

	/// <summary>
	/// Contact form of a location section (OnlineContactForms).
	/// </summary>
	public class OnlineContactFormsPage : ContactFormPage
	{
		/// <summary>
		/// Same fields and form id as ContactFormPage; only the page type differs.
		/// </summary>
		public OnlineContactFormsPage (AppSection section) : base (section)
		{
		}
	}

	/// <summary>
	/// Insurance claim: who, policy, when and what happened.
	/// </summary>
	public class InsuranceSchadeFormulierPage : FormSectionPage
	{
		/// <summary>
		/// The policy, date and description labels are fixed texts rather than resources.
		/// </summary>
		public InsuranceSchadeFormulierPage (AppSection section) : base (section, "schadeformulier", "Schadeformulier")
		{
			AddField ("form_name", Text (CMSApp.Resource.String.info_formname));
			AddField ("form_email", Text (CMSApp.Resource.String.info_formemail), Keyboard.Email);
			AddField ("form_telephone", Text (CMSApp.Resource.String.info_formtelephone), Keyboard.Telephone);
			AddField ("form_policy", "Polisnummer");
			AddField ("form_date", "Datum schade");
			AddField ("form_description", "Omschrijving schade");
			AddSendButton (Text (CMSApp.Resource.String.info_formsend));
		}
	}

	/// <summary>
	/// Request for an account (from the login screen); closes the section once sent.
	/// </summary>
	public class LoginRequestPage : FormSectionPage
	{
		public LoginRequestPage (AppSection section) : base (section, "loginrequest", Text (CMSApp.Resource.String.request))
		{
			AddLabel (Text (CMSApp.Resource.String.login_message));
			AddField ("form_firstname", Text (CMSApp.Resource.String.form_firstname));
			AddField ("form_lastname", Text (CMSApp.Resource.String.form_lastname));
			AddField ("form_email", Text (CMSApp.Resource.String.form_email), Keyboard.Email);
			AddField ("form_telephone", Text (CMSApp.Resource.String.form_telephone), Keyboard.Telephone);
			AddSendButton (Text (CMSApp.Resource.String.info_formsend));
		}

		protected override void OnSent ()
		{
			// The fields are cleared first, then the host is asked to close the section.
			base.OnSent ();
			CMSApp.FormsActivityHelper.RequestCloseSection ();
		}
	}
}
