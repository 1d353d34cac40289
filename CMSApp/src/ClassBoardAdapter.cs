/*
 * Backs a list of class-board categories, where each row shows a name, an optional description and
 * a switch that turns push messages for that group on or off. The enabled groups are kept as a
 * semicolon-separated list of ContribId values in
 * Configuration.I.UserPushSettings.ClassboardGroupsEnabled. GetView reads that list to set each
 * switch and copies the result into the category's ContribConnection2 field. Toggling a switch
 * flips that field, rebuilds the list from every item and saves it. Tapping a row opens
 * Activity_ClassBoardItems for the category, unless a social login is required and none is stored,
 * in which case a dialog offers the login screen.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

using Java.IO;
using MobileCMSServiceReference;
using MobileCMS_DTO.Objects;
using Android.Views.Animations;
using System;
using System.Linq;
using MobileCMS_DTO.GenericObjects;
using Android.Graphics.Drawables.Shapes;
using System.Net.Http;
using Velrivel.CMSApi;
using Android.Support.V7.Widget;

namespace CMSApp
{
	public class ClassBoardAdapter : BaseAdapter
	{
		BaseActivityV2 context;
		/// <summary>
		/// Row positions index straight into this list; ContribConnection2 on these objects is
		/// changed in place and is the source the saved group list is rebuilt from.
		/// </summary>
		List<Category> items;
		string sectionId;
		AppSection appSection;

		Typeface typeface_KalamBold;
		Typeface typeface_KalamRegular;
		Typeface typeface_SourceSansPro_Regular;

		public ClassBoardAdapter(BaseActivityV2 context, List<Category> items, AppSection section)
		{
			this.context = context;
			this.items = items;
			sectionId = section.Id;
			appSection = section;

			// Fonts are loaded once per adapter instead of once per row.
			typeface_KalamBold = Android.Graphics.Typeface.CreateFromAsset(context.Assets, "fonts/Kalam-Bold.ttf");
			typeface_KalamRegular = Android.Graphics.Typeface.CreateFromAsset(context.Assets, "fonts/Kalam-Regular.ttf");
			typeface_SourceSansPro_Regular = Android.Graphics.Typeface.CreateFromAsset(context.Assets, "fonts/SourceSansPro-Regular.ttf");
		}

		public override int Count
		{
			get
			{
				return items.Count();
			}
		}

		public override Java.Lang.Object GetItem(int position)
		{			
			// Returns the boxed position rather than the Category, so callers get an int back.
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			LayoutInflater inflater = context.LayoutInflater;
			// convertView is ignored, so every call inflates a fresh row and the click and switch
			// handlers below are bound to that row alone.
			var rowView = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(context.BaseAsActivity, Resource.Layout.row_classboard, parent, false);

			var lbl_name = rowView.FindViewById<TextView>(Resource.Id.text_name);
			lbl_name.SetText(items[position].Name, TextView.BufferType.Normal);
			lbl_name.Typeface = typeface_SourceSansPro_Regular;

			var lbl_description = rowView.FindViewById<TextView>(Resource.Id.text_description);
			lbl_description.SetText(items[position].Description, TextView.BufferType.Normal);
			lbl_description.Typeface = typeface_KalamRegular;
			// With no description the description line is removed and the name is centred in the
			// row instead.
			if (string.IsNullOrEmpty(items[position].Description))
			{
				lbl_description.Visibility = ViewStates.Gone;
				lbl_name.Gravity = GravityFlags.Center;
			}

			SwitchCompat toggleButton = (SwitchCompat)rowView.FindViewById(Resource.Id.switch_connected);

			UserPushSettings settings = Configuration.I.UserPushSettings;

			string classBoardGroupsEnabled = Configuration.I.UserPushSettings.ClassboardGroupsEnabled;

			// When nothing is stored, the switch keeps its layout default and ContribConnection2
			// keeps whatever value it already had.
			if (!string.IsNullOrEmpty(classBoardGroupsEnabled))
			{
				string[] groups = classBoardGroupsEnabled.Split(';');

				// Matching is on whole IDs: "12;40;" splits into "12", "40" and "", so ContribId
				// 40 is on, while 4 is not.
				bool switchValue = groups.Contains(items[position].ContribId.ToString());

				toggleButton.Checked = switchValue;

				// Mirrors the switch state so the CheckedChange handler can flip it later without
				// reparsing the setting.
				this.items[position].ContribConnection2 = switchValue ? 1 : 0;
			}

			var l=rowView.FindViewById<LinearLayout>(Resource.Id.linear_contact_row);
			l.Click += (sender, e) =>
			{
				// A missing or empty setting counts as "0"; only "0" needs a stored social login,
				// and any other value opens the category directly.
				string ClassBoardSkipSocialLogin = Configuration.I.GetValue("ClassBoardSkipSocialLogin");
				if (ClassBoardSkipSocialLogin == null || ClassBoardSkipSocialLogin == string.Empty) { ClassBoardSkipSocialLogin = 0.ToString(); }
				if (ClassBoardSkipSocialLogin == 0.ToString())
				{
					// Both values of AppUseCombinedGroups lead to branches that run the same
					// steps.
					if (Configuration.I.GetValue_Bool("AppUseCombinedGroups"))
					{
						if (
								(!Account.HasSocialLoginStored(context.Base))
							)
						{
							// Without a stored social login the category is not opened; the
							// dialog's login button starts SocialLoginActivity and cancel just
							// closes it.
							AlertDialog alert = new AlertDialog.Builder(context.Base).Create();
							alert.SetMessage(context.GetString(Resource.String.please_select_a_social_login_first));
							alert.SetButton(context.Base.GetString(Resource.String.login), (s, ev) =>
							{
								Intent intent = new Intent(context.Base, typeof(SocialLoginActivity));
								intent.PutExtra("CustomTitle", "1");
								intent.PutExtra("WaitTillDone", "1");
								context.Base.StartActivity(intent);
							});
							alert.SetButton2(context.Base.GetString(Resource.String.cancel), (s, ev) =>
							{

							});
							DialogHelper.StyleAndShowDialog(alert);
						}
						else if
						(
							Account.HasSocialLoginStored(context.Base)
						)
						{
							LinearLayout linearMain = rowView.FindViewById<LinearLayout>(Resource.Id.linear_rowcontent);
							// The row is tinted with the app colour while the activity is started
							// and is then set back to white.
							linearMain.SetBackgroundColor(Utils.GetAppColor1());

							// The opened screen gets the section and the category's ContribId and
							// name as extras.
							Intent intent = new Intent(context.Base, typeof(Activity_ClassBoardItems));
							intent.PutExtra("CustomTitle", "1");
							intent.PutExtra("SectionId", sectionId);
							intent.PutExtra("CategoryContribId", items[position].ContribId);
							intent.PutExtra("CategoryName", items[position].Name);
							context.StartActivity(intent);
							linearMain.SetBackgroundColor(Android.Graphics.Color.White);
						}
					}
					else
					{
						if (
								(!Account.HasSocialLoginStored(context.Base))
							)
						{
							AlertDialog alert = new AlertDialog.Builder(context.Base).Create();
							alert.SetMessage(context.GetString(Resource.String.please_select_a_social_login_first));
							alert.SetButton(context.Base.GetString(Resource.String.login), (s, ev) =>
							{
								Intent intent = new Intent(context.Base, typeof(SocialLoginActivity));
								intent.PutExtra("CustomTitle", "1");
								intent.PutExtra("WaitTillDone", "1");
								context.Base.StartActivity(intent);
							});
							alert.SetButton2(context.Base.GetString(Resource.String.cancel), (s, ev) =>
							{

							});
							DialogHelper.StyleAndShowDialog(alert);
						}
						else if
						(
							Account.HasSocialLoginStored(context.Base)
						)
						{
							LinearLayout linearMain = rowView.FindViewById<LinearLayout>(Resource.Id.linear_rowcontent);
							linearMain.SetBackgroundColor(Utils.GetAppColor1());

							Intent intent = new Intent(context.Base, typeof(Activity_ClassBoardItems));
							intent.PutExtra("CustomTitle", "1");
							intent.PutExtra("SectionId", sectionId);
							intent.PutExtra("CategoryContribId", items[position].ContribId);
							intent.PutExtra("CategoryName", items[position].Name);
							context.StartActivity(intent);
							linearMain.SetBackgroundColor(Android.Graphics.Color.White);
						}
					}
				}
				else
				{
					LinearLayout linearMain = rowView.FindViewById<LinearLayout>(Resource.Id.linear_rowcontent);
					linearMain.SetBackgroundColor(Utils.GetAppColor1());

					Intent intent = new Intent(context.Base, typeof(Activity_ClassBoardItems));
					intent.PutExtra("CustomTitle", "1");
					intent.PutExtra("SectionId", sectionId);
					intent.PutExtra("CategoryContribId", items[position].ContribId);
					intent.PutExtra("CategoryName", items[position].Name);
					context.StartActivity(intent);
					linearMain.SetBackgroundColor(Android.Graphics.Color.White);
				}
			};

			// Styling
			SwitchStyles.StyleSwitch(toggleButton);

			// Setting
			toggleButton.CheckedChange += (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e) =>
			{
				string classBoardGroups = string.Empty;

				// The stored flag is flipped instead of reading e.IsChecked, so it stays in step
				// with the switch only if both began equal; values other than 0 or 1 are left
				// alone.
				if (this.items[position].ContribConnection2 == 0)
				{
					this.items[position].ContribConnection2 = 1;
				}
				else if (this.items[position].ContribConnection2 == 1)
				{
					this.items[position].ContribConnection2 = 0;
				}

				// The whole setting is rebuilt from all items: with flags on for IDs 12 and 40 it
				// becomes "12;40;", and the trailing empty entry matches no ID when read back.
				foreach (var item in items)
				{
					if (item.ContribConnection2 == 1)
						classBoardGroups += item.ContribId + ";";
				}

				// Styling
				SwitchStyles.StyleSwitch(toggleButton);

				// The setting is updated and saved on every toggle.
				Configuration.I.UserPushSettings.ClassboardGroupsEnabled = classBoardGroups;
				Configuration.I.SaveUserPushSettings();
			};

			return rowView;
		}
	}
}
