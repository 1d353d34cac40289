using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Java.Util.Concurrent;
using Android.Views.Animations;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Views;
using Velrivel.CMSApi;


namespace CMSApp
{
    /// <summary>
    /// Dit is een helperklasse voor AlertDialogs
    /// 
    /// AlertDialog:
    /// Speciale dialogen heeft deze klasse ook, zoals input-dialogen en bevestigingsdialogen.
    /// 
    /// </summary>
    class DialogHelper
    {



        #region Style Dialog


        /// <summary>
        /// Static helpers that build, style and show AlertDialogs: chooser, input, message and
        /// confirmation dialogs.
        /// </summary>
        public static void StyleAndShowDialog(AlertDialog.Builder dialogbuilder)
        {
            AlertDialog dialog = dialogbuilder.Create();
            StyleAndShowDialog(dialog);
        }

        public static void StyleAndShowDialog(AlertDialog dialog)
        {
            // The dialog is shown before styling because its button and title views exist only
            // after Show.
            dialog.Show();
            DialogStyles.StyleDialog(dialog);
        }

        #endregion


        #region Input

        /// <summary>
        /// Open een dialog met een lijst van keuzes.
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="Title"></param>
        /// <param name="Items"></param>
        /// <param name="handler"></param>
        public static void OpenChooserDialog(Activity activity, String Title, List<string> Items, EventHandler<DialogClickEventArgs> handler)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(activity);

            builder.SetTitle(Title);
            builder.SetItems(Items.ToArray(), (object sender, DialogClickEventArgs e) =>
            {
                // The handler gets the builder as sender, not the dialog.
                handler(builder, e);
            });
            StyleAndShowDialog(builder);
        }

        /// <summary>
        /// Open een dialog met een lijst van keuzes uit een adapter.
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="Title"></param>
        /// <param name="Adapter"></param>
        /// <param name="handler"></param>
        public static void OpenChooserDialog(Activity activity, String Title, BaseAdapter Adapter, EventHandler<DialogClickEventArgs> handler)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(activity);

            ListView chooserListView = new ListView(activity);
            builder.SetView(chooserListView);
            chooserListView.Adapter = Adapter;

            // The title is set on the dialog since the builder is already turned into it here.
            AlertDialog dialog = builder.Create();
            dialog.SetTitle(Title);
            StyleAndShowDialog(dialog);

            // The click handler is attached after the dialog is shown. The dialog is hidden, not
            // dismissed, so it stays attached to the activity.
            chooserListView.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                dialog.Hide();
                // The list position is passed as the "which" value so handlers serve both chooser
                // variants.
                DialogClickEventArgs args = new DialogClickEventArgs(e.Position);

