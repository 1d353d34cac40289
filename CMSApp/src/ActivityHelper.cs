/*
 * Routes the app's content sections to Android screens and starts them. GetIntent maps a section's
 * content type, design template and specific value to an Intent. StartSection and
 * StartLoginSection add the section id and title flag, pass the intent through
 * ConvertToActivityIntent, and then either launch it or hand it to the login helper.
 * ConvertToActivityIntent uses reflection to see whether the target is a support Fragment; if so,
 * it rewraps the intent to open BaseFragmentActivity and names the fragment type in an extra.
 * Other helpers show a pending poll or the last push message as dialogs, report which permission a
 * section needs, and open the settings screen chosen by API level, with shared state kept in
 * Configuration.I and UserDataHelper preferences.
 */
using Android.App;
using Android.Content;
using Velrivel.CMSApi;
using Android.Widget;
using Android.OS;
using Android.Support.V4.App;
using System.Linq;
using System;
using Android.Views;
using System.Collections.Generic;
using Android.Content.PM;
using MobileCMS_DTO;
using MobileCMSServiceReference;
using Velrivel.Core;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Helpers;
using Uri = Android.Net.Uri;
using Fragment = Android.Support.V4.App.Fragment;

namespace CMSApp
{
	public partial class ActivityHelper
	{
		public const int ContentSection = 1001, ChildContentSection = 1002;

