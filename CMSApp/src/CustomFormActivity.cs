/*
 * Builds an input form from a form definition that comes either serialized in the intent or from
 * the web service, and submits the entered values back to the service. LoadForm looks in
 * preferences for a copy of the same form sent earlier, matched by ContribId, and GenerateControls
 * then inflates one row per element, prefilled from that copy if the user agrees. Rows take
 * sequential view IDs from ElementCount. The same number indexes LoadedForm.Elements when upload
 * and activity results return, so rows must be created in element order. SendForm validates the
 * form, stores it in the saved-forms list and sends it from a worker thread.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;

namespace CMSApp
{
    [Activity(Label = "FormActivity")]
    public class CustomFormActivity : BaseVelrivelActivity
    {
        /// <summary>
        /// Caps both the recording length passed to the camera app and the duration a picked video
        /// may have. A clip of exactly three minutes fails the strict less-than check in
        /// ApplyVideoToButton.
        /// </summary>
        private static readonly TimeSpan MaxVideoLength = TimeSpan.FromMinutes(3);

        /// <summary>
        /// Callback that the input generators invoke with the current text or selected item on each
        /// change. The prefill overloads also invoke it once at creation.
        /// </summary>
        public delegate void OnInputSet(object sender, string Input);

        public MobileCMS_DTO.ContentObject ContentObject;
        /// <summary>
        /// Set by IsValidEmail and read by SendForm. It changes only when a form_email text element
        /// is checked, so on a form without one it keeps its last value, which is false for a new
        /// activity.
        /// </summary>
        public bool unvalidEmail;

        /// <summary>
        /// The form passed to LoadControls. Row view IDs index its Elements list, upload and
        /// signature data are stored on its elements, and the built-in send button submits this
        /// object.
        /// </summary>
        private MobileCMS_DTO.GenericObjects.CustomForm LoadedForm;
        private int FormId;
        /// <summary>
        /// Next row view ID. Every row generator takes the current value and then increments it, so
        /// the first row gets 0; the value is reset to 0 whenever the panel is cleared.
        /// </summary>
        private int ElementCount;
        private ViewGroup mainLayout;
        /// <summary>
        /// Bundle kept by OnViewStateRestored when it runs before any rows exist.
        /// RestorePendingInputs applies it once the rows have been generated.
        /// </summary>
        private Bundle PendingRestoreState;

        /// <summary>
        /// Parallel model built while rows are created: each input generator adds its own Element
        /// here. Its order defines the keys used by OnSaveInstanceState, and the public SendForm
        /// overloads and GenerateDefaultSendButton submit it.
        /// </summary>
        private MobileCMS_DTO.GenericObjects.CustomForm GeneratedForm = new MobileCMS_DTO.GenericObjects.CustomForm();
        /// <summary>
        /// Permission set passed to RequestPermissions before an upload chooser can open; it holds
        /// only the external-storage read permission.
        /// </summary>
        private readonly string[] PermissionsCamera = { Android.Manifest.Permission.ReadExternalStorage };

        public CustomFormActivity() { }
        private const int ResultId_PickImage = 1;
        /// <summary>
        /// Request code passed to RequestPermissions by the upload buttons.
        /// </summary>
        private const int RequestCameraId = 0;

        public MobileCMS_DTO.Objects.AppSection AppSection { get; set; }

        /// <summary>
        /// Earlier sent copy of this form with a matching ContribId, found by LoadForm. When it is
        /// non-null, GenerateControls asks whether to prefill the form from it.
        /// </summary>
        public MobileCMS_DTO.GenericObjects.CustomForm SavedData { get; set; }

        public override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			#region Custom Fields
			//We dont use the fields of the generic baseactivity
			//We choose the default design form manually
			SetView(Resource.Layout.DefaultLayout_Form, InitArguments.AutoAll);
			// mainLayout keeps a separately inflated, color-themed copy of the layout; the form
			// rows go into the panel found through FindViewById.
			mainLayout = (ViewGroup)VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.DefaultLayout_Form);
			#endregion

            ContentObject = Configuration.I.CurrentContentObject;
			// The value is -1 when the extra is absent. Any value at or below zero selects the
			// section-based request instead of the request by ID.
			FormId = Intent.GetIntExtra("FormId", -1);

            // When this extra is "1" and no serialized form was passed, OnCreate starts no load at
            // all.
            var IsCustomizedForm = Intent.GetStringExtra("IsCustomizedForm");

            // SendForm later reads this section for Data1 and Data3.
            AppSection = Configuration.I.GetAppSection(SectionId);

            var MobWeb = Helper.GetWebService();

			//Serialized Mode
			var FormSerialized = Intent.GetStringExtra("FormSerialized");
			// A serialized form in the intent takes precedence: it is loaded directly and no web
			// request is made.
			if (!string.IsNullOrEmpty(FormSerialized))
			{
				LoadForm(ObjectSerializer.DeserializeObject<MobileCMS_DTO.GenericObjects.CustomForm>(FormSerialized));
				return;
			}
			if (IsCustomizedForm != "1")
			{
				// Both completion handlers are attached before either request starts. Results
				// rejected by ShouldContinue are dropped, and LoadForm switches to the UI thread
				// itself.
				MobWeb.GetFormCompleted += (sender, e) =>
				{
					if (!ShouldContinue(e, true))
						return;
					LoadForm(ObjectSerializer.DeserializeObject<MobileCMS_DTO.GenericObjects.CustomForm>(e.Result));
				};
				MobWeb.GetFormByIdCompleted += (sender, e) =>
				{
					if (!ShouldContinue(e, true))
						return;
					LoadForm(ObjectSerializer.DeserializeObject<MobileCMS_DTO.GenericObjects.CustomForm>(e.Result));
				};

				if (FormId <= 0)
				{
					// Branch ID 0 is sent when no branch is selected.
					MobWeb.GetFormAsync(SectionId, Configuration.I.AppConfig.AppId, Configuration.I.SelectedBranch == null ? 0 : Configuration.I.SelectedBranch.ContribId);
				}
				else
				{
					MobWeb.GetFormByIdAsync(FormId);
				}
			}
		}

		public override void OnSaveInstanceState(Bundle outstate)
		{
			// Saves each generated element's current value under its list index as a string key;
			// for example, the third element is stored under "2". Restoring writes the values back
			// by the same index.
			for (int i = 0; i < GeneratedForm.Elements.Count; i++)
			{
				outstate.PutString("" + i, GeneratedForm.Elements[i].InputValue);
			}
			base.OnSaveInstanceState(outstate);
		}

		public override void OnViewStateRestored(Bundle Saved)
		{
			if (Saved != null)
			{
				// Before the rows exist there is nothing to write into, so the bundle is kept for
				// RestorePendingInputs and the loop below runs zero times.
				if (GeneratedForm.Elements.Count == 0)
				{
					PendingRestoreState = Saved;
				}
				for (int i = 0; i < GeneratedForm.Elements.Count; i++)
				{
					// Recomputes the ID that the text generators give their EditText: the absolute
					// hash of "val" followed by the row number. Only EditText views are filled;
					// other row kinds are skipped.
					var ViewID = Math.Abs(("val" + i).GetHashCode());
					var view = FindViewById(ViewID);
					if (view is EditText)
					{
						((EditText)view).Text = Saved.GetString("" + i);
					}
				}
			}
            base.OnViewStateRestored(Saved);
		}

		private void RestorePendingInputs()
		{
			// The pending bundle is cleared before use, so it is applied at most once, even though
			// both dialog answers and the no-saved-data path call this method.
			var saved = PendingRestoreState;
			PendingRestoreState = null;
			if (saved == null)
			{
				return;
			}
			for (int i = 0; i < GeneratedForm.Elements.Count; i++)
			{
				var view = FindViewById(Math.Abs(("val" + i).GetHashCode()));
				// Keys missing from the bundle leave the field's generated text in place instead
				// of overwriting it.
				if (view is EditText && saved.ContainsKey("" + i))
				{
					((EditText)view).Text = saved.GetString("" + i);
				}
			}
		}

		/// <summary>
		/// Returns null here; it is virtual, so a derived activity may override it.
		/// </summary>
		public virtual MobileCMS_DTO.GenericObjects.CustomForm LoadCustomizedForm()
		{
			return null;
		}

		private void ClearLoadingText()
		{
            // Hides the loading label if the layout has one. Both LoadForm and every GetFormPanel
            // call run this.
            var loadingText = FindViewById(Resource.Id.txtLoaded);
            if (loadingText != null)
            {
                loadingText.Visibility = ViewStates.Gone;
            }
		}

		private void LoadForm(MobileCMS_DTO.GenericObjects.CustomForm form)
		{
			// The work runs on the UI thread because the web-service completion handlers call this
			// method and LoadControls creates views.
			RunOnUiThread(delegate
			{
                ClearLoadingText();

                // Saved forms are kept in preferences as a serialized list of serialized forms.
                // When the key holds data, it replaces the in-memory list; otherwise the list
                // already in Configuration is used.
                var key = UserDataHelper.Prefs_GetString("SavedFormsKey", string.Empty);
                if (!string.IsNullOrWhiteSpace(key))
                {
                    var savedList = ObjectSerializer.DeserializeObject<List<string>>(key);
                    Configuration.I.SavedFormsList = savedList;
                }

                if (Configuration.I.SavedFormsList != null)
                {
                    List<MobileCMS_DTO.GenericObjects.CustomForm> formList = new List<MobileCMS_DTO.GenericObjects.CustomForm>();
                    foreach (var item in Configuration.I.SavedFormsList)
                    {
                        var unserialized = ObjectSerializer.DeserializeObject<MobileCMS_DTO.GenericObjects.CustomForm>(item);
                        formList.Add(unserialized);
                    }

                    // Picks the saved copy whose ContribId matches the loaded form, or null if
                    // none matches. When there are duplicates, Find returns the first.
                    SavedData = formList.Find(x => x.ContribId == form.ContribId);
                }

                LoadControls(form);
            });
		}

        /// <summary>
        /// Uses the row view ID directly as a list index, so it matches only when rows are created
        /// in element order starting at 0. An ID past the end throws ArgumentOutOfRangeException,
        /// which OnActivityResult relies on to recognise the signature result.
        /// </summary>
        private MobileCMS_DTO.GenericObjects.Element GetElementFromViewID(int ViewID)
        {
            return LoadedForm.Elements[ViewID];
        }

		/// <summary>
		/// Rebuilds the form panel from scratch. With saved data, row creation waits for the user's
		/// answer in a dialog that cannot be cancelled. Either answer generates every element,
		/// appends the signature row and reapplies pending state; without saved data the same steps
		/// happen immediately.
		/// </summary>
		private async void GenerateControls(MobileCMS_DTO.GenericObjects.CustomForm Form)
		{
            FindViewById<ViewGroup>(Resource.Id.formPanel)?.RemoveAllViews();
			ElementCount = 0;

            //for the save functionality
            List<Element> Elements = new List<Element>();
            // Copies the definition's elements into a local list that the dialog callbacks iterate
            // later.
            for (int i = 0; i < Form.Elements.Count; i++)
            {
                Elements.Add(Form.Elements[i]);
            }
            GeneratedForm.Elements.Clear();
            // Declared before the dialog handlers so they can capture it. It is assigned further
            // down, and the handlers run only after this method has returned, when the variable
            // already holds the delegate.
            Action addSignature = null;

            if (SavedData != null)
            {
                var dialog = new AlertDialog.Builder(Base).Create();
                dialog.SetMessage(GetString(Resource.String.awno));
                dialog.SetButton(GetString(Resource.String.Ja), (sender, e) =>
                {
                    // Switches GenerateElement to the saved-value overloads for this loop only and
                    // switches it back afterwards.
                    FillFormBool = true;

                    for (int i = 0; i < Elements.Count; i++)
                    {
                        GenerateElement(Elements[i]);
                    }

                    FillFormBool = false;
                    addSignature();
                    RestorePendingInputs();
                });
                dialog.SetButton2(GetString(Resource.String.No), (sender, e) =>
                {
                    FillFormBool = false;

                    for (int i = 0; i < Elements.Count; i++)
                    {
                        GenerateElement(Elements[i]);
                    }
                    addSignature();
                    RestorePendingInputs();
                });
                dialog.SetCancelable(false);
                DialogHelper.StyleAndShowDialog(dialog);
            }
            else
            {
                for (int i = 0; i < Elements.Count; i++)
                {
                    GenerateElement(Elements[i]);
                }
                FillFormBool = false;
            }

            addSignature = () =>
            {
            // The signature row takes the next row ID after the elements but adds no element to
            // GeneratedForm. Its button opens SignatureActivity with request code 1000, whose
            // result OnActivityResult handles.
            if (Form.NeedsSignature)
			{
				var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.ItemFormControl_SignatureButton);
				view.Id = ElementCount;
				ElementCount++;
				var button = view.FindViewById<Button>(Resource.Id.formSignatureBtn);
				if (button != null)
				{
					ButtonStyles.SetStyle_DefaultButton(button);
					button.Click += (sender, e) =>
					{
						Intent i = new Intent(Base, typeof(SignatureActivity));
						i.PutExtra("CustomTitle", "1");
                        StartActivityForResult(i, 1000);
					};
				}
				GetFormPanel().AddView(view);
			}
            };
            // Without saved data the rows already exist, so the signature row and pending inputs
            // are applied right away.
            if (SavedData == null)
            {
                addSignature();
                RestorePendingInputs();
            }
		}

		/// <summary>
		/// Copies saved values into the elements of Form that have the same Id. Text elements take
		/// the saved InputValue; for combo boxes the saved value is inserted at the top of Items.
		/// Every saved Id must exist in Form, because a missing one leaves foundElement null.
		/// </summary>
		private void FillForm(MobileCMS_DTO.GenericObjects.CustomForm Form)
		{
			foreach(var savedElement in SavedData.Elements)
			{
				var foundElement = Form.Elements.Find(x => x.Id == savedElement.Id);

				if(foundElement.ElementType == ElementType.InputTextSingle || foundElement.ElementType == ElementType.InputTextMultiple)
				{
					foundElement.InputValue = savedElement.InputValue;
				}

				if (foundElement.ElementType == ElementType.ComboBox)
				{
					var index = foundElement.Items.FindIndex(x => x == savedElement.InputValue);
					foundElement.Items.Insert(0, savedElement.InputValue);
				}
			}
		}

		/// <summary>
		/// Empties the panel and resets both the row counter and GeneratedForm, so rows added next
		/// start again at ID 0.
		/// </summary>
		public void ClearElements()
		{
			var panel = FindViewById<ViewGroup>(Resource.Id.formPanel);
			if (panel != null) panel.RemoveAllViews();
			ElementCount = 0;
            GeneratedForm.Elements.Clear();
        }

		public TextView ShowHeaderText(string Text)
		{
			var el = FindViewById<TextView>(Resource.Id.lbHeaderText);
			el.Visibility = ViewStates.Visible;
			el.Text = Text;

			// The same text becomes the title and both name fields of GeneratedForm, so a form
			// submitted through the public SendForm overloads carries it.
			GeneratedForm.FormTitle = Text;
			GeneratedForm.FormName = Text;
			GeneratedForm.Name = Text;
			return el;
		}

		public TextView GenerateElement_Title(string Text)
		{
			var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.ItemFormControl_TextTitle);
			view.Id = ElementCount;
			ElementCount++;

			var title = view.FindViewById<TextView>(Resource.Id.ControlTitle);
			// Displays the resolved text but stores the raw text in the element.
			title.Text = ParsePlaceholderText(Text);
			GetFormPanel().AddView(view);

			GeneratedForm.Elements.Add(new Element(ElementType.Title, string.Empty, Text, Text));

			return title;
		}

		/// <summary>
		/// Creates a single-line text row. The initial text is set before the change handler is
		/// attached, so setting it neither writes back to el nor calls OnSetInput; only later edits
		/// do.
		/// </summary>
		public EditText GenerateElement_TextBox(string PlaceholderText, string InputText, OnInputSet OnSetInput)
		{
			var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.ItemFormControl_TextBox);
			view.Id = ElementCount;
			ElementCount++;

			var el = new MobileCMS_DTO.GenericObjects.Element(ElementType.InputTextSingle, PlaceholderText, PlaceholderText, InputText);
			var edittext = view.FindViewById<EditText>(Resource.Id.TextboxInput);
			edittext.Hint = ParsePlaceholderText(PlaceholderText);
            edittext.Text = InputText;
			// Derived from the row ID so that OnViewStateRestored and RestorePendingInputs can
			// find this field again; for example, row 3 gets the absolute hash of "val3".
			edittext.Id = Math.Abs(("val" + view.Id).GetHashCode());
			EditTextStyles.StyleEditText(edittext, EditTextStyles.EditTextParams.VelrivelBackgroundIfOld);
            edittext.AfterTextChanged += (sender, e) =>
            {
                el.InputValue = edittext.Text;
                OnSetInput?.Invoke(this, edittext.Text);
            };
			HideSoftKeyboard(edittext.WindowToken);
			GetFormPanel().AddView(view);

			GeneratedForm.Elements.Add(el);
			return edittext;
		}

        /// <summary>
        /// Prefill variant that GenerateElement uses for saved values. Unlike the three-argument
        /// overload, it writes InputText into el and invokes OnSetInput once at creation, so the
        /// source element holds the saved value even if the user never edits it.
        /// </summary>
        public EditText GenerateElement_TextBox(string PlaceholderText, string InputText, OnInputSet OnSetInput, bool FillElement)
        {
            var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.ItemFormControl_TextBox);
            view.Id = ElementCount;
            ElementCount++;

            var el = new MobileCMS_DTO.GenericObjects.Element(ElementType.InputTextSingle, PlaceholderText, PlaceholderText, InputText);
            var edittext = view.FindViewById<EditText>(Resource.Id.TextboxInput);
            edittext.Hint = ParsePlaceholderText(PlaceholderText);
            edittext.Text = InputText;
            el.InputValue = InputText;
            OnSetInput?.Invoke(this, edittext.Text);
            edittext.Id = Math.Abs(("val" + view.Id).GetHashCode());
            EditTextStyles.StyleEditText(edittext, EditTextStyles.EditTextParams.VelrivelBackgroundIfOld);
            edittext.AfterTextChanged += (sender, e) =>
            {
                el.InputValue = edittext.Text;
                OnSetInput?.Invoke(this, edittext.Text);
            };
            HideSoftKeyboard(edittext.WindowToken);
            GetFormPanel().AddView(view);

            GeneratedForm.Elements.Add(el);
            return edittext;
        }

        public EditText GenerateElement_TextBox(string PlaceholderText)
		{
			return GenerateElement_TextBox(PlaceholderText, string.Empty, null);
		}

		public EditText GenerateElement_TextBox(string PlaceholderText, OnInputSet OnSetInput)
		{
			return GenerateElement_TextBox(PlaceholderText, string.Empty, OnSetInput);
		}

		/// <summary>
		/// Multi-line version of the text row. A null Text leaves the field empty, and as with the
		/// text box, the initial value is set without triggering the change handler.
		/// </summary>
		public EditText GenerateElement_CommentBox(string PlaceholderText, string Text, OnInputSet OnSetInput)
		{
			var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.ItemFormControl_CommentBox);
			view.Id = ElementCount;
			ElementCount++;

			var el = new MobileCMS_DTO.GenericObjects.Element(ElementType.InputTextMultiple, PlaceholderText + string.Empty, PlaceholderText, Text);
			var edittext = view.FindViewById<EditText>(Resource.Id.TextboxInput);
			edittext.Id = Math.Abs(("val" + view.Id).GetHashCode());
			edittext.Hint = ParsePlaceholderText(PlaceholderText);
			EditTextStyles.StyleEditText(edittext, EditTextStyles.EditTextParams.VelrivelBackgroundIfOld);
			if (Text != null)
				edittext.Text = Text;
            edittext.AfterTextChanged += (sender, e) =>
            {
                el.InputValue = edittext.Text;
                OnSetInput?.Invoke(this, edittext.Text);
            };
			HideSoftKeyboard(edittext.WindowToken);
			GetFormPanel().AddView(view);

			GeneratedForm.Elements.Add(el);
			return edittext;
		}

        /// <summary>
        /// Prefill variant: when Text is non-null, it is written to el and reported through
        /// OnSetInput at once. A null Text behaves like the plain overload.
        /// </summary>
        public EditText GenerateElement_CommentBox(string PlaceholderText, string Text, OnInputSet OnSetInput, bool FillElement)
        {
            var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.ItemFormControl_CommentBox);
            view.Id = ElementCount;
            ElementCount++;

            var el = new MobileCMS_DTO.GenericObjects.Element(ElementType.InputTextMultiple, PlaceholderText + string.Empty, PlaceholderText, Text);
            var edittext = view.FindViewById<EditText>(Resource.Id.TextboxInput);
            edittext.Id = Math.Abs(("val" + view.Id).GetHashCode());
            edittext.Hint = ParsePlaceholderText(PlaceholderText);
            EditTextStyles.StyleEditText(edittext, EditTextStyles.EditTextParams.VelrivelBackgroundIfOld);
            if (Text != null)
            {
                edittext.Text = Text;
                el.InputValue = Text;
                OnSetInput?.Invoke(this, edittext.Text);
            }
            edittext.AfterTextChanged += (sender, e) =>
            {
                el.InputValue = edittext.Text;
                OnSetInput?.Invoke(this, edittext.Text);
            };
            HideSoftKeyboard(edittext.WindowToken);
            GetFormPanel().AddView(view);

            GeneratedForm.Elements.Add(el);
            return edittext;
        }

        /// <summary>
        /// These convenience overloads start the comment box with an empty string and no callback
        /// unless one is passed.
        /// </summary>
        public EditText GenerateElement_CommentBox(string PlaceholderText)
		{
			return GenerateElement_CommentBox(PlaceholderText, string.Empty, null);
		}

		public EditText GenerateElement_CommentBox(string PlaceholderText, OnInputSet OnSetInput)
		{
			return GenerateElement_CommentBox(PlaceholderText, string.Empty, OnSetInput);
		}

		public EditText GenerateElement_CommentBox(string PlaceholderText, string Text)
		{
			return GenerateElement_CommentBox(PlaceholderText, Text, null);
		}

		/// <summary>
		/// Works like the title row: shows the resolved text and stores the raw text in a
		/// Description element.
		/// </summary>
		public View GenerateElement_Description(string Text)
		{
			var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.ItemFormControl_TextDescription);
			view.Id = ElementCount;
			ElementCount++;

			var desc = view.FindViewById<TextView>(Resource.Id.ControlTitle);
			desc.Text = ParsePlaceholderText(Text);
			GetFormPanel().AddView(view);

			GeneratedForm.Elements.Add(new Element(ElementType.Description, string.Empty, Text, Text));

			return view;
		}

		/// <summary>
		/// Creates a drop-down row. A non-empty placeholder is resolved and passed as the spinner's
		/// display default; an empty one uses the first item instead, so Items must then hold at
		/// least one entry.
		/// </summary>
		public Spinner GenerateElement_ComboBox(string PlaceHolder, List<string> Items, OnInputSet OnSetInput)
		{
			var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.ItemFormControl_ComboBox);
			view.Id = ElementCount;
			ElementCount++;

			var el = new MobileCMS_DTO.GenericObjects.Element(ElementType.ComboBox, string.Empty + PlaceHolder, string.Empty, string.Empty, Items);

			var spinner = view.FindViewById<Spinner>(Resource.Id.ControlItems);

            if (!string.IsNullOrEmpty(PlaceHolder))
            {
                SpinnerStyles.FillAndStyleSpinner(BaseAsActivity, spinner, Items, ParsePlaceholderText(PlaceHolder));
            }
            else
            {
                SpinnerStyles.FillAndStyleSpinner(BaseAsActivity, spinner, Items, Items[0]);
            }
            spinner.ItemSelected += (sender, e) =>
            {
                // The selection is looked up by position in the same Items list that filled the
                // spinner, then written into el and reported through OnSetInput.
                el.InputValue = Items[e.Position];
                OnSetInput?.Invoke(this, Items[e.Position]);
            };
            GetFormPanel().AddView(view);
			GeneratedForm.Elements.Add(el);

			return spinner;
		}

		/// <summary>
		/// Prefill variant for saved combo-box values: after the spinner is filled, it inserts
		/// inputValue at index 0 of the element's item list.
		/// </summary>
		public Spinner GenerateElement_ComboBox(string PlaceHolder, List<string> Items, OnInputSet OnSetInput, string inputValue)
		{
			var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.ItemFormControl_ComboBox);
			view.Id = ElementCount;
			ElementCount++;

			var el = new MobileCMS_DTO.GenericObjects.Element(ElementType.ComboBox, string.Empty + PlaceHolder, string.Empty, string.Empty, Items);

			var spinner = view.FindViewById<Spinner>(Resource.Id.ControlItems);

            if (!string.IsNullOrEmpty(PlaceHolder))
            {
                SpinnerStyles.FillAndStyleSpinner(BaseAsActivity, spinner, Items, ParsePlaceholderText(PlaceHolder));
            }
            else
            {
                SpinnerStyles.FillAndStyleSpinner(BaseAsActivity, spinner, Items, Items[0]);
            }
            var index = el.Items.FindIndex(x => x == inputValue);
            el.Items.Insert(0, inputValue);
            spinner.ItemSelected += (sender, e) =>
            {
                el.InputValue = Items[e.Position];
                OnSetInput?.Invoke(this, Items[e.Position]);
            };
            GetFormPanel().AddView(view);
			GeneratedForm.Elements.Add(el);

			return spinner;
		}

		/// <summary>
		/// Creates an image upload row whose chooser returns results with this row's ID as the
		/// request code. The GeneratedForm entry starts empty; picked data is stored on the
		/// LoadedForm element at the same index.
		/// </summary>
		public View GenerateElement_ImageUpload()
		{
			var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.ItemFormControl_ImageUpload);
			view.Id = ElementCount;
			ElementCount++;

			InitUploadButton(view, "image/*");

			GetFormPanel().AddView(view);
			GeneratedForm.Elements.Add(new Element(ElementType.Image_Upload, string.Empty, string.Empty, string.Empty));

			return view;
		}

        /// <summary>
        /// Same as the image row, but it opens video content and also offers recording.
        /// </summary>
        public View GenerateElement_VideoUpload()
        {
            var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.ItemFormControl_VideoUpload);
            view.Id = ElementCount;
            ElementCount++;

            InitUploadButton(view, "video/*");

            GetFormPanel().AddView(view);
            GeneratedForm.Elements.Add(new Element(ElementType.Video_Upload, string.Empty, string.Empty, string.Empty));

            return view;
        }

        /// <summary>
        /// Adds a plain button row. It consumes a row ID but adds no element to GeneratedForm, so
        /// after it, row IDs and GeneratedForm positions differ.
        /// </summary>
        public Button GenerateElement_Button(string Text, EventHandler OnClick)
		{
			var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(BaseAsActivity, Resource.Layout.ItemFormControl_Button);
			view.Id = ElementCount;
			ElementCount++;

			var button = view.FindViewById<Button>(Resource.Id.formBtn);
            button.Text = Text;
            button.Click += OnClick;
			ButtonStyles.SetStyle_DefaultButton(button);
			GetFormPanel().AddView(view);

			return button;
		}

		/// <summary>
		/// Shows the layout's fixed send button instead of adding a row.
		/// </summary>
		public Button ShowSendButton()
		{
			var btn = FindViewById<Button>(Resource.Id.btnSend);
			ButtonStyles.SetStyle_DefaultButton(btn);
			btn.Visibility = ViewStates.Visible;

			return btn;
		}

		/// <summary>
		/// Adds a click handler that submits GeneratedForm. Any handler added earlier, such as the
		/// LoadedForm one from LoadControls, stays attached.
		/// </summary>
		public void GenerateDefaultSendButton()
		{
			LoadSendButton(GeneratedForm);
		}

		public async void AskForFill()
		{
		}
        /// <summary>
        /// True only while the yes answer of the saved-data dialog generates rows.
        /// </summary>
        public bool FillFormBool { get; set; }

		/// <summary>
		/// Creates the row for one definition element and returns its view, or null for a type it
		/// does not handle; in that case no row and no GeneratedForm entry are made. Every input
		/// callback writes back into the definition element, so the definition collects the user's
		/// values.
		/// </summary>
		public View GenerateElement(MobileCMS_DTO.GenericObjects.Element element)
        {
            if (SavedData != null)
            {
                if (FillFormBool)
                {
                    // When prefilling, the first saved element with the same Id and a text,
                    // multi-line or combo type decides the overload. Saved elements of other
                    // types, or no match, fall through to the plain creation below.
                    foreach (var saveElement in SavedData.Elements)
                    {
                        if (saveElement.ElementType == ElementType.InputTextSingle && element.Id == saveElement.Id)
                        {
                            return GenerateElement_TextBox(element.PlaceholderText, saveElement.InputValue, new OnInputSet((sender, Input) =>
                            {
                                element.InputValue = Input;
                            }), true);
                        }

                        if (saveElement.ElementType == ElementType.InputTextMultiple && element.Id == saveElement.Id)
                        {
                            return GenerateElement_CommentBox(element.PlaceholderText, saveElement.InputValue, new OnInputSet((sender, Input) =>
                            {
                                element.InputValue = Input;
                            }), true);
                        }

                        if (saveElement.ElementType == ElementType.ComboBox && element.Id == saveElement.Id)
                        {
                            return GenerateElement_ComboBox(element.PlaceholderText, element.Items, new OnInputSet((sender, Input) =>
                            {
                                element.InputValue = Input;
                            }), saveElement.InputValue);
                        }
                    }
                }
            }

            if (element.ElementType == ElementType.Title)
            {
                return GenerateElement_Title(element.PlaceholderText);
            }
            if (element.ElementType == ElementType.InputTextSingle)
            {
                // Single-line rows start from the definition's own InputValue, while the
                // multi-line branch below starts empty.
                return GenerateElement_TextBox(element.PlaceholderText, element.InputValue, new OnInputSet((sender, Input) =>
                {
                    element.InputValue = Input;
                }));
            }
            if (element.ElementType == ElementType.InputTextMultiple)
            {
                return GenerateElement_CommentBox(element.PlaceholderText, new OnInputSet((sender, Input) =>
                {
                    element.InputValue = Input;
                }));
            }
            if (element.ElementType == ElementType.Description)
            {
                return GenerateElement_Description(element.PlaceholderText);
            }
            if (element.ElementType == ElementType.Image_Upload)
            {
                return GenerateElement_ImageUpload();
            }
            if (element.ElementType == ElementType.ComboBox)
            {
                return GenerateElement_ComboBox(element.PlaceholderText, element.Items, new OnInputSet((sender, Input) =>
                {
                    element.InputValue = Input;
                }));
            }

            if(element.ElementType == ElementType.Video_Upload)
            {
                return GenerateElement_VideoUpload();
            }

            return null;
        }

		/// <summary>
		/// Every call also hides the loading label, so adding the first row removes it.
		/// </summary>
		private ViewGroup GetFormPanel()
		{
			ClearLoadingText();
			return FindViewById<ViewGroup>(Resource.Id.formPanel);
		}

		public void SendForm(EventHandler OnSend, EventHandler OnFailed)
		{
			SendForm(GeneratedForm, OnSend, OnFailed);
		}

		/// <summary>
		/// Sets the sender and first recipient, clears the second recipient, then submits
		/// GeneratedForm.
		/// </summary>
		public void SendForm(string MailFrom, string MailTo, EventHandler OnSend, EventHandler OnFailed)
		{
			GeneratedForm.EmailFrom = MailFrom;
			GeneratedForm.EmailTo = MailTo;
			GeneratedForm.EmailToSecond = string.Empty;
			SendForm(GeneratedForm, OnSend, OnFailed);
		}

		/// <summary>
		/// Validates and submits a form. The signature check, the field check and the email check
		/// can each stop the send with a message or OnFailed. If all pass, the form is stored in
		/// the saved-forms list and sent from a pool thread, and the completion handler reports on
		/// the UI thread.
		/// </summary>
		private void SendForm(MobileCMS_DTO.GenericObjects.CustomForm form, EventHandler OnSend, EventHandler OnFailed)
		{
			if (form.NeedsSignature)
			{
				// Only an Image_Upload element with Id form_signature counts. OnActivityResult
				// adds it to LoadedForm after a signature capture succeeds.
				var found = form.Elements.Find(element => element.ElementType == ElementType.Image_Upload && element.Id.Equals("form_signature"));
				if (found == null)
				{
					Toast.MakeText(Base, GetString(Resource.String.form_missing_signature), ToastLength.Short).Show();
					return;
				}
			}

			var LoadingBar = FindViewById(Resource.Id.formLoader);

            var validityCheck = true;
            foreach (var element in form.Elements)
			{
                // Single-line text and combo values must be non-empty; multi-line text and uploads
                // may be left empty.
                if (element.ElementType == ElementType.InputTextSingle || element.ElementType == ElementType.ComboBox)
                {
                    if (string.IsNullOrEmpty(element.InputValue))
                    {
                        validityCheck = false;
                    }
                }
                // Only a single-line element with Id form_email is checked, and the result goes
                // into unvalidEmail rather than validityCheck.
                if (element.Id == "form_email" && element.ElementType == ElementType.InputTextSingle)
                {
                    IsValidEmail(element.InputValue);
                }

                if (element.ElementType == ElementType.ComboBox)
				{
					// A combo that still shows the localized Select text or the fixed literal
					// option counts as no choice.
					if (element.InputValue == ResourceHelper.GetString(Base, Resource.String.Select)
						|| element.InputValue == "Maak een keuze")
					{
                        validityCheck = false;
                    }
				}
			}

            // The completion handler is attached before SendFormAsync is queued below.
            var svc = Helper.GetWebService();

            svc.SendFormCompleted += (s, e) =>
            {
                RunOnUiThread(delegate
                {
                    LoadingBar.Visibility = ViewStates.Invisible;
                    if (e.Error == null)
                    {
                        if (OnSend != null)
                        {
                            OnSend(this, null);
                        }
                        else
                        {
                            Toast.MakeText(Base, GetString(Resource.String.form_send), ToastLength.Short).Show();
                            // After a successful send with no caller callback, every element's
                            // value is blanked in the model; the fields on screen are not changed
                            // here.
                            int i = 0, Count = form.Elements.Count;
                            while (i < Count)
                            {
                                form.Elements[i].InputValue = string.Empty;
                                i++;
                            }
                        }
                        try
                        {
                            // Removes the signature, so the next submission needs a new one.
                            form.Elements.RemoveAll(el => el.ElementType == ElementType.Image_Upload && el.Id.Equals("form_signature"));
                        }
                        catch (Exception) { }
                    }
                    else
                    {
                        if (OnFailed != null)
                        {
                            OnFailed(this, null);
                        }

                        else
                        {
                            Toast.MakeText(Base, GetString(Resource.String.error), ToastLength.Short).Show();
                        }
                    }
                });
            };

            if (validityCheck)
			{
                if (unvalidEmail == true)
                {
                    Toast.MakeText(Base, "Voer een geldig emailadress in", ToastLength.Short).Show();
                }
                else
                {
                    // Data1 to Data3 describe where the form was opened; for example, content
                    // titled "News" with ID 12 gives Data1 "News (content ID: 12 )".
                    form.Data1 = string.Empty;
                    form.Data2 = string.Empty;
                    form.Data3 = string.Empty;
                    if (ContentObject != null && AppSection.SectionType != MobileCMS_DTO.Objects.SectionTypes.AppMenu)
                    {
                        form.Data1 = ContentObject.Title + string.Format(" (content ID: {0} )", ContentObject.ContentId);
                    }

                    if (ContentObject != null)
                    {
                        List<string> valList = new List<string>();
                        if (!string.IsNullOrEmpty(ContentObject.Val1)) valList.Add(ContentObject.Val1);
                        if (!string.IsNullOrEmpty(ContentObject.Val2)) valList.Add(ContentObject.Val2);
                        if (!string.IsNullOrEmpty(ContentObject.Val3)) valList.Add(ContentObject.Val3);
                        if (!string.IsNullOrEmpty(ContentObject.Val4)) valList.Add(ContentObject.Val4);
                        if (!string.IsNullOrEmpty(ContentObject.Val5)) valList.Add(ContentObject.Val5);

                        // Joins only the non-empty Val fields; for example, Val1 "A" and Val3 "C"
                        // give "A - C". The += appends to the empty string set above.
                        form.Data2 += string.Join(" - ", valList);
                    }

                    if (AppSection != null)
                    {
                        form.Data3 = AppSection.Name;
                    }

                    LoadingBar.Visibility = ViewStates.Visible;

                    // Storing and sending run off the UI thread. The form is stored locally before
                    // the request is made, whatever the request's outcome.
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        SystemHelper.Assert(!string.IsNullOrEmpty(SectionId), "SectionID cannot be null");
                        Console.Write(form);

                        // The list in preferences holds one serialized form per ContribId: a new
                        // list is created, an entry with the same ContribId is replaced, or the
                        // form is appended. LoadForm reads this list as SavedData the next time
                        // the form opens.
                        if (Configuration.I.SavedFormsList == null)
                        {
                            Configuration.I.SavedFormsList = new List<string>();
                            Configuration.I.SavedFormsList.Add(ObjectSerializer.SerializeObject(form));
                            var savedFormsNew = ObjectSerializer.SerializeObject(Configuration.I.SavedFormsList);
                            UserDataHelper.Prefs_StartEdit();
                            UserDataHelper.Prefs_PutString("SavedFormsKey", savedFormsNew);
                            UserDataHelper.Prefs_EndEdit();
                        }
                        else
                        {
                            List<MobileCMS_DTO.GenericObjects.CustomForm> formList = new List<MobileCMS_DTO.GenericObjects.CustomForm>();
                            foreach (var item in Configuration.I.SavedFormsList)
                            {
                                var unserialized = ObjectSerializer.DeserializeObject<MobileCMS_DTO.GenericObjects.CustomForm>(item);
                                formList.Add(unserialized);
                            }

                            var currentForm = formList.Find(x => x.ContribId == form.ContribId);
                            var formIndex = formList.FindIndex(x => x.ContribId == form.ContribId);

                            if (currentForm != null)
                            {
                                Configuration.I.SavedFormsList[formIndex] = ObjectSerializer.SerializeObject(form);
                                var savedFormsNew = ObjectSerializer.SerializeObject(Configuration.I.SavedFormsList);
                                UserDataHelper.Prefs_StartEdit();
                                UserDataHelper.Prefs_PutString("SavedFormsKey", savedFormsNew);
                                UserDataHelper.Prefs_EndEdit();
                            }
                            else
                            {
                                Configuration.I.SavedFormsList.Add(ObjectSerializer.SerializeObject(form));
                                var savedFormsNew = ObjectSerializer.SerializeObject(Configuration.I.SavedFormsList);
                                UserDataHelper.Prefs_StartEdit();
                                UserDataHelper.Prefs_PutString("SavedFormsKey", savedFormsNew);
                                UserDataHelper.Prefs_EndEdit();
                            }
                        }

                        // Branch ID falls back to 0, as in OnCreate.
                        svc.SendFormAsync(SectionId, Configuration.I.AppConfig.AppId, Configuration.I.SelectedBranch == null ? 0 : Configuration.I.SelectedBranch.ContribId, ObjectSerializer.SerializeObject(form));
                    });
                }
			}
			else
			{
				if (OnFailed != null)
				{
					OnFailed(this, null);
				}
				else
                {
					Toast.MakeText(Base, GetString(Resource.String.form_invalid), ToastLength.Short).Show();
				}
			}
		}

        /// <summary>
        /// Sets unvalidEmail instead of returning a result. Null or empty counts as invalid;
        /// otherwise the address is valid if the MailAddress constructor accepts it, since that
        /// constructor throws FormatException on a malformed address.
        /// </summary>
        public void IsValidEmail(string emailaddress)
        {
            if (string.IsNullOrEmpty(emailaddress))
            {
                unvalidEmail = true;
                return;
            }
            try
            {
                MailAddress mailAddress = new MailAddress(emailaddress);
                unvalidEmail = false;
            }
            catch (FormatException)
            {
                unvalidEmail = true;
            }
        }

        /// <summary>
        /// Each call adds another click handler to the same send button, so after repeated loads a
        /// click submits once per handler.
        /// </summary>
        private void LoadSendButton(MobileCMS_DTO.GenericObjects.CustomForm form)
		{
			var sendBtn = ShowSendButton();
			sendBtn.Click += (sender, args) => SendForm(form, null, null);
		}

		/// <summary>
		/// Stores the form before generating rows, because upload rows and activity results index
		/// LoadedForm. The header and send button are set up at once, even while the saved-data
		/// dialog is still open.
		/// </summary>
		public void LoadControls(MobileCMS_DTO.GenericObjects.CustomForm form)
		{
			LoadedForm = form;
			GenerateControls(form);
			if (!string.IsNullOrEmpty(form.FormTitle))
			{
				var el = FindViewById<TextView>(Resource.Id.lbHeaderText);
				el.Visibility = ViewStates.Visible;
				el.Text = form.FormTitle;
			}
			LoadSendButton(form);
		}

		/// <summary>
		/// Upload row and MIME type used to reopen the chooser after a permission grant.
		/// InitUploadButton sets them for every row it wires, so they point at the last row until a
		/// permission prompt records the row that was clicked.
		/// </summary>
		public Android.Views.View _view { get; set; }
		public string _intentType { get; set; }

		/// <summary>
		/// Upload rows use their row ID as the request code, so the code is looked up as an element
		/// index. The signature request code 1000 normally lies past the end, leaves element null
		/// and takes the signature branch.
		/// </summary>
		public override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			int ViewID = requestCode;
			Android.Views.View view = FindViewById(ViewID);
            Element element = null;
            try
            {
                element = GetElementFromViewID(ViewID);
            }
            catch (Exception) { }

            // No element for the code is treated as the signature result. A successful result with
            // bytes in the "Signature" extra replaces any earlier "form_signature" element.
            if (element == null)
            {
                // The null-conditional handles a result that comes back without an intent.
                byte[] bytes = data?.GetByteArrayExtra("Signature");

                if (resultCode == Result.Ok && bytes != null)
                {
                    LoadedForm.Elements.RemoveAll(el => el.ElementType == ElementType.Image_Upload && el.Id == "form_signature");
                    var newElement = new Element(ElementType.Image_Upload, "form_signature", "form_signature", string.Empty);
                    LoadedForm.Elements.Add(newElement);
                    newElement.Data = bytes;
                }
                bytes = null;
            }
            else
            {
                // The row view found by the request code supplies the upload button. Results that
                // are not OK or carry no data leave the row unchanged.
                Button uploadImageButton = view.FindViewById<Button>(Resource.Id.buttonUploadImage);
                if (uploadImageButton != null)
                {
                    if (resultCode == Result.Ok)
                    {
                        if (data != null)
                        {
                            if (element.ElementType == ElementType.Image_Upload)
                            {
                                ApplyImageToButton(uploadImageButton, ViewID, data);
                            }
                            else if (element.ElementType == ElementType.Video_Upload)
                            {
                                ApplyVideoToButton(uploadImageButton, ViewID, data);
                            }
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Wires one image or video row. _view and _intentType keep the row that last asked for
        /// storage permission, and OnRequestPermissionsResult reopens the chooser for that row.
        /// </summary>
        private void InitUploadButton(View view, string IntentType)
        {
            _view = view;
            _intentType = IntentType;

            // The element is resolved once, when the row is wired, from LoadedForm at this row's
            // index.
            var element = GetElementFromViewID(view.Id);
            Button uploadImageButton = view.FindViewById<Button>(Resource.Id.buttonUploadImage);
            ImageView Preview = view.FindViewById<ImageView>(Resource.Id.imagePreview);

            if (uploadImageButton != null)
            {
                ButtonStyles.SetStyle_DefaultButton(uploadImageButton);
                uploadImageButton.Click += (sender, e) =>
                {
                    // If read permission is already granted, the chooser opens directly; otherwise
                    // an explanation dialog comes first.
                    if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(Base, Android.Manifest.Permission.ReadExternalStorage) == Android.Content.PM.Permission.Granted)
                    {
                        // The option order fixes the meaning of args.Which: for video, 0 picks a
                        // file, 1 records and 2 clears; for images, 0 picks and 1 clears. Clear
                        // options are listed only when the element already holds data.
                        List<string> dialogOptionList = new List<string>();

                        if (element.ElementType == ElementType.Video_Upload)
                        {
                            dialogOptionList.Add(GetString(Resource.String.AddVideo));
                            dialogOptionList.Add(GetString(Resource.String.recordVideo));
                            if (element.Data != null)
                            {
                                dialogOptionList.Add(GetString(Resource.String.ClearVideo));
                            }
                        }
                        else
                        {
                            dialogOptionList.Add(GetString(Resource.String.AddImage));
                            if (element.Data != null)
                            {
                                dialogOptionList.Add(GetString(Resource.String.ClearImage));
                            }
                        }
                        string dialogTitle = GetString(Resource.String.AddImageTitle);
                        if (element.ElementType == ElementType.Video_Upload)
                        {
                            dialogTitle = GetString(Resource.String.AddVideoTitle);
                        }

                        DialogHelper.OpenChooserDialog(BaseAsActivity, dialogTitle, dialogOptionList,
                            (object s, DialogClickEventArgs args) =>
                            {
                                if (args.Which == 0)
                                {
                                    Intent i = new Intent(Intent.ActionPick);
                                    i.SetType(IntentType);
                                    i.SetAction(Intent.ActionGetContent);
                                    // The result comes back through OnActivityResult with this
                                    // row's ID.
                                    StartActivityForResult(i, view.Id);
                                }

                                if (element.ElementType == ElementType.Video_Upload)
                                {
                                    if (args.Which == 1)
                                    {
                                        Intent takeVideoIntent = null;
                                        takeVideoIntent = new Intent(MediaStore.ActionVideoCapture);
                                        // Limits recording to 180 seconds; quality 0 asks the
                                        // camera app for its low-quality setting.
                                        takeVideoIntent.PutExtra(MediaStore.ExtraDurationLimit, (int)MaxVideoLength.TotalSeconds);
                                        takeVideoIntent.PutExtra(MediaStore.ExtraVideoQuality, 0);

                                        // If no app handles video capture, no activity is started
                                        // and the choice does nothing.
                                        if (takeVideoIntent.ResolveActivity(PackageManager) != null)
                                        {
                                            StartActivityForResult(takeVideoIntent, view.Id);
                                        }
                                    }

                                    if (args.Which == 2)
                                    {
                                        String uploadTitle = GetString(Resource.String.AddImage);
                                        if (element.ElementType == ElementType.Video_Upload)
                                        {
                                            uploadTitle = GetString(Resource.String.AddVideo);
                                        }
                                        uploadImageButton.Text = uploadTitle;
                                        Preview.SetImageBitmap(null);
                                        element.Data = null;
                                        element.InputValue = null;
                                    }
                                }

                                // Clearing an image resets the button label, the preview, the
                                // stored bytes and the file name.
                                if (element.ElementType == ElementType.Image_Upload && args.Which == 1)
                                {
                                    string uploadTitle = GetString(Resource.String.AddImage);
                                    if (element.ElementType == ElementType.Video_Upload)
                                    {
                                        uploadTitle = GetString(Resource.String.AddVideo);
                                    }
                                    uploadImageButton.Text = uploadTitle;
                                    Preview.SetImageBitmap(null);
                                    element.Data = null;
                                    element.InputValue = null;
                                }

                            });
                    }
                    else
                    {
                        AlertDialog permissionsAlert = new AlertDialog.Builder(Base).Create();
                        permissionsAlert.SetMessage(GetString(Resource.String.camerapermission));
                        permissionsAlert.SetButton(GetString(Resource.String.Ok), (zender, ez) =>
                        {
                            // Records which row to reopen once the permission result arrives.
                            _view = view;
                            _intentType = IntentType;
                            RequestPermissions(PermissionsCamera, RequestCameraId);

                        });
                        permissionsAlert.SetCancelable(false);
                        DialogHelper.StyleAndShowDialog(permissionsAlert);
                    }
                };
            }
        }

        /// <summary>
        /// Ignores the arguments and checks the permission again itself. When it is granted, this
        /// opens the same chooser as InitUploadButton for the row stored in _view, so the two
        /// option lists must keep the same order; when it is denied, nothing happens.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(Base, Android.Manifest.Permission.ReadExternalStorage) == Android.Content.PM.Permission.Granted)
            {
                var element = GetElementFromViewID(_view.Id);
                Button uploadImageButton = _view.FindViewById<Button>(Resource.Id.buttonUploadImage);
                ImageView Preview = _view.FindViewById<ImageView>(Resource.Id.imagePreview);

                List<string> dialogOptionList = new List<string>();

                if (element.ElementType == ElementType.Video_Upload)
                {
                    dialogOptionList.Add(GetString(Resource.String.AddVideo));
                    dialogOptionList.Add(GetString(Resource.String.recordVideo));
                    if (element.Data != null)
                    {
                        dialogOptionList.Add(GetString(Resource.String.ClearVideo));
                    }
                }
                else
                {
                    dialogOptionList.Add(GetString(Resource.String.AddImage));
                    if (element.Data != null)
                    {
                        dialogOptionList.Add(GetString(Resource.String.ClearImage));
                    }
                }
                string dialogTitle = GetString(Resource.String.AddImageTitle);
                if (element.ElementType == ElementType.Video_Upload)
                {
                    dialogTitle = GetString(Resource.String.AddVideoTitle);
                }

                DialogHelper.OpenChooserDialog(BaseAsActivity, dialogTitle, dialogOptionList,
                    (object s, DialogClickEventArgs args) =>
                    {
                        if (args.Which == 0)
                        {
                            Intent i = new Intent(Intent.ActionPick);
                            i.SetType(_intentType);
                            i.SetAction(Intent.ActionGetContent);
                            StartActivityForResult(i, _view.Id);
                        }

                        if (element.ElementType == ElementType.Video_Upload)
                        {
                            if (args.Which == 1)
                            {
                                Intent takeVideoIntent = null;
                                takeVideoIntent = new Intent(MediaStore.ActionVideoCapture);
                                takeVideoIntent.PutExtra(MediaStore.ExtraDurationLimit, (int)MaxVideoLength.TotalSeconds);
                                takeVideoIntent.PutExtra(MediaStore.ExtraVideoQuality, 0);

                                if (takeVideoIntent.ResolveActivity(PackageManager) != null)
                                {
                                    StartActivityForResult(takeVideoIntent, _view.Id);
                                }
                            }

                            if (args.Which == 2)
                            {
                                String uploadTitle = GetString(Resource.String.AddImage);
                                if (element.ElementType == ElementType.Video_Upload)
                                {
                                    uploadTitle = GetString(Resource.String.AddVideo);
                                }
                                uploadImageButton.Text = uploadTitle;
                                Preview.SetImageBitmap(null);
                                element.Data = null;
                                element.InputValue = null;
                            }
                        }

                        if (element.ElementType == ElementType.Image_Upload && args.Which == 1)
                        {
                            string uploadTitle = GetString(Resource.String.AddImage);
                            if (element.ElementType == ElementType.Video_Upload)
                            {
                                uploadTitle = GetString(Resource.String.AddVideo);
                            }
                            uploadImageButton.Text = uploadTitle;
                            Preview.SetImageBitmap(null);
                            element.Data = null;
                            element.InputValue = null;
                        }

                    });
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Releases the preview bitmaps that this activity registered with ImageObjects.
            ImageObjects.I.DestroyAllItems(this);
        }

        #region Helpers
        /// <summary>
        /// Treats the text as a possible string-resource name. For example, "Select" resolves to
        /// that resource's localized value, while text with no matching resource, such as "Your
        /// name", is returned unchanged; GetIdentifier returns 0 when nothing matches.
        /// </summary>
        private string ParsePlaceholderText(string text)
		{
			if (text == null)
			{
				return string.Empty;
			}
			//Parse text
			var Resourceid = base.Resources.GetIdentifier(text, "string", PackageName);
			if (Resourceid != 0)
			{
				return GetString(Resourceid);
			}
			return text;
		}

		/// <summary>
		/// Shows a thumbnail for a picked or recorded video, then on a pool thread checks its
		/// duration and, if it is short enough, copies the whole file into element.Data. The button
		/// stays disabled and the loader stays visible until the background work ends, whether it
		/// succeeds or not.
		/// </summary>
		private void ApplyVideoToButton(Button uploadImageButton, int requestCode, Intent data)
        {
			var ViewID = requestCode;
			var view = FindViewById(ViewID);
            var element = GetElementFromViewID(ViewID);
            Bitmap preview = null;

            try
            {
                var preview_ = view.FindViewById<ImageView>(Resource.Id.imagePreview);
                FeedbackHelper.PutLoaderAt(Base, preview_);
                uploadImageButton.Enabled = false;
                // Takes the last run of digits in the content URI as the media ID; for example,
                // ".../video/media/42" gives 42. A URI without digits throws and lands in the
                // catch.
                int outPath = int.Parse(Regex.Match(data.Data.ToString(), @"\d+", RegexOptions.RightToLeft).Value);
                preview = Android.Provider.MediaStore.Video.Thumbnails.GetThumbnail(Base.ContentResolver, outPath, VideoThumbnailKind.MicroKind, null);
                if (preview != null)
                {
                    // The thumbnail is scaled to the preview's current size and given rounded
                    // corners with radius 12, and the intermediate bitmap is recycled.
                    Bitmap bitmapScaled = ImageHelper.GetBitmapScaled_Fit(preview, preview_.Width, preview_.Height);
                    preview = ImageHelper.GetRoundedCornerBitmap(bitmapScaled, 12f);
                    bitmapScaled.Recycle();
                    bitmapScaled.Dispose();
                    bitmapScaled = null;
                    // Registered with ImageObjects under the row ID plus a fixed offset and this
                    // activity; OnDestroy calls DestroyAllItems for this activity.
                    ImageObjects.I.AddItem(preview, ViewID + 0x3FFFFFFF, this, true);
                }
            }
            catch
			{
                // Any thumbnail failure falls back to the asset image from
                // ResourceHelper.GetAssetImage_NA.
                preview = ((BitmapDrawable)ResourceHelper.GetAssetImage_NA(Base)).Bitmap;               
			}

			ThreadPool.QueueUserWorkItem(state =>
			{
                try
                {
                    MediaPlayer player = new MediaPlayer();
                    player.SetDataSource(Base, data.Data);
                    player.Prepare();

                    // MediaPlayer reports milliseconds; for example, 95000 ms becomes 1:35 and
                    // passes, while exactly 180000 ms does not.
                    TimeSpan videoDuration = new TimeSpan(0,0,0,0, player.Duration);

                    if(videoDuration < MaxVideoLength)
                    {
                        // A null thumbnail leaves the preview image as it was.
                        if (preview != null)
                        {
                            RunOnUiThread(delegate
                            {
                                var preview_ = view.FindViewById<ImageView>(Resource.Id.imagePreview);
                                preview_.SetImageBitmap(preview);
                            });
                        }

                        // The whole file is held in memory and assigned to element.Data. The
                        // generated file name always ends in .3gp, whatever the source format.
                        MemoryStream memStream = new MemoryStream();
                        var inputStream = Base.ContentResolver.OpenInputStream(data.Data);
                        inputStream.CopyTo(memStream);

                        var bytes = memStream.ToArray();

                        element.Data = bytes;
                        element.InputValue = Guid.NewGuid().ToString() + ".3gp";

                        inputStream.Close();
                        memStream.Close();


                        RunOnUiThread(delegate
                        {
                            uploadImageButton.Text = GetString(Resource.String.VideoSelected);
                        });
                    }
                    else
                    {
                        //Video is too long!
                        RunOnUiThread(delegate
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(Base);
                            builder.SetTitle(GetString(Resource.String.VideoTooLong));
                            // The message is formatted with MaxVideoLength.Minutes, which is 3.
                            builder.SetMessage(string.Format(GetString(Resource.String.VideoMessage), MaxVideoLength.Minutes));

                            builder.SetPositiveButton(GetString(Resource.String.SelectOtherVideo), delegate (object sndr, DialogClickEventArgs args)
                            {
                                Intent i = new Intent(Intent.ActionPick);
                                i.SetType("video/*");
                                i.SetAction(Intent.ActionGetContent);
                                // Reopens the picker with the same row ID, so the new choice goes
                                // through OnActivityResult again.
                                StartActivityForResult(i, view.Id);
                            });
                            builder.SetNegativeButton(GetString(Resource.String.Cancel), delegate (object sndr, DialogClickEventArgs args) 
                            {
                                return;
                            });

                            AlertDialog alert = builder.Create();
                            DialogHelper.StyleAndShowDialog(alert);
                        });
                    }
                }
                catch
                {
                    // Any failure while reading or measuring the video clears the preview and
                    // shows an upload error. element.Data keeps whatever it held before, because
                    // it is assigned only after a full read.
                    RunOnUiThread(delegate
                    {
                        var preview_ = view.FindViewById<ImageView>(Resource.Id.imagePreview);
                        preview_.SetImageBitmap(null);
                        Toast.MakeText(Base, GetString(Resource.String.form_uploaderror), ToastLength.Short).Show();
                    });
                }

                // Runs after either branch: re-enables the button and removes the loader.
                RunOnUiThread(delegate
                {
                    var preview_ = view.FindViewById<ImageView>(Resource.Id.imagePreview);
					uploadImageButton.Enabled = true;
					FeedbackHelper.RemoveLoaderFrom(preview_);
				});
			});
		}

		/// <summary>
		/// Decodes the picked image on the UI thread, then on a pool thread builds the rounded
		/// preview and stores a JPEG copy at quality 70 in element.Data. The button label switches
		/// to the selected text as soon as the work is queued, before processing ends.
		/// </summary>
		private void ApplyImageToButton(Button uploadImageButton, int requestCode, Intent data)
        {
			var ViewID = requestCode;
			Android.Views.View view = FindViewById(ViewID);
            var element = GetElementFromViewID(ViewID);
            try
            {
                Bitmap bitmap = MediaStore.Images.Media.GetBitmap(Base.ContentResolver, data.Data);

				ImageView imageView = view.FindViewById<ImageView>(Resource.Id.imagePreview);
				FeedbackHelper.PutLoaderAt(Base, imageView);
				uploadImageButton.Enabled = false;

				ThreadPool.QueueUserWorkItem(state =>
				{
					// Without a preview view, only the data copy is made.
					if (imageView != null)
					{
						Bitmap bitmapScaled = ImageHelper.GetBitmapScaled_Fit(bitmap, imageView.Width, imageView.Height);

						Bitmap bm2 = ImageHelper.GetRoundedCornerBitmap(bitmapScaled, 12f);
						bitmapScaled.Recycle();
						bitmapScaled.Dispose();

						bitmapScaled = null;

						RunOnUiThread(delegate
						{
							imageView.SetImageBitmap(bm2);
                            ImageObjects.I.AddItem(bm2, ViewID + 0x3FFFFFFF, this, true);
						});
					}

					// The full-size bitmap is compressed, not the preview. It is recycled
					// afterwards, so it must not be used after this point.
					MemoryStream stream = new MemoryStream();
					bitmap.Compress(Bitmap.CompressFormat.Jpeg, 70, stream);
					var bytes = stream.ToArray();

					element.Data = bytes;

					stream.Close();

					bitmap.Recycle();
					bitmap.Dispose();
					bitmap = null;

					RunOnUiThread(delegate
					{
						uploadImageButton.Enabled = true;
						FeedbackHelper.RemoveLoaderFrom(imageView);
					});
				});

                uploadImageButton.Text = GetString(Resource.String.ImageSelected);
            }
            catch
            {
                // This catch covers only the decode and setup. The queued work runs later on a
                // pool thread, outside this try block.
                Toast.MakeText(Base, GetString(Resource.String.form_imageerror), ToastLength.Short).Show();
            }
        }
        #endregion
    }
}