                handler(chooserListView, args);
            };
        }

        public delegate void OnPositiveButtonClickInput(string InputText);



        /// <summary>
        /// Open a dialog with an numeric input field.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="text"></param>
        public static AlertDialog ShowInputNumberDialog(Context context, string text, OnPositiveButtonClickInput OnPositiveCLicked)
        {
            return ShowInputNumberDialog(context, null, text, ResourceHelper.GetString(context, Resource.String.OK), ResourceHelper.GetString(context, Resource.String.Cancel), OnPositiveCLicked);
        }

        public static AlertDialog ShowInputTextDialog(Context context, string text, OnPositiveButtonClickInput OnPositiveCLicked)
        {
            return ShowInputTextDialog(context, null, text, ResourceHelper.GetString(context, Resource.String.OK), ResourceHelper.GetString(context, Resource.String.Cancel), OnPositiveCLicked);
        }


        /// <summary>
        /// Open a dialog with an numeric input field.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="Title"></param>
        /// <param name="text"></param>
        public static AlertDialog ShowInputNumberDialog(Context context, string Title, string text, OnPositiveButtonClickInput OnPositiveCLicked)
        {
            return ShowInputNumberDialog(context, Title, text, ResourceHelper.GetString(context, Resource.String.OK), ResourceHelper.GetString(context, Resource.String.Cancel), OnPositiveCLicked);
        }


        /// <summary>
        /// Open a dialog with an numeric input field.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="Title"></param>
        /// <param name="text"></param>
        /// <param name="PositiveBtnText"></param>
        /// <param name="NegativeBtnText"></param>
        /// <param name="OnPositiveCLicked"></param>
        public static AlertDialog ShowInputNumberDialog(Context context, string Title, string text, string PositiveBtnText, string NegativeBtnText, OnPositiveButtonClickInput OnPositiveCLicked)
        {

            // Numeric input allows decimals; the positive handler uses NumberFlagDecimal to tell
            // numeric input from text.
            return ShowInputDialog(context, Title, text, PositiveBtnText, NegativeBtnText, OnPositiveCLicked, Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal);
        }

        /// <summary>
        /// Opens a dialog with an text input field
        /// </summary>
        /// <param name="context"></param>
        /// <param name="Title"></param>
        /// <param name="text"></param>
        /// <param name="PositiveBtnText"></param>
        /// <param name="NegativeBtnText"></param>
        /// <param name="OnPositiveCLicked"></param>
        public static AlertDialog ShowInputTextDialog(Context context, string Title, string text, string PositiveBtnText, string NegativeBtnText, OnPositiveButtonClickInput OnPositiveCLicked)
        {

            // With null InputTypes the EditText keeps its default input type and the text is
            // passed on without checks.
            return ShowInputDialog(context, Title, text, PositiveBtnText, NegativeBtnText, OnPositiveCLicked, null);
        }


        /// <summary>
        /// Opens a dialog with an input field
        /// </summary>
        /// <param name="context"></param>
        /// <param name="Title"></param>
        /// <param name="text"></param>
        /// <param name="PositiveBtnText"></param>
        /// <param name="NegativeBtnText"></param>
        /// <param name="OnPositiveCLicked"></param>
        public static AlertDialog ShowInputDialog(Context context, String Title, String text, String PositiveBtnText, String NegativeBtnText, OnPositiveButtonClickInput OnPositiveCLicked, Android.Text.InputTypes? InputTypes)
        {
            EditText Input = new EditText(context);
            Input.SetTextColor(Color.White);
            // SDK level below 11 gets black text; the light-theme check after it can also set
            // black.
            if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.Honeycomb) //Android 2.3 en lager
            {
                Input.SetTextColor(Color.Black);
            }
            if (Helper.IsUsingLightTheme()) {
                Input.SetTextColor(Color.Black);
            }




            Input.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            if (InputTypes != null)
            {
                Input.InputType = (Android.Text.InputTypes)InputTypes;
            }


            Input.Gravity = GravityFlags.Center;

            AlertDialog.Builder builder = new AlertDialog.Builder(context);
            builder.SetPositiveButton(PositiveBtnText, (sndr, args) =>
            {
                //Parse het!
                int parsedNumber = int.MaxValue;


                bool isNumber = false;
                if (InputTypes != null)
                {
                    if (((Android.Text.InputTypes)InputTypes).HasFlag((Android.Text.InputTypes.NumberFlagDecimal)))
                    {
                        isNumber = true;
                    }
                }

                if (isNumber)
                {
                    //Remove separator of het! anders kan hij niet converteren (was het punt verhelpt)
                    if (!int.TryParse(Input.Text.Replace(",",string.Empty).Replace(".", string.Empty), out parsedNumber))
                    {
                        Toast.MakeText(context, ResourceHelper.GetString(context,Resource.String.FormatNumberWrong), ToastLength.Short).Show();
                    }
                    else
                    {
                        OnPositiveCLicked(Input.Text);
                    }
                }
                else
                {
                    OnPositiveCLicked(Input.Text);
                }
            });
            // Cancel only closes the dialog.
            builder.SetNegativeButton(NegativeBtnText, (sndr, args) => { });
            AlertDialog dialog = builder.Create();

            if (!string.IsNullOrEmpty(Title))
            {
                dialog.SetTitle(Title);
            }
            if (!string.IsNullOrEmpty(text))
            {
                dialog.SetMessage(text); //ook mogelijk om een aparte message te zetten: Dit doet de tekst goed.
            }




            // The input view is inset 10, 5, 10, 5 pixels, not density-scaled.
            dialog.SetView(Input, 10, 5, 10, 5);
            StyleAndShowDialog(dialog);





            //Open het toetsenbord
            Input.Post(() =>
            {
                var imm = context.GetSystemService("input_method") as Android.Views.InputMethods.InputMethodManager;
                imm.ShowSoftInput(Input, Android.Views.InputMethods.ShowFlags.Implicit);
            });

            return dialog;
        }

        #endregion


        #region Message

        public delegate void OnPositiveButtonClick();


        /// <summary>
        /// Shows a dialog with a message in a simple Messagebox (no title).
        /// </summary>
        /// <param name="context"></param>
        /// <param name="text"></param>
        public static void ShowMessageDialog(Context context, string text, OnPositiveButtonClick OnOkCLicked)
        {
            ShowMessageDialog(context, null, text, OnOkCLicked);
        }

        /// <summary>
        /// Shows a dialog with a message in a Messagebox.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="text"></param>
        /// <param name="Title"></param>
        public static void ShowMessageDialog(Context context, string Title, string text, OnPositiveButtonClick OnOkCLicked)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context);
            // The OK callback may be null; the confirmation dialog below has no such check.
            builder.SetPositiveButton(ResourceHelper.GetString(context, Resource.String.OK), (sndr, args) =>
            {                
                if (OnOkCLicked != null)
                {
                    OnOkCLicked();
                }
            });
            AlertDialog dialog = builder.Create();
            if (!string.IsNullOrEmpty(Title))
            {
                dialog.SetTitle(Title);
            }
            if (!string.IsNullOrEmpty(text))
            {
                dialog.SetMessage(text);
            }

            StyleAndShowDialog(dialog);
        }

        #endregion


        #region Confirmation

        /// <summary>
        /// Open a dialog with an confirmation layout: yes/no question. Both are optional but in the constructor
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="text"></param>
        /// <param name="Title"></param>
        /// <param name="OnPositiveCLicked"></param>
        public static void ShowConfirmationDialog(Context context, string text, OnPositiveButtonClick OnPositiveCLicked)
        {
            ShowConfirmationDialog(context, null, text, ResourceHelper.GetString(context, Resource.String.Yes), ResourceHelper.GetString(context, Resource.String.No), OnPositiveCLicked);
        }

        /// <summary>
        /// Open a dialog with an confirmation layout: yes/no question. Both are optional but in the constructor
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="text"></param>
        /// <param name="Title"></param>
        /// <param name="OnPositiveCLicked"></param>
        public static void ShowConfirmationDialog(Context context, string title, string text, OnPositiveButtonClick OnPositiveCLicked)
        {
            ShowConfirmationDialog(context, title, text, ResourceHelper.GetString(context, Resource.String.Yes), ResourceHelper.GetString(context, Resource.String.No), OnPositiveCLicked);
        }

        /// <summary>
        /// Opens a dialog with an confirmation layout: yes/no question. Both are optional but in the constructor
        /// </summary>
        /// <param name="context"></param>
        /// <param name="Title"></param>
        /// <param name="text"></param>
        /// <param name="PositiveBtnText"></param>
        /// <param name="NegativeBtnText"></param>
        /// <param name="OnPositiveCLicked"></param>
        public static void ShowConfirmationDialog(Context context, string Title, string text, string PositiveBtnText, string NegativeBtnText, OnPositiveButtonClick OnPositiveCLicked)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context);
            builder.SetPositiveButton(PositiveBtnText, (sndr, args) =>
            {
                // OnPositiveCLicked must not be null, or pressing Yes throws.
                OnPositiveCLicked();
            });
            builder.SetNegativeButton(NegativeBtnText, (sndr, args) => { });

            AlertDialog dialog = builder.Create();
            // An empty title or text is left unset, so the dialog shows no empty title area.
            if (!string.IsNullOrEmpty(Title))
            {
                dialog.SetTitle(Title);
            }
            if (!string.IsNullOrEmpty(text))
            {
                dialog.SetMessage(text);
            }

            StyleAndShowDialog(dialog);
        }
        #endregion

















    }
}