		/// <summary>
		/// A null intent gives false, and an intent with no extras is always allowed. Only Forms
		/// sections are blocked (GetFormsIntent marks them with IsXamarinFormsSection), and only
		/// below API level 14 (IceCreamSandwich); in that case ReasonText holds a localized
		/// message. On every other path ReasonText stays empty.
		/// </summary>
		public static bool CanStartActivity (Intent intent, Context context, out string ReasonText)
		{
			ReasonText = string.Empty;
			if (intent == null) {
				return false;
			}
			if (intent.Extras == null) {
				return true;
			}
			if (intent.Extras.GetBoolean ("IsXamarinFormsSection") && Build.VERSION.SdkInt < BuildVersionCodes.IceCreamSandwich) {
				ReasonText = CMSApp.ResourceHelper.GetString (context, Resource.String.textLabelOldAppleDevice);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns a key for what the section needs before it can open. That key is one of three
		/// things: a marker string for ContentType.InsuranceSchadeFormulier or for a Location
		/// section whose ContentSpecificValue is None, an Android permission name, or an empty
		/// string when nothing is needed. When section is null, PermissionReason decides instead:
		/// "PollCheckPermission" and "loginPermissionCheck" both map to ReadPhoneState, and any
		/// other value maps to empty.
		/// </summary>
		public static string permissionCheck (AppSection section, String PermissionReason)
		{
			string permission;
			if (section != null) {
				List<ContentType> NeedsPermission = new	List<ContentType> ();
				List<ContentType> NeedsCameraPermission = new List<ContentType> ();
				permission = string.Empty;
				if (section.SectionType == ContentType.InsuranceSchadeFormulier) {
					return permission = "InsuranceSAFSchadeFormulier";
				}
				//if it's an locationList and needs GPS permission
				else if (section.SectionType == ContentType.Location && section.ContentSpecificValue == ContentSpecificType.None) {
					return permission = "LocationPermission";

				} else if (NeedsPermission.Contains (section.SectionType)) {
					permission = Android.Manifest.Permission.ReadPhoneState;
				}

				// This check is separate from the else-if chain above, so a camera match
				// overwrites a ReadPhoneState result set just before it.
				if (NeedsCameraPermission.Contains (section.SectionType)) {
					permission = Android.Manifest.Permission.Camera;
				}
			} else {
				//For poll start
				if (PermissionReason == "PollCheckPermission")
					return permission = Android.Manifest.Permission.ReadPhoneState;
					
				if (PermissionReason == "loginPermissionCheck")
					return permission = Android.Manifest.Permission.ReadPhoneState;
				return permission = string.Empty;
			}
			return permission;
			
		}

		/// <summary>
		/// Resolves the Type named by the intent's explicit component. An implicit intent with no
		/// component yields null, so callers must handle a null Type.
		/// </summary>
		public static Type GetIntentType (Intent intent)
		{
			if (intent.Component == null)
				return null;

			string activityclassname = intent.Component.ClassName;
			// IndexOf(...) == 0 on the lowered name is a case-insensitive starts-with test. Any
			// casing of the prefix is rewritten to "CMSApp" before Utils.GetType looks it up, so
			// "cmsapp.ContentListActivity" becomes "CMSApp.ContentListActivity".
			if (activityclassname.ToLower ().IndexOf ("cmsapp") == 0) {
				activityclassname = "CMSApp" + activityclassname.Substring ("cmsapp".Length);
			}

			return Utils.GetType (activityclassname);	
		}

		/// <summary>
		/// Walks the BaseType chain from the intent's target type up to object. It returns true
		/// only if the support-library Fragment (the alias above) appears in that chain. A null
		/// type, including an intent with no component, gives false. The framework
		/// Android.App.Fragment does not count, because the test is exact type equality.
		/// </summary>
		public static bool IntentContainsFragment (Context context, Intent intent)
		{
			Type type = GetIntentType (intent);

			bool result = false;
			while (type != null) {
				if (type == typeof(Fragment)) {
					result = true;
					break;
				}
				type = type.BaseType;
			}
			return result;
		}

		/// <summary>
		/// Fragments cannot be launched as activities, so an intent aimed at a support Fragment
		/// subclass is rebuilt to open BaseFragmentActivity. Its extras and flags are copied, and
		/// the fragment's assembly-qualified type name is added under "FragmentType". Any other
		/// intent is returned as the same instance, unchanged.
		/// </summary>
		public static Intent ConvertToActivityIntent (Context context, Intent intent)
		{
			bool containsfrag = IntentContainsFragment (context, intent);
			if (containsfrag) {
				var newintent = new Intent (context, typeof(BaseFragmentActivity));
				if (intent.Extras != null) {
					newintent.PutExtras (intent.Extras);
				}
				// GetIntentType is called again here; it cannot return null because containsfrag
				// was only true for a resolved type.
				newintent.PutExtra ("FragmentType", GetIntentType (intent).AssemblyQualifiedName);
				// Copies the original flags, such as the NewTask flag that GetIntent adds, so the
				// wrapped intent launches the same way as the unwrapped one.
				newintent.SetFlags (intent.Flags);
				return newintent;
			} else {
				return intent;
			}
		}

		/// <summary>
		/// Asks the service for an active poll and, if one comes back, offers it in a dialog. The
		/// completion handler is attached before GetPollsAsync is called, so the result is not
		/// missed. Any error, a null result or a null PollItem ends the handler silently with no
		/// dialog.
		/// </summary>
		public static void ShowPollRequest (Activity context)
		{
			ISharedPreferences preferences = context.GetSharedPreferences (context.PackageName, FileCreationMode.Private);
			MobileCMSServiceReference.MobileCMSServiceClient proxy = Helper.GetWcfService ();
			proxy.GetPollsCompleted += delegate (object sender, MobileCMSServiceReference.GetPollsCompletedEventArgs e) {
				if (e.Error != null) {
					return;
				}
				MobileCMSServiceReference.GetPollsResult res = e.Result;

				if (res == null) {
					return;
				}

				if (res.PollItem == null) {
					return;
				}
				// The dialog is built inside RunOnUiThread because Android views must be created
				// and shown on the UI thread, while the completion event may not run there.
				context.RunOnUiThread (delegate {
					// A per-poll flag, "poll_disable_" followed by the poll Id, hides a poll for
					// good once it is set. Only the negative button sets it. The neutral button
					// leaves it unset, so the same poll is offered again on the next call.
					if (!UserDataHelper.Prefs_GetBool ("poll_disable_" + res.PollItem.Id, false)) {
						Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder (context);
						builder.SetPositiveButton (ResourceHelper.GetString (context, Resource.String.textLabelPositiveAnswer), delegate (object sndr, DialogClickEventArgs args) {
							// The positive button opens PollActivity with the poll's fields as
							// extras. The intent still goes through ConvertToActivityIntent, so it
							// works whether PollActivity is an activity or a fragment.
							Intent intent = new Intent (context, typeof(PollActivity));	
							intent.PutExtra ("CustomTitle", "1");
							intent.PutExtra ("PollName", res.PollItem.Name);
							intent.PutExtra ("PollID", res.PollItem.Id);
							intent.PutExtra ("PollQuestion", res.PollItem.Question);
							intent.PutExtra ("PollDescription", res.PollItem.Description);
							intent.PutExtra ("PollOptions", res.PollItem.Options);
							context.StartActivity (ConvertToActivityIntent (context, intent));
						});
						builder.SetNeutralButton (ResourceHelper.GetString (context, Resource.String.later), delegate {
							//Now do nothing on those buttons, because we want to ask again later
						});
						builder.SetNegativeButton (ResourceHelper.GetString (context, Resource.String.textLabelNegativeAnswer), delegate {
							UserDataHelper.Prefs_PutBool ("poll_disable_" + res.PollItem.Id, true);
						});
						Android.App.AlertDialog alert = builder.Create ();
						// The poll name is formatted into the textLabelPollAvaible resource string
						// to make the title; the message is a fixed resource string.
						alert.SetTitle (string.Format (ResourceHelper.GetString (context, Resource.String.textLabelPollAvaible), res.PollItem.Name));
						alert.SetMessage (ResourceHelper.GetString (context, Resource.String.textLabelPollNotification));
						// Any exception from styling or showing the dialog is swallowed, so the
						// poll callback never throws.
						try {
							DialogHelper.StyleAndShowDialog (alert);
						} catch {
							//to catch possible exceptions
						}
					}
				});
			};
			GetPollsRequest req = new GetPollsRequest ();
			#pragma warning disable 219
			string HasValue = null;
			
			#pragma warning restore 219
			// In C#, a null string concatenates as empty, so with HasValue null the hash input is
			// just DeviceId followed by AppId. For example, DeviceId "abc" with AppId 12 hashes
			// "abc12". A device id that was never stored is sent as an empty string.
			req.DeviceId = UserDataHelper.Prefs_GetString ("DeviceId", string.Empty);
			req.AppId = Configuration.I.AppConfig.AppId;
			req.Hash = Helper.PasswordHash (req.DeviceId + req.AppId + HasValue);
			// The request is sent last, after the completion handler is attached and all three
			// request fields are set.
			proxy.GetPollsAsync (req);
		}

		/// <summary>
		/// Shows the stored "last_alert" text in a dialog; a missing or empty value shows nothing.
		/// Only the OK button clears the stored text, so the same message appears on every call
		/// until the user acknowledges it.
		/// </summary>
		public static void ShowPushMessage (Context context)
		{
			ISharedPreferences preferences = context.GetSharedPreferences (context.PackageName, FileCreationMode.Private);
			String message = UserDataHelper.Prefs_GetString ("last_alert", string.Empty);

			if (!string.IsNullOrEmpty (message)) {
				Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder (context);
				builder.SetMessage (message);
				// Non-cancelable means back or outside taps cannot close the dialog without
				// clearing "last_alert" through OK.
				builder.SetCancelable (false);
				builder.SetTitle (context.GetString (Resource.String.textLabelMobileCMSInfo));
				builder.SetNeutralButton (context.GetString (Resource.String.textLabelOK), (object sender, DialogClickEventArgs e) => {
					UserDataHelper.Prefs_PutString ("last_alert", string.Empty);
				});
				Android.App.AlertDialog alert = builder.Create ();
				DialogHelper.StyleAndShowDialog (alert);
			}
		}

		/// <summary>
		/// True when the subscription type has branches or ApiLevel is 1 or more. This matches the
		/// two screens OpenSettingsActivity can open.
		/// </summary>
		public static bool HasSettings ()
		{
			return Helper.AppHasBranches (Configuration.I.AppConfig.SubscriptionTypeValue) || Configuration.I.AppConfig.ApiLevel >= 1;
		}

		public static void OpenSettingsActivity (Context context)
		{
			// ApiLevel 1 and above opens UserSettingsActivity, and lower levels open
			// BranchChooseActivity. GetIntent makes the same split for the settings content type.
			if (Configuration.I.AppConfig.ApiLevel >= 1) {
				Intent intent = new Intent (context, typeof(UserSettingsActivity));
				intent.PutExtra ("CustomTitle", "1");
				context.StartActivity (ConvertToActivityIntent (context, intent));
			} else {
				Intent intent = new Intent (context, typeof(BranchChooseActivity));
				intent.PutExtra ("CustomTitle", "1");
				context.StartActivity (ConvertToActivityIntent (context, intent));
			}
		}

		/// <summary>
		/// If GetIntent finds no screen, a short toast is shown and nothing starts. Otherwise
		/// SectionId and, by default, CustomTitle "1" are added, and the intent is converted before
		/// launch. AccountIntegrationHelper.ShouldLogin decides whether the launch goes through the
		/// login flow or starts directly.
		/// </summary>
		public static void StartSection (Context context, AppSection section, bool CustomTitle = true)
		{
			Intent intent = GetIntent (section.SectionType, section, context);
			if (intent == null) {
				Toast.MakeText (context, "Kan geen intent vinden voor " + section.Name + ". Info kan niet worden weergegeven.", ToastLength.Short).Show ();
				return;
			}
			// Set after GetIntent, so this replaces any SectionId that a filter branch there
			// already added; the value is the same section Id.
			intent.PutExtra ("SectionId", section.Id);
			if (CustomTitle) {
				intent.PutExtra ("CustomTitle", "1");
			}
			if (AccountIntegrationHelper.ShouldLogin (context, section)) {
				AccountIntegrationHelper.StartActivityTroughLogin (context, ActivityHelper.ConvertToActivityIntent (context, intent), section);
			} else {
				context.StartActivity (ActivityHelper.ConvertToActivityIntent (context, intent));
			}
		}

		/// <summary>
		/// Same as StartSection, but it always hands the converted intent to the login flow and
		/// never checks ShouldLogin.
		/// </summary>
		public static void StartLoginSection (Context context, AppSection section, bool CustomTitle = true)
		{
			Intent intent = GetIntent (section.SectionType, section, context);
			if (intent == null) {
				Toast.MakeText (context, "Kan geen intent vinden voor " + section.Name + ". Info kan niet worden weergegeven.", ToastLength.Short).Show ();
				return;
			}
			intent.PutExtra ("SectionId", section.Id);
			if (CustomTitle) {
				intent.PutExtra ("CustomTitle", "1");
			}
			AccountIntegrationHelper.StartActivityTroughLogin (context, ActivityHelper.ConvertToActivityIntent (context, intent), section);
		}

		/// <summary>
		/// Acts only when From is a BaseFragmentActivity whose ActiveFrag is a BaseActivityV2. In
		/// every other case the call does nothing and raises no error.
		/// </summary>
		public static void StartContentDetail (Activity From, AppSection Section, MobileCMS_DTO.ContentObject ContObject)
		{
			if (From is BaseFragmentActivity) {
				Fragment frag = ((BaseFragmentActivity)From).ActiveFrag;
				if (frag != null && frag is BaseActivityV2) {
					StartContentDetail ((BaseActivityV2)frag, Section, ContObject);
				}				
			}
		}

		/// <summary>
		/// The content object is not put in the intent; it goes into the shared
		/// Configuration.I.CurrentContentObject, so a later call replaces it. This launch skips
		/// ConvertToActivityIntent and the NewTask flag that GetIntent adds.
		/// </summary>
		public static void StartContentDetail (BaseActivityV2 From, AppSection Section, MobileCMS_DTO.ContentObject ContObject)
		{
			Intent intent = new Intent (From.Base, typeof(ContentDetailActivity));
			Configuration.I.CurrentContentObject = ContObject;
			intent.PutExtra ("SectionId", Section.Id);
			intent.PutExtra ("CustomTitle", "1");	

			From.StartActivity (intent);
		}

		/// <summary>
		/// Builds the host intent for a Forms page. It carries the page's assembly-qualified type
		/// name, the section serialized by ObjectSerializer, and the IsXamarinFormsSection marker
		/// that CanStartActivity checks.
		/// </summary>
		public static Intent GetFormsIntent (Context context, System.Type FormsPage, AppSection Section)
		{
			Intent intent = new Intent (context, typeof(Activity_FormsBase));
			intent.PutExtra ("PCLPage", FormsPage.AssemblyQualifiedName);
			intent.PutExtra ("SectionSerialized", ObjectSerializer.SerializeObject (Section));
			intent.PutExtra ("IsXamarinFormsSection", true);
			return intent;
		}

		public static ContentType GetSettingContentType ()
		{
			// GetIntent compares against this value to detect the settings section.
			return ContentType.SettingsNew;
		}

		/// <summary>
		/// Maps a content type to the screen that shows it; Unknown returns null at once. Many
		/// branches read section, so it must be non-null for those types. If no branch sets intent,
		/// the Forms lookup at the end gets a last chance. A null result is what StartSection
		/// reports with a toast.
		/// </summary>
		public static Intent GetIntent (ContentType contenttype, AppSection section, Context context)
		{
			// The checks below are independent ifs rather than else-ifs, so when several match the
			// same content type, the last assignment to intent wins. Keep that in mind when
			// adding a branch for a type that is already handled.
			Intent intent = null;
			if (contenttype == ContentType.Unknown) {
				return null;
			}
			if ((contenttype == ContentType.ContentList) || (contenttype == ContentType.PreviewList)) {
				intent = new Intent (context, typeof(ContentListActivity));
			}
			if (contenttype == ContentType.ContentDetail) {
				intent = new Intent (context, typeof(ContentDetailActivity));
				intent.PutExtra ("NeedsDataLoaded", true);
			}
			// FilterList is handled here only at ApiLevel 14 or below. At 15 or above no branch
			// sets intent, so only the Forms fallback at the end can still produce one.
			if ((contenttype == ContentType.FilterList) && (Configuration.I.AppConfig.ApiLevel <= 14)) {
				// With HideLessonFilterScreen set, the filter screen is skipped and the
				// all-results intent opens directly, carrying SectionId.
				if (Configuration.I.GetValue_Bool ("HideLessonFilterScreen")) {
					intent = FilterHomeActivity.GetAllResultsIntent (context);
					intent.PutExtra ("SectionId", section.Id);
				} else {
					intent = new Intent (context, typeof(FilterHomeActivity));
					intent.PutExtra ("Title", ResourceHelper.GetString (context, Resource.String.textLabelFilterLessonTitle));
					intent.PutExtra ("Description", ResourceHelper.GetString (context, Resource.String.textLabelFilterLessonDescription));
				}
			}
			if (contenttype == GetSettingContentType ()) {
				if (Configuration.I.AppConfig.ApiLevel >= 1) {
					intent = new Intent (context, typeof(UserSettingsActivity));
				} else {
					intent = new Intent (context, typeof(BranchChooseActivity));
				}
			}

			// Gym Tests
			if (contenttype == ContentType.GymTest) {
				intent = new Intent (context, typeof(GymTestsHomeActivity));
			}
			if (contenttype == ContentType.GymExercise) {
				intent = new Intent (context, typeof(GymExerciseHomeActivity));
			}

			if (contenttype == ContentType.GymExerciseFunction) {
				intent = new Intent (context, typeof(GymExerciseMilatoHomeActivity));
			}

			if (contenttype == ContentType.GymTips) {
				intent = new Intent (context, typeof(GymTipsHomeActivity));
			}
			if (contenttype == ContentType.GymClub) {
				intent = new Intent (context, typeof(CMSApp.Customers.Valnovio.GymLeefstijlClubActivity));
			}
			// Gym Personal Info
			if (contenttype == ContentType.GymInformationScreen) {
				// Only the app whose AppId is 81 gets GymLannoRioPersonalInfoActivity; every other
				// app gets GymPersonalInfoActivity.
				if (Configuration.I.AppConfig.AppId == 81) {
					intent = new Intent (context, typeof(GymLannoRioPersonalInfoActivity));
				} else {
					intent = new Intent (context, typeof(GymPersonalInfoActivity));
				}
			}

			if (contenttype == ContentType.RegistrationListForEachTraining) {
				intent = new Intent (context, typeof(ContentListActivity));
			}
			if (contenttype == ContentType.BranchIntroduction) {
				intent = new Intent (context, typeof(ContentListActivity));
			}
			if (contenttype == ContentType.GymMedischePassendheidDialoog) {
				// ContentSpecificType.MedischePassend_DoorTraining selects GymZwemscoreActivity,
				// and every other specific value opens WebViewPageActivity.
				if (section.ContentSpecificValue == ContentSpecificType.MedischePassend_DoorTraining) {
					intent = new Intent (context, typeof(CMSApp.Customers.Valnovio.GymZwemscoreActivity));
				} else {
					intent = new Intent (context, typeof(WebViewPageActivity));
				}	
			}
			if (contenttype == ContentType.GymAfsprakenNHNZiekenhuis) {
				intent = new Intent (context, typeof(GymNHNAppointmentsActivity));
			}
			if (contenttype == ContentType.Chat) {
				intent = new Intent (context, typeof(ChatActivity));
			}
			if (contenttype == ContentType.ClassBoard) {
				intent = new Intent (context, typeof(Activity_ClassBoard));
			}
			if (contenttype == ContentType.EventList) {
				// Event lists have three routes. With the filter screen hidden and template
				// "event3", EventActivity opens with the serialized section and label extras. With
				// the filter hidden and any other template, the all-results list opens. Otherwise
				// FilterHomeActivity opens with an events title and description.
				if (Configuration.I.GetValue_Bool ("HideEventFilterScreen")) {
					if (section.DesignTemplate == "event3") {
						intent = new Intent (context, typeof(EventActivity));
						intent.PutExtra ("AppSection", ObjectSerializer.SerializeObject (section));
						// Only "day" gets textLabelFilterOnWhatDay; the six keys after it all get
						// the same textLabelFilterOnCategory string.
						intent.PutExtra ("day", ResourceHelper.GetString (context, Resource.String.textLabelFilterOnWhatDay));
						intent.PutExtra ("category", ResourceHelper.GetString (context, Resource.String.textLabelFilterOnCategory));
						intent.PutExtra ("training", ResourceHelper.GetString (context, Resource.String.textLabelFilterOnCategory));
						intent.PutExtra ("branch", ResourceHelper.GetString (context, Resource.String.textLabelFilterOnCategory));
						intent.PutExtra ("month", ResourceHelper.GetString (context, Resource.String.textLabelFilterOnCategory));
						intent.PutExtra ("function", ResourceHelper.GetString (context, Resource.String.textLabelFilterOnCategory));
						intent.PutExtra ("region", ResourceHelper.GetString (context, Resource.String.textLabelFilterOnCategory));
					} else {
						intent = FilterHomeActivity.GetAllResultsIntent (context);
						intent.PutExtra ("SectionId", section.Id);
					}
				} else {
					intent = new Intent (context, typeof(FilterHomeActivity));
					intent.PutExtra ("Title", ResourceHelper.GetString (context, Resource.String.textLabelFilterEventsTitle));
					intent.PutExtra ("Description", ResourceHelper.GetString (context, Resource.String.textLabelFilterEvents));
				}
			}
			
			if (contenttype == ContentType.JobList) {
				if (Configuration.I.GetValue_Bool ("HideJobFilterScreen")) {
					intent = FilterHomeActivity.GetAllResultsIntent (context);
					intent.PutExtra ("SectionId", section.Id);
				} else {
					intent = new Intent (context, typeof(FilterHomeActivity));
					intent.PutExtra ("Title", ResourceHelper.GetString (context, Resource.String.textLabelFilterJobsTitle));
					intent.PutExtra ("Description", ResourceHelper.GetString (context, Resource.String.textLabelFilterJobs));
				}
			}
			if (contenttype == ContentType.InstructorList) {
				// Only the three listed templates produce a screen; any other template leaves
				// intent as it was. A null DesignTemplate would throw here.
				if (section.DesignTemplate.Equals ("instructor1")) {
					intent = new Intent (context, typeof(GenericCarousselActivity));
				}
				if (section.DesignTemplate.Equals ("instructor2")) {
					intent = new Intent (context, typeof(ContentListActivity)); 	
				}
				if (section.DesignTemplate.Equals ("instructor3")) {
					intent = new Intent (context, typeof(GenericGalleryActivity)); 	
				}
			}
			// The specific value is tested before the template. FotoAlbum, GenericGenometrie and
			// Uitvaartkrans_Catalogus each win outright, then template "genericlist4", and
			// anything else falls to ContentListActivity. DesignTemplate is read only when none of
			// the three specific values match.
			if (contenttype == ContentType.GenericList) {
				
				if (section.ContentSpecificValue == ContentSpecificType.FotoAlbum) {
					intent = new Intent (context, typeof(ContentDetailActivity));
					intent.PutExtra ("NeedsDataLoaded", true);
				} else if (section.ContentSpecificValue == ContentSpecificType.GenericGenometrie) {
					intent = new Intent (context, typeof(FilterHomeActivity));
					intent.PutExtra ("Title", ResourceHelper.GetString (context, Resource.String.textLabelFilterGenometricsTitle));
					intent.PutExtra ("Description", ResourceHelper.GetString (context, Resource.String.textLabelFilterGenometrics));
				} else if (section.ContentSpecificValue == ContentSpecificType.Uitvaartkrans_Catalogus) {
					if (Configuration.I.AppConfig.AppType == AppTypeName.Uitvaartkrans && !Configuration.I.GetValue_Bool ("FuneralUseNormalCategoryList")) {

						// This adds ShowSearchBar "1" to the section's own AppSettings when no
						// entry exists; an existing entry keeps its value. The change stays on the
						// AppSection instance the caller passed in.
						KeyValue searchbar = section.AppSettings.Find (s => s.Key.Equals ("ShowSearchBar"));
						if (searchbar == null) {
							section.AppSettings.Add (new KeyValue ("ShowSearchBar", "1"));
						}
						intent = new Intent (context, typeof(ContentListActivity));
					} else {
						intent = new Intent (context, typeof(FilterHomeActivity));
						intent.PutExtra ("Title", ResourceHelper.GetString (context, section.Name));
						intent.PutExtra ("Description", ResourceHelper.GetString (context, Resource.String.textLabelFilterUitvaartkransAssurances));
					}
				} else if (section.DesignTemplate.Equals ("genericlist4")) {
					if (Configuration.I.AppConfig.AppType == AppTypeName.Uitvaartkrans) {
						KeyValue searchbar = section.AppSettings.Find (s => s.Key.Equals ("ShowSearchBar"));
						if (searchbar == null) {
							section.AppSettings.Add (new KeyValue ("ShowSearchBar", "1"));
						}
						intent = new Intent (context, typeof(ContentListActivity));
					} else {
						intent = new Intent (context, typeof(GenericCarousselActivity));
					}
				} else {
					intent = new Intent (context, typeof(ContentListActivity));
				}
			}
			// Only templates "board1" and "board2" set an intent. Any other Newsboard template
			// leaves intent null for the Forms fallback.
			if (contenttype == ContentType.Newsboard) {
				if (section.DesignTemplate.Equals ("board1")) {
					intent = new Intent (context, typeof(GenericCarousselActivity));
				}
				if (section.DesignTemplate.Equals ("board2")) {
					intent = new Intent (context, typeof(ContentListActivity));
				}
			}
			if (contenttype == ContentType.Link) {
				intent = new Intent (context, typeof(SocialMediaActivity));
			}
			if (contenttype == ContentType.Location) {
				// ContentListActivity is the default screen, and the final else replaces it with
				// the map only in one case.
				Type activityToStart = typeof(ContentListActivity);
				// If no Forms type is found for OnlineContactForms, intent stays null, and the
				// fallback at the end repeats the same lookup.
				if (section.ContentSpecificValue == ContentSpecificType.OnlineContactForms) {
					System.Type FormsType = FormsActivityHelper.GetFormsTypeFromContentType (contenttype, section);
					if (FormsType != null) {
						intent = GetFormsIntent (context, FormsType, section);
					}
				} else if (section.ContentSpecificValue == ContentSpecificType.OnlineContactPlus) {
					//on line contact extended has it default via contentspecific value on fixed values table
					intent = new Intent (context, typeof(ContactActivity));
				} else if (section.ContentSpecificValue == ContentSpecificType.Uitvaartkrans_Catalogus) {
					intent = new Intent (context, typeof(FilterHomeActivity));
					intent.PutExtra ("Title", ResourceHelper.GetString (context, Resource.String.textLabelFilterGenometricsTitle));
					intent.PutExtra ("Description", ResourceHelper.GetString (context, Resource.String.textLabelFilterGenometrics));
				} else {
					// The map needs OpenGL ES 2, template "location1" and Google Maps support.
					// Without Maps, a toast explains and the list opens instead; without OpenGL ES
					// 2, the list opens with no message.
					if (SystemHelper.HasOpenGL2 (context) && section.DesignTemplate.Equals ("location1")) {
						if (Utils.SupportsGoogleMaps ()) {
							activityToStart = typeof(MapViewActivity);
						} else {
							Toast.MakeText (context, "Google Play Services is niet beschikbaar. Kan geen map formaat tonen", ToastLength.Short).Show ();
						}
					}
					intent = new Intent (context, activityToStart);
				}
			}
			if (contenttype == ContentType.News) {
				intent = new Intent (context, typeof(ContentListActivity));
			}
			if (contenttype == ContentType.OnlineAppointments) {
				intent = new Intent (context, typeof(OnlineAfsprakenActivity));
			}
			if (contenttype == ContentType.Poll) {
				intent = new Intent (context, typeof(CustomFormActivity));
			}
			if (contenttype == ContentType.GymLifeFitness) {
				intent = new Intent (context, typeof(GymLifeFitnessHomeActivity));
			}
			if (contenttype == ContentType.TechnoGym) {
				intent = new Intent (context, typeof(TechnoGymActivity));
			}
			if (contenttype == ContentType.WeatherRadar) {
				intent = new Intent (context, typeof(BuienradarActivity));
			}
			if (contenttype == ContentType.GymFitnessVoordeelpas) {
				intent = new Intent (context, typeof(GymFitnessVoordeelpasActivity));
			}
			if (contenttype == ContentType.GymKlikschemaLogin) {
				intent = new Intent (context, typeof(GymKlikschemaLoginActivity));
			}
			if (contenttype == ContentType.Webshop_MiraLor) {
				intent = new Intent (context, typeof(GymMiraLorActivity));
			}
			if (contenttype == ContentType.Webshop_LorleVia) {
				intent = new Intent (context, typeof(GymLorleViaActivity));
			}
			if (contenttype == ContentType.GameMemory_Puzzle) {
				intent = new Intent (context, typeof(GamePuzzleActivity));
			}
			if (contenttype == ContentType.GameMemory_Memory) {
				intent = new Intent (context, typeof(GameMemoryActivity));
			}
			if (contenttype == ContentType.Synrgy360) {
				intent = new Intent (context, typeof(GymSynrgy360Activity));
			}
			if (contenttype == ContentType.Favorite) {
				// A missing AppEnableFavorites setting only produces a long warning toast;
				// FavoritesActivity still opens.
				if (!Configuration.I.GetValue_Bool ("AppEnableFavorites")) {
					Toast.MakeText (context, "Warning Favorites section word gebruikt maar 'AppEnableFavorites' maar staat niet op 1", ToastLength.Long).Show ();
				}
				intent = new Intent (context, typeof(FavoritesActivity));
			}
			if (contenttype == ContentType.GymSyx) {
				intent = new Intent (context, typeof(GymSyxHomeActivity));
			}
			if (contenttype == ContentType.Contents) {
				intent = new Intent (context, typeof(ContentDetailActivity));
			}
			if (contenttype == ContentType.School_Contact) {
				intent = new Intent (context, typeof(SchoolGesprekActivity));
			}
			if (contenttype == ContentType.ContactForm) {
				// Each Forms-based type sets intent only when FormsActivityHelper returns a page
				// type. Otherwise intent stays null until the fallback below.
				System.Type FormsType = FormsActivityHelper.GetFormsTypeFromContentType (contenttype, section);
				if (FormsType != null) {
					intent = GetFormsIntent (context, FormsType, section);
				}
			}
			if (contenttype == ContentType.MeeldenInsurance_REMOVED) {
				System.Type FormsType = FormsActivityHelper.GetFormsTypeFromContentType (contenttype, section);
				if (FormsType != null) {
					intent = GetFormsIntent (context, FormsType, section);
				}
			}
			if (contenttype == ContentType.InsuranceSchadeFormulier) {
				System.Type FormsType = FormsActivityHelper.GetFormsTypeFromContentType (contenttype, section);
				if (FormsType != null) {
					intent = GetFormsIntent (context, FormsType, section);
				}
			}
			if (contenttype == ContentType.BusinessCard) {
				System.Type FormsType = FormsActivityHelper.GetFormsTypeFromContentType (contenttype, section);
				if (FormsType != null) {
					intent = GetFormsIntent (context, FormsType, section);
				}
			}
			// This runs for types no branch above handled, and for handled types whose branch left
			// intent null.
			if (intent == null) {
				System.Type FormsType = FormsActivityHelper.GetFormsTypeFromContentType (contenttype, section);
				if (FormsType != null) {
					intent = GetFormsIntent (context, FormsType, section);
				}
			}
			// NewTask goes on every intent returned, since context need not be an Activity.
			// ConvertToActivityIntent copies flags, so wrapped fragment intents keep it.
			if (intent != null) {
				intent.AddFlags (ActivityFlags.NewTask);
			}
			return intent;
		}
	}
}
