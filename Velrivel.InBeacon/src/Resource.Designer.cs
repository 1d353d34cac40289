#pragma warning disable 1591

namespace Velrivel.InBeacon {
	
	
	/// <summary>
	///  Wrapper class for the static resources in the resource file
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
			public partial class String {
			// aapt resource value: 0x7f06022e
			public static int Afleveradres = 2131100206;
			
			// aapt resource value: 0x7f06015f
			public static int AlreadyDeleted = 2131099999;
			
			// aapt resource value: 0x7f06022f
			public static int Betaalmethode = 2131100207;
			
			// aapt resource value: 0x7f060160
			public static int ClientDoesNotExistInLesson = 2131100000;
			
			// aapt resource value: 0x7f060268
			public static int Klantnummer = 2131100264;
			
			// aapt resource value: 0x7f06015c
			public static int LessonCanceled = 2131099996;
			
			// aapt resource value: 0x7f06020c
			public static int More = 2131100172;
			
			// aapt resource value: 0x7f06015d
			public static int NoLessonAtThisTime = 2131099997;
			
			// aapt resource value: 0x7f060158
			public static int NoSlotsAvailable = 2131099992;
			
			// aapt resource value: 0x7f06015e
			public static int OnlineNotAllowedAnymore = 2131099998;
			
			// aapt resource value: 0x7f060159
			public static int RegistrationTooEarly = 2131099993;
			
			// aapt resource value: 0x7f06015a
			public static int RegistrationTooLate = 2131099994;
			
			// aapt resource value: 0x7f06015b
			public static int RegistrationWrongDate = 2131099995;
			
			// aapt resource value: 0x7f060161
			public static int UserBlocked = 2131100001;
			
			// aapt resource value: 0x7f060022
			public static int abc_action_bar_home_description = 2131099682;
			
			// aapt resource value: 0x7f060023
			public static int abc_action_bar_home_description_format = 2131099683;
			
			// aapt resource value: 0x7f060024
			public static int abc_action_bar_home_subtitle_description_format = 2131099684;
			
			// aapt resource value: 0x7f060025
			public static int abc_action_bar_up_description = 2131099685;
			
			// aapt resource value: 0x7f060026
			public static int abc_action_menu_overflow_description = 2131099686;
			
			// aapt resource value: 0x7f060027
			public static int abc_action_mode_done = 2131099687;
			
			// aapt resource value: 0x7f060028
			public static int abc_activity_chooser_view_see_all = 2131099688;
			
			// aapt resource value: 0x7f060029
			public static int abc_activitychooserview_choose_application = 2131099689;
			
			// aapt resource value: 0x7f06002a
			public static int abc_capital_off = 2131099690;
			
			// aapt resource value: 0x7f06002b
			public static int abc_capital_on = 2131099691;
			
			// aapt resource value: 0x7f06002c
			public static int abc_search_hint = 2131099692;
			
			// aapt resource value: 0x7f06002d
			public static int abc_searchview_description_clear = 2131099693;
			
			// aapt resource value: 0x7f06002e
			public static int abc_searchview_description_query = 2131099694;
			
			// aapt resource value: 0x7f06002f
			public static int abc_searchview_description_search = 2131099695;
			
			// aapt resource value: 0x7f060030
			public static int abc_searchview_description_submit = 2131099696;
			
			// aapt resource value: 0x7f060031
			public static int abc_searchview_description_voice = 2131099697;
			
			// aapt resource value: 0x7f060032
			public static int abc_shareactionprovider_share_with = 2131099698;
			
			// aapt resource value: 0x7f060033
			public static int abc_shareactionprovider_share_with_application = 2131099699;
			
			// aapt resource value: 0x7f060034
			public static int abc_toolbar_collapse_description = 2131099700;
			
			// aapt resource value: 0x7f0600eb
			public static int alert_branchnoselection = 2131099883;
			
			// aapt resource value: 0x7f0600ed
			public static int alert_dataerror = 2131099885;
			
			// aapt resource value: 0x7f0600e7
			public static int alert_generictitle = 2131099879;
			
			// aapt resource value: 0x7f0600e8
			public static int alert_noemail = 2131099880;
			
			// aapt resource value: 0x7f0600ec
			public static int alert_senderror = 2131099884;
			
			// aapt resource value: 0x7f0600ee
			public static int alert_sendsuccess = 2131099886;
			
			// aapt resource value: 0x7f060252
			public static int already_code = 2131100242;
			
			// aapt resource value: 0x7f060137
			public static int appavailable = 2131099959;
			
			// aapt resource value: 0x7f060138
			public static int appavailable_description = 2131099960;
			
			// aapt resource value: 0x7f06001f
			public static int appbar_scrolling_view_behavior = 2131099679;
			
			// aapt resource value: 0x7f060134
			public static int appnotavailable = 2131099956;
			
			// aapt resource value: 0x7f060135
			public static int appnotavailable_description = 2131099957;
			
			// aapt resource value: 0x7f06017d
			public static int appviewer_designnotavailable = 2131100029;
			
			// aapt resource value: 0x7f060001
			public static int auth_google_play_services_client_facebook_display_name = 2131099649;
			
			// aapt resource value: 0x7f060000
			public static int auth_google_play_services_client_google_display_name = 2131099648;
			
			// aapt resource value: 0x7f0600aa
			public static int biography = 2131099818;
			
			// aapt resource value: 0x7f0600ac
			public static int blockedlogin_title = 2131099820;
			
			// aapt resource value: 0x7f060166
			public static int boss_credit = 2131100006;
			
			// aapt resource value: 0x7f060164
			public static int boss_customer = 2131100004;
			
			// aapt resource value: 0x7f060165
			public static int boss_email = 2131100005;
			
			// aapt resource value: 0x7f060163
			public static int boss_name = 2131100003;
			
			// aapt resource value: 0x7f060167
			public static int boss_nocredit = 2131100007;
			
			// aapt resource value: 0x7f060162
			public static int boss_personaldata = 2131100002;
			
			// aapt resource value: 0x7f060020
			public static int bottom_sheet_behavior = 2131099680;
			
			// aapt resource value: 0x7f06020d
			public static int branch = 2131100173;
			
			// aapt resource value: 0x7f06020e
			public static int branch_intro = 2131100174;
			
			// aapt resource value: 0x7f06020f
			public static int branch_title = 2131100175;
			
			// aapt resource value: 0x7f060251
			public static int caching_nointernet = 2131100241;
			
			// aapt resource value: 0x7f060250
			public static int caching_nointernetandnocache = 2131100240;
			
			// aapt resource value: 0x7f060227
			public static int calendar_add_message = 2131100199;
			
			// aapt resource value: 0x7f060226
			public static int calendar_added = 2131100198;
			
			// aapt resource value: 0x7f060225
			public static int calendar_denied = 2131100197;
			
			// aapt resource value: 0x7f060266
			public static int calendar_events_added = 2131100262;
			
			// aapt resource value: 0x7f060265
			public static int calendar_no_events = 2131100261;
			
			// aapt resource value: 0x7f060264
			public static int calendar_subscribe = 2131100260;
			
			// aapt resource value: 0x7f060140
			public static int cancelation = 2131099968;
			
			// aapt resource value: 0x7f060145
			public static int cancelation_failed = 2131099973;
			
			// aapt resource value: 0x7f060146
			public static int cancelation_failedmessage = 2131099974;
			
			// aapt resource value: 0x7f060157
			public static int cancelation_question = 2131099991;
			
			// aapt resource value: 0x7f060147
			public static int cancelation_success = 2131099975;
			
			// aapt resource value: 0x7f060148
			public static int cancelation_successmessage = 2131099976;
			
			// aapt resource value: 0x7f060228
			public static int carerix_app_name = 2131100200;
			
			// aapt resource value: 0x7f060229
			public static int carerix_app_name_error = 2131100201;
			
			// aapt resource value: 0x7f060149
			public static int change_email = 2131099977;
			
			// aapt resource value: 0x7f06014d
			public static int changeemail_body_boss = 2131099981;
			
			// aapt resource value: 0x7f06014e
			public static int changeemail_body_softwaresociety = 2131099982;
			
			// aapt resource value: 0x7f06014c
			public static int changeemail_subject = 2131099980;
			
			// aapt resource value: 0x7f060021
			public static int character_counter_pattern = 2131099681;
			
			// aapt resource value: 0x7f0600c0
			public static int chat_intro = 2131099840;
			
			// aapt resource value: 0x7f060210
			public static int chat_send = 2131100176;
			
			// aapt resource value: 0x7f060260
			public static int classboard_intro = 2131100256;
			
			// aapt resource value: 0x7f060262
			public static int classboard_likeys = 2131100258;
			
			// aapt resource value: 0x7f060261
			public static int classboard_login = 2131100257;
			
			// aapt resource value: 0x7f060263
			public static int classboard_reactions = 2131100259;
			
			// aapt resource value: 0x7f060269
			public static int combinedgroups_loginmessage = 2131100265;
			
			// aapt resource value: 0x7f060018
			public static int common_google_play_services_api_unavailable_text = 2131099672;
			
			// aapt resource value: 0x7f06000a
			public static int common_google_play_services_enable_button = 2131099658;
			
			// aapt resource value: 0x7f060009
			public static int common_google_play_services_enable_text = 2131099657;
			
			// aapt resource value: 0x7f060008
			public static int common_google_play_services_enable_title = 2131099656;
			
			// aapt resource value: 0x7f060007
			public static int common_google_play_services_install_button = 2131099655;
			
			// aapt resource value: 0x7f060005
			public static int common_google_play_services_install_text_phone = 2131099653;
			
			// aapt resource value: 0x7f060006
			public static int common_google_play_services_install_text_tablet = 2131099654;
			
			// aapt resource value: 0x7f060004
			public static int common_google_play_services_install_title = 2131099652;
			
			// aapt resource value: 0x7f060013
			public static int common_google_play_services_invalid_account_text = 2131099667;
			
			// aapt resource value: 0x7f060012
			public static int common_google_play_services_invalid_account_title = 2131099666;
			
			// aapt resource value: 0x7f060011
			public static int common_google_play_services_network_error_text = 2131099665;
			
			// aapt resource value: 0x7f060010
			public static int common_google_play_services_network_error_title = 2131099664;
			
			// aapt resource value: 0x7f060003
			public static int common_google_play_services_notification_ticker = 2131099651;
			
			// aapt resource value: 0x7f06001c
			public static int common_google_play_services_restricted_profile_text = 2131099676;
			
			// aapt resource value: 0x7f06001b
			public static int common_google_play_services_restricted_profile_title = 2131099675;
			
			// aapt resource value: 0x7f06001a
			public static int common_google_play_services_sign_in_failed_text = 2131099674;
			
			// aapt resource value: 0x7f060019
			public static int common_google_play_services_sign_in_failed_title = 2131099673;
			
			// aapt resource value: 0x7f060002
			public static int common_google_play_services_unknown_issue = 2131099650;
			
			// aapt resource value: 0x7f060015
			public static int common_google_play_services_unsupported_text = 2131099669;
			
			// aapt resource value: 0x7f060014
			public static int common_google_play_services_unsupported_title = 2131099668;
			
			// aapt resource value: 0x7f060016
			public static int common_google_play_services_update_button = 2131099670;
			
			// aapt resource value: 0x7f06000c
			public static int common_google_play_services_update_text = 2131099660;
			
			// aapt resource value: 0x7f06000b
			public static int common_google_play_services_update_title = 2131099659;
			
			// aapt resource value: 0x7f06000f
			public static int common_google_play_services_updating_text = 2131099663;
			
			// aapt resource value: 0x7f06000e
			public static int common_google_play_services_updating_title = 2131099662;
			
			// aapt resource value: 0x7f06000d
			public static int common_google_play_services_wear_update_text = 2131099661;
			
			// aapt resource value: 0x7f060017
			public static int common_open_on_phone = 2131099671;
			
			// aapt resource value: 0x7f06001d
			public static int common_signin_button_text = 2131099677;
			
			// aapt resource value: 0x7f06001e
			public static int common_signin_button_text_long = 2131099678;
			
			// aapt resource value: 0x7f0601db
			public static int confirmquit = 2131100123;
			
			// aapt resource value: 0x7f06014a
			public static int contact_me = 2131099978;
			
			// aapt resource value: 0x7f0600fc
			public static int day_friday = 2131099900;
			
			// aapt resource value: 0x7f0600f8
			public static int day_monday = 2131099896;
			
			// aapt resource value: 0x7f0600fd
			public static int day_saturday = 2131099901;
			
			// aapt resource value: 0x7f0600fe
			public static int day_sunday = 2131099902;
			
			// aapt resource value: 0x7f0600fb
			public static int day_thursday = 2131099899;
			
			// aapt resource value: 0x7f0600f9
			public static int day_tuesday = 2131099897;
			
			// aapt resource value: 0x7f0600fa
			public static int day_wednesday = 2131099898;
			
			// aapt resource value: 0x7f0601af
			public static int dialog_chooseprofile = 2131100079;
			
			// aapt resource value: 0x7f0601b3
			public static int dialog_removeall = 2131100083;
			
			// aapt resource value: 0x7f0601b5
			public static int dialog_removeallconfirmationmessage = 2131100085;
			
			// aapt resource value: 0x7f0601b4
			public static int dialog_removeallconfirmationtitle = 2131100084;
			
			// aapt resource value: 0x7f0601b6
			public static int dialog_removeallsuccess = 2131100086;
			
			// aapt resource value: 0x7f0601b0
			public static int dialog_saveprofile = 2131100080;
			
			// aapt resource value: 0x7f0601b1
			public static int dialog_saveprofiledescription = 2131100081;
			
			// aapt resource value: 0x7f0601b2
			public static int dialog_saveprofilesuccess = 2131100082;
			
			// aapt resource value: 0x7f0600e5
			public static int emailevent_message = 2131099877;
			
			// aapt resource value: 0x7f0600e4
			public static int emailevent_title = 2131099876;
			
			// aapt resource value: 0x7f0600e3
			public static int emailjob_message = 2131099875;
			
			// aapt resource value: 0x7f0600e2
			public static int emailjob_title = 2131099874;
			
			// aapt resource value: 0x7f0600e1
			public static int emaillesson_message = 2131099873;
			
			// aapt resource value: 0x7f0600e0
			public static int emaillesson_title = 2131099872;
			
			// aapt resource value: 0x7f06023c
			public static int events_addtocalendar = 2131100220;
			
			// aapt resource value: 0x7f060052
			public static int events_subtitle = 2131099730;
			
			// aapt resource value: 0x7f060051
			public static int events_title = 2131099729;
			
			// aapt resource value: 0x7f060211
			public static int exercise_goal1 = 2131100177;
			
			// aapt resource value: 0x7f060212
			public static int exercise_goal2 = 2131100178;
			
			// aapt resource value: 0x7f060213
			public static int exercise_goal3 = 2131100179;
			
			// aapt resource value: 0x7f060214
			public static int exercise_m = 2131100180;
			
			// aapt resource value: 0x7f060215
			public static int exercise_phys1 = 2131100181;
			
			// aapt resource value: 0x7f060216
			public static int exercise_phys2 = 2131100182;
			
			// aapt resource value: 0x7f060217
			public static int exercise_phys3 = 2131100183;
			
			// aapt resource value: 0x7f060218
			public static int exercise_v = 2131100184;
			
			// aapt resource value: 0x7f060092
			public static int exercises_back = 2131099794;
			
			// aapt resource value: 0x7f060090
			public static int exercises_belly = 2131099792;
			
			// aapt resource value: 0x7f06008e
			public static int exercises_biceps = 2131099790;
			
			// aapt resource value: 0x7f06008f
			public static int exercises_chest = 2131099791;
			
			// aapt resource value: 0x7f060219
			public static int exercises_createschedule = 2131100185;
			
			// aapt resource value: 0x7f06021a
			public static int exercises_createschedulebtn = 2131100186;
			
			// aapt resource value: 0x7f060081
			public static int exercises_disclaimer = 2131099777;
			
			// aapt resource value: 0x7f060082
			public static int exercises_exercises = 2131099778;
			
			// aapt resource value: 0x7f060083
			public static int exercises_fitnessexercises = 2131099779;
			
			// aapt resource value: 0x7f06008b
			public static int exercises_interval1m = 2131099787;
			
			// aapt resource value: 0x7f06008c
			public static int exercises_interval2m = 2131099788;
			
			// aapt resource value: 0x7f06008a
			public static int exercises_interval30s = 2131099786;
			
			// aapt resource value: 0x7f060089
			public static int exercises_intervaltitle = 2131099785;
			
			// aapt resource value: 0x7f06008d
			public static int exercises_legs = 2131099789;
			
			// aapt resource value: 0x7f060091
			public static int exercises_lowerarm = 2131099793;
			
			// aapt resource value: 0x7f060087
			public static int exercises_reset = 2131099783;
			
			// aapt resource value: 0x7f06021b
			public static int exercises_scheduleage = 2131100187;
			
			// aapt resource value: 0x7f06021c
			public static int exercises_schedulebmi = 2131100188;
			
			// aapt resource value: 0x7f06021d
			public static int exercises_schedulegoal = 2131100189;
			
			// aapt resource value: 0x7f06021e
			public static int exercises_schedulephys = 2131100190;
			
			// aapt resource value: 0x7f06021f
			public static int exercises_schedulesex = 2131100191;
			
			// aapt resource value: 0x7f060093
			public static int exercises_shoulders = 2131099795;
			
			// aapt resource value: 0x7f060086
			public static int exercises_start = 2131099782;
			
			// aapt resource value: 0x7f060088
			public static int exercises_stop = 2131099784;
			
			// aapt resource value: 0x7f060085
			public static int exercises_stopwatch = 2131099781;
			
			// aapt resource value: 0x7f060094
			public static int exercises_stretch = 2131099796;
			
			// aapt resource value: 0x7f060095
			public static int exercises_total = 2131099797;
			
			// aapt resource value: 0x7f060096
			public static int exercises_triceps = 2131099798;
			
			// aapt resource value: 0x7f060084
			public static int exercises_workouts = 2131099780;
			
			// aapt resource value: 0x7f0601c8
			public static int favorites_confirmremove = 2131100104;
			
			// aapt resource value: 0x7f0601c9
			public static int favorites_confirmremovemessage = 2131100105;
			
			// aapt resource value: 0x7f0601c6
			public static int favorites_favoriteadded = 2131100102;
			
			// aapt resource value: 0x7f0601c7
			public static int favorites_favoriteremoved = 2131100103;
			
			// aapt resource value: 0x7f0601ca
			public static int favorites_favoriteremoveerror = 2131100106;
			
			// aapt resource value: 0x7f0601dd
			public static int favorites_mailbody = 2131100125;
			
			// aapt resource value: 0x7f0601dc
			public static int favorites_mailsubject = 2131100124;
			
			// aapt resource value: 0x7f060125
			public static int file_exercises = 2131099941;
			
			// aapt resource value: 0x7f06012a
			public static int file_exerciseschemachoises = 2131099946;
			
			// aapt resource value: 0x7f060128
			public static int file_exerciseschemas_condition = 2131099944;
			
			// aapt resource value: 0x7f060129
			public static int file_exerciseschemas_strength = 2131099945;
			
			// aapt resource value: 0x7f060127
			public static int file_exerciseschemas_weightloss = 2131099943;
			
			// aapt resource value: 0x7f060124
			public static int file_fitnesstips = 2131099940;
			
			// aapt resource value: 0x7f060123
			public static int file_nutritiontips = 2131099939;
			
			// aapt resource value: 0x7f06012b
			public static int file_treshold = 2131099947;
			
			// aapt resource value: 0x7f060126
			public static int file_workouts = 2131099942;
			
			// aapt resource value: 0x7f0600ef
			public static int filter_setup = 2131099887;
			
			// aapt resource value: 0x7f060187
			public static int fitnessvoordeel_accepted = 2131100039;
			
			// aapt resource value: 0x7f060181
			public static int fitnessvoordeel_approved = 2131100033;
			
			// aapt resource value: 0x7f06017f
			public static int fitnessvoordeel_cashback = 2131100031;
			
			// aapt resource value: 0x7f06018a
			public static int fitnessvoordeel_data_not_found = 2131100042;
			
			// aapt resource value: 0x7f060182
			public static int fitnessvoordeel_my_balance = 2131100034;
			
			// aapt resource value: 0x7f06017e
			public static int fitnessvoordeel_onhold = 2131100030;
			
			// aapt resource value: 0x7f060189
			public static int fitnessvoordeel_payment_requested = 2131100041;
			
			// aapt resource value: 0x7f060180
			public static int fitnessvoordeel_pending = 2131100032;
			
			// aapt resource value: 0x7f060183
			public static int fitnessvoordeel_purchases = 2131100035;
			
			// aapt resource value: 0x7f060186
			public static int fitnessvoordeel_request_payment_now = 2131100038;
			
			// aapt resource value: 0x7f060184
			public static int fitnessvoordeel_status = 2131100036;
			
			// aapt resource value: 0x7f060188
			public static int fitnessvoordeel_tobeapproved = 2131100040;
			
			// aapt resource value: 0x7f060185
			public static int fitnessvoordeel_webstore = 2131100037;
			
			// aapt resource value: 0x7f0600be
			public static int fold = 2131099838;
			
			// aapt resource value: 0x7f060133
			public static int form = 2131099955;
			
			// aapt resource value: 0x7f0600a3
			public static int form_ageerrortitle = 2131099811;
			
			// aapt resource value: 0x7f0600a4
			public static int form_ageerrortxt = 2131099812;
			
			// aapt resource value: 0x7f0601d7
			public static int form_applytitle = 2131100119;
			
			// aapt resource value: 0x7f060191
			public static int form_company = 2131100049;
			
			// aapt resource value: 0x7f060193
			public static int form_datetime = 2131100051;
			
			// aapt resource value: 0x7f06018b
			public static int form_email = 2131100043;
			
			// aapt resource value: 0x7f06018c
			public static int form_firstname = 2131100044;
			
			// aapt resource value: 0x7f060192
			public static int form_function = 2131100050;
			
			// aapt resource value: 0x7f0600a5
			public static int form_heighterrortitle = 2131099813;
			
			// aapt resource value: 0x7f0600a6
			public static int form_heighterrortxt = 2131099814;
			
			// aapt resource value: 0x7f06016f
			public static int form_image_change = 2131100015;
			
			// aapt resource value: 0x7f060170
			public static int form_image_clear = 2131100016;
			
			// aapt resource value: 0x7f060172
			public static int form_image_failed = 2131100018;
			
			// aapt resource value: 0x7f060171
			public static int form_image_optionstitle = 2131100017;
			
			// aapt resource value: 0x7f06016e
			public static int form_image_pick = 2131100014;
			
			// aapt resource value: 0x7f060173
			public static int form_image_record = 2131100019;
			
			// aapt resource value: 0x7f06018d
			public static int form_lastname = 2131100045;
			
			// aapt resource value: 0x7f0601d8
			public static int form_linkedin = 2131100120;
			
			// aapt resource value: 0x7f060196
			public static int form_makechoice = 2131100054;
			
			// aapt resource value: 0x7f06018f
			public static int form_media = 2131100047;
			
			// aapt resource value: 0x7f060190
			public static int form_mediaselect = 2131100048;
			
			// aapt resource value: 0x7f060195
			public static int form_missingselection = 2131100053;
			
			// aapt resource value: 0x7f060256
			public static int form_missingsignature = 2131100246;
			
			// aapt resource value: 0x7f060194
			public static int form_numpersons = 2131100052;
			
			// aapt resource value: 0x7f060199
			public static int form_postal = 2131100057;
			
			// aapt resource value: 0x7f060197
			public static int form_remarks = 2131100055;
			
			// aapt resource value: 0x7f0601f0
			public static int form_reservateoverview = 2131100144;
			
			// aapt resource value: 0x7f0601f3
			public static int form_reservateresulttext = 2131100147;
			
			// aapt resource value: 0x7f0601f2
			public static int form_reservateresulttitle = 2131100146;
			
			// aapt resource value: 0x7f0601f1
			public static int form_reservatesubtitle = 2131100145;
			
			// aapt resource value: 0x7f0601ef
			public static int form_reservatetitle = 2131100143;
			
			// aapt resource value: 0x7f06026f
			public static int form_savedmessage = 2131100271;
			
			// aapt resource value: 0x7f06016c
			public static int form_send = 2131100012;
			
			// aapt resource value: 0x7f06019a
			public static int form_serialnumber = 2131100058;
			
			// aapt resource value: 0x7f060255
			public static int form_signature = 2131100245;
			
			// aapt resource value: 0x7f060198
			public static int form_street = 2131100056;
			
			// aapt resource value: 0x7f06018e
			public static int form_telephone = 2131100046;
			
			// aapt resource value: 0x7f0601bf
			public static int form_video = 2131100095;
			
			// aapt resource value: 0x7f060175
			public static int form_video_change = 2131100021;
			
			// aapt resource value: 0x7f06017a
			public static int form_video_changechoise = 2131100026;
			
			// aapt resource value: 0x7f060176
			public static int form_video_clear = 2131100022;
			
			// aapt resource value: 0x7f06017b
			public static int form_video_failed = 2131100027;
			
			// aapt resource value: 0x7f060177
			public static int form_video_optionstitle = 2131100023;
			
			// aapt resource value: 0x7f060174
			public static int form_video_pick = 2131100020;
			
			// aapt resource value: 0x7f06017c
			public static int form_video_record = 2131100028;
			
			// aapt resource value: 0x7f060179
			public static int form_video_toolongdescription = 2131100025;
			
			// aapt resource value: 0x7f060178
			public static int form_video_toolongtitle = 2131100024;
			
			// aapt resource value: 0x7f06023b
			public static int forms_androidversiontoolow = 2131100219;
			
			// aapt resource value: 0x7f060220
			public static int generic_back = 2131100192;
			
			// aapt resource value: 0x7f0600a1
			public static int generic_cancel = 2131099809;
			
			// aapt resource value: 0x7f0600d5
			public static int generic_close = 2131099861;
			
			// aapt resource value: 0x7f060201
			public static int generic_later = 2131100161;
			
			// aapt resource value: 0x7f06023a
			public static int generic_leaveapp = 2131100218;
			
			// aapt resource value: 0x7f06009f
			public static int generic_linkextern = 2131099807;
			
			// aapt resource value: 0x7f0600a0
			public static int generic_linkexterndesc = 2131099808;
			
			// aapt resource value: 0x7f0600a2
			public static int generic_loading = 2131099810;
			
			// aapt resource value: 0x7f06012c
			public static int generic_more = 2131099948;
			
			// aapt resource value: 0x7f0600f7
			public static int generic_no = 2131099895;
			
			// aapt resource value: 0x7f0600b7
			public static int generic_nodata = 2131099831;
			
			// aapt resource value: 0x7f0600d6
			public static int generic_nonechosen = 2131099862;
			
			// aapt resource value: 0x7f0600dc
			public static int generic_not_now = 2131099868;
			
			// aapt resource value: 0x7f0600db
			public static int generic_ok = 2131099867;
			
			// aapt resource value: 0x7f0600df
			public static int generic_save = 2131099871;
			
			// aapt resource value: 0x7f0601f7
			public static int generic_search = 2131100151;
			
			// aapt resource value: 0x7f0600d4
			public static int generic_settings = 2131099860;
			
			// aapt resource value: 0x7f0600b3
			public static int generic_share = 2131099827;
			
			// aapt resource value: 0x7f060132
			public static int generic_signout = 2131099954;
			
			// aapt resource value: 0x7f0600dd
			public static int generic_signup = 2131099869;
			
			// aapt resource value: 0x7f0600de
			public static int generic_unknown = 2131099870;
			
			// aapt resource value: 0x7f0600ea
			public static int generic_watchvideo = 2131099882;
			
			// aapt resource value: 0x7f0600f6
			public static int generic_yes = 2131099894;
			
			// aapt resource value: 0x7f060139
			public static int gotostore = 2131099961;
			
			// aapt resource value: 0x7f0600f0
			public static int info_formcontact = 2131099888;
			
			// aapt resource value: 0x7f0600f2
			public static int info_formemail = 2131099890;
			
			// aapt resource value: 0x7f0600f1
			public static int info_formname = 2131099889;
			
			// aapt resource value: 0x7f0600f5
			public static int info_formsend = 2131099893;
			
			// aapt resource value: 0x7f0600f3
			public static int info_formtelephone = 2131099891;
			
			// aapt resource value: 0x7f0600f4
			public static int info_formvia = 2131099892;
			
			// aapt resource value: 0x7f0601f8
			public static int input_invalidnumber = 2131100152;
			
			// aapt resource value: 0x7f0600d8
			public static int interestcategory_intro = 2131099864;
			
			// aapt resource value: 0x7f060258
			public static int interestcategory_intro_school = 2131100248;
			
			// aapt resource value: 0x7f0600d7
			public static int interestcategory_title = 2131099863;
			
			// aapt resource value: 0x7f060257
			public static int interestcategory_title_school = 2131100247;
			
			// aapt resource value: 0x7f0601ea
			public static int items_subtitle = 2131100138;
			
			// aapt resource value: 0x7f0600e9
			public static int jobs_apply = 2131099881;
			
			// aapt resource value: 0x7f0600b5
			public static int jobs_applyjobmailbody = 2131099829;
			
			// aapt resource value: 0x7f0600b4
			public static int jobs_applyjobmailsubject = 2131099828;
			
			// aapt resource value: 0x7f0600b0
			public static int jobs_category = 2131099824;
			
			// aapt resource value: 0x7f0600b1
			public static int jobs_function = 2131099825;
			
			// aapt resource value: 0x7f0601fc
			public static int jobs_link = 2131100156;
			
			// aapt resource value: 0x7f0601fa
			public static int jobs_manage_interests = 2131100154;
			
			// aapt resource value: 0x7f0600b6
			public static int jobs_pleaseenter = 2131099830;
			
			// aapt resource value: 0x7f0600b2
			public static int jobs_region = 2131099826;
			
			// aapt resource value: 0x7f0600af
			public static int jobs_subtitle = 2131099823;
			
			// aapt resource value: 0x7f0600ae
			public static int jobs_title = 2131099822;
			
			// aapt resource value: 0x7f0601c0
			public static int jobs_videoapply = 2131100096;
			
			// aapt resource value: 0x7f0601ae
			public static int klikschema_accountnotfound = 2131100078;
			
			// aapt resource value: 0x7f0601aa
			public static int klikschema_activation = 2131100074;
			
			// aapt resource value: 0x7f0601ac
			public static int klikschema_codeincorrect = 2131100076;
			
			// aapt resource value: 0x7f0601ad
			public static int klikschema_codeinvalid = 2131100077;
			
			// aapt resource value: 0x7f0601ab
			public static int klikschema_enteractivation = 2131100075;
			
			// aapt resource value: 0x7f060153
			public static int lesson_signup_message = 2131099987;
			
			// aapt resource value: 0x7f06024c
			public static int lessons_applytowaitinglistfull = 2131100236;
			
			// aapt resource value: 0x7f06024b
			public static int lessons_applytowaitinglistsuccess = 2131100235;
			
			// aapt resource value: 0x7f060047
			public static int lessons_branch = 2131099719;
			
			// aapt resource value: 0x7f06004b
			public static int lessons_category = 2131099723;
			
			// aapt resource value: 0x7f06004c
			public static int lessons_categoryall = 2131099724;
			
			// aapt resource value: 0x7f06004a
			public static int lessons_daily = 2131099722;
			
			// aapt resource value: 0x7f060048
			public static int lessons_day = 2131099720;
			
			// aapt resource value: 0x7f060049
			public static int lessons_month = 2131099721;
			
			// aapt resource value: 0x7f060050
			public static int lessons_register = 2131099728;
			
			// aapt resource value: 0x7f06004f
			public static int lessons_search = 2131099727;
			
			// aapt resource value: 0x7f06012f
			public static int lessons_signoutconfirmation = 2131099951;
			
			// aapt resource value: 0x7f06012e
			public static int lessons_signupconfirmation = 2131099950;
			
			// aapt resource value: 0x7f06012d
			public static int lessons_signupdescription = 2131099949;
			
			// aapt resource value: 0x7f060249
			public static int lessons_signupoverviewavailablepositions = 2131100233;
			
			// aapt resource value: 0x7f060131
			public static int lessons_signupoverviewdescription = 2131099953;
			
			// aapt resource value: 0x7f060130
			public static int lessons_signups = 2131099952;
			
			// aapt resource value: 0x7f060046
			public static int lessons_subtitle = 2131099718;
			
			// aapt resource value: 0x7f060045
			public static int lessons_title = 2131099717;
			
			// aapt resource value: 0x7f06004d
			public static int lessons_type = 2131099725;
			
			// aapt resource value: 0x7f06004e
			public static int lessons_typeall = 2131099726;
			
			// aapt resource value: 0x7f06024a
			public static int lessons_waitinglist = 2131100234;
			
			// aapt resource value: 0x7f06024d
			public static int lessons_waitingliststatus = 2131100237;
			
			// aapt resource value: 0x7f06024e
			public static int lessons_waitingliststatusapplied = 2131100238;
			
			// aapt resource value: 0x7f06024f
			public static int lessons_waitingliststatuswaitinglist = 2131100239;
			
			// aapt resource value: 0x7f060206
			public static int lfconnect_activitylog = 2131100166;
			
			// aapt resource value: 0x7f060205
			public static int lfconnect_burnedcalories = 2131100165;
			
			// aapt resource value: 0x7f060204
			public static int lfconnect_intro = 2131100164;
			
			// aapt resource value: 0x7f060207
			public static int lfconnect_setweeklycalgoal = 2131100167;
			
			// aapt resource value: 0x7f060271
			public static int library_name = 2131100273;
			
			// aapt resource value: 0x7f060233
			public static int llvs_active = 2131100211;
			
			// aapt resource value: 0x7f060234
			public static int llvs_almostexpired = 2131100212;
			
			// aapt resource value: 0x7f060232
			public static int llvs_cardnumber = 2131100210;
			
			// aapt resource value: 0x7f0601de
			public static int llvs_chooseuser = 2131100126;
			
			// aapt resource value: 0x7f060237
			public static int llvs_credit = 2131100215;
			
			// aapt resource value: 0x7f0601e1
			public static int llvs_currentlevel = 2131100129;
			
			// aapt resource value: 0x7f060239
			public static int llvs_days = 2131100217;
			
			// aapt resource value: 0x7f060238
			public static int llvs_enddate = 2131100216;
			
			// aapt resource value: 0x7f060235
			public static int llvs_expired = 2131100213;
			
			// aapt resource value: 0x7f0601df
			public static int llvs_lastlesson = 2131100127;
			
			// aapt resource value: 0x7f0601e0
			public static int llvs_lastlessonunkown = 2131100128;
			
			// aapt resource value: 0x7f0601e5
			public static int llvs_lastlevel = 2131100133;
			
			// aapt resource value: 0x7f0601e2
			public static int llvs_lessons = 2131100130;
			
			// aapt resource value: 0x7f0601e4
			public static int llvs_noscore = 2131100132;
			
			// aapt resource value: 0x7f060231
			public static int llvs_number = 2131100209;
			
			// aapt resource value: 0x7f060230
			public static int llvs_subscriptions = 2131100208;
			
			// aapt resource value: 0x7f0601e3
			public static int llvs_teacher = 2131100131;
			
			// aapt resource value: 0x7f060236
			public static int llvs_validity = 2131100214;
			
			// aapt resource value: 0x7f06023e
			public static int location_activefilter = 2131100222;
			
			// aapt resource value: 0x7f060241
			public static int location_address = 2131100225;
			
			// aapt resource value: 0x7f060243
			public static int location_city = 2131100227;
			
			// aapt resource value: 0x7f060246
			public static int location_email = 2131100230;
			
			// aapt resource value: 0x7f06023d
			public static int location_filter = 2131100221;
			
			// aapt resource value: 0x7f060242
			public static int location_postalcode = 2131100226;
			
			// aapt resource value: 0x7f060244
			public static int location_province = 2131100228;
			
			// aapt resource value: 0x7f060240
			public static int location_routemessage = 2131100224;
			
			// aapt resource value: 0x7f060248
			public static int location_tags = 2131100232;
			
			// aapt resource value: 0x7f060245
			public static int location_telephone = 2131100229;
			
			// aapt resource value: 0x7f060247
			public static int location_website = 2131100231;
			
			// aapt resource value: 0x7f0600ad
			public static int login = 2131099821;
			
			// aapt resource value: 0x7f06022a
			public static int login_accountnumber = 2131100202;
			
			// aapt resource value: 0x7f060151
			public static int login_birthdate = 2131099985;
			
			// aapt resource value: 0x7f0600ca
			public static int login_chatnologin = 2131099850;
			
			// aapt resource value: 0x7f0600c1
			public static int login_continue = 2131099841;
			
			// aapt resource value: 0x7f0601a7
			public static int login_email = 2131100071;
			
			// aapt resource value: 0x7f0600d1
			public static int login_errormessage = 2131099857;
			
			// aapt resource value: 0x7f0600c8
			public static int login_existinginfo = 2131099848;
			
			// aapt resource value: 0x7f0600c9
			public static int login_existingstatus = 2131099849;
			
			// aapt resource value: 0x7f0600c7
			public static int login_exists = 2131099847;
			
			// aapt resource value: 0x7f06013e
			public static int login_first = 2131099966;
			
			// aapt resource value: 0x7f06022b
			public static int login_invaliddate = 2131100203;
			
			// aapt resource value: 0x7f06020b
			public static int login_lfconnecterror_didnotauthorize = 2131100171;
			
			// aapt resource value: 0x7f06020a
			public static int login_lfconnectlogoutmessage = 2131100170;
			
			// aapt resource value: 0x7f060209
			public static int login_lfconnectlogoutsuccess = 2131100169;
			
			// aapt resource value: 0x7f060208
			public static int login_lfconnectsuccess = 2131100168;
			
			// aapt resource value: 0x7f060203
			public static int login_lifefitnessapp = 2131100163;
			
			// aapt resource value: 0x7f0600cb
			public static int login_message = 2131099851;
			
			// aapt resource value: 0x7f0601a8
			public static int login_message_klikschema = 2131100072;
			
			// aapt resource value: 0x7f0600d3
			public static int login_missingmessage = 2131099859;
			
			// aapt resource value: 0x7f0600ce
			public static int login_pass = 2131099854;
			
			// aapt resource value: 0x7f060150
			public static int login_passnumber = 2131099984;
			
			// aapt resource value: 0x7f0600cc
			public static int login_presstologin = 2131099852;
			
			// aapt resource value: 0x7f06013d
			public static int login_required = 2131099965;
			
			// aapt resource value: 0x7f0601f5
			public static int login_signoutconfirm = 2131100149;
			
			// aapt resource value: 0x7f0601f6
			public static int login_signoutsuccess = 2131100150;
			
			// aapt resource value: 0x7f0600cf
			public static int login_socialerror = 2131099855;
			
			// aapt resource value: 0x7f0600d0
			public static int login_socialsuccess = 2131099856;
			
			// aapt resource value: 0x7f0600d2
			public static int login_successmessage = 2131099858;
			
			// aapt resource value: 0x7f06019c
			public static int login_technogymapp = 2131100060;
			
			// aapt resource value: 0x7f06019e
			public static int login_technogymappaccount = 2131100062;
			
			// aapt resource value: 0x7f06019f
			public static int login_technogymlogoff = 2131100063;
			
			// aapt resource value: 0x7f0601a0
			public static int login_technogymlogoffsuccess = 2131100064;
			
			// aapt resource value: 0x7f06019d
			public static int login_technogymsuccess = 2131100061;
			
			// aapt resource value: 0x7f0600cd
			public static int login_user = 2131099853;
			
			// aapt resource value: 0x7f0601b7
			public static int logins = 2131100087;
			
			// aapt resource value: 0x7f06014b
			public static int logout = 2131099979;
			
			// aapt resource value: 0x7f06025c
			public static int main_rooster = 2131100252;
			
			// aapt resource value: 0x7f06025d
			public static int main_rooster_period = 2131100253;
			
			// aapt resource value: 0x7f06023f
			public static int makecallconformation = 2131100223;
			
			// aapt resource value: 0x7f0600c2
			public static int manage_branches = 2131099842;
			
			// aapt resource value: 0x7f0600c4
			public static int manage_interests = 2131099844;
			
			// aapt resource value: 0x7f060259
			public static int manage_interests_school = 2131100249;
			
			// aapt resource value: 0x7f0600c3
			public static int manage_login = 2131099843;
			
			// aapt resource value: 0x7f06009a
			public static int menu = 2131099802;
			
			// aapt resource value: 0x7f0600ba
			public static int menu_callingfailed = 2131099834;
			
			// aapt resource value: 0x7f06009c
			public static int menu_callus = 2131099804;
			
			// aapt resource value: 0x7f0600bd
			public static int menu_charsremaining = 2131099837;
			
			// aapt resource value: 0x7f0600bb
			public static int menu_createmailscreenfailed = 2131099835;
			
			// aapt resource value: 0x7f0600bc
			public static int menu_createmailsubject = 2131099836;
			
			// aapt resource value: 0x7f06009d
			public static int menu_emailus = 2131099805;
			
			// aapt resource value: 0x7f06009b
			public static int menu_options = 2131099803;
			
			// aapt resource value: 0x7f06009e
			public static int menu_visitwebsite = 2131099806;
			
			// aapt resource value: 0x7f0601d9
			public static int menu_website = 2131100121;
			
			// aapt resource value: 0x7f060253
			public static int messages_title = 2131100243;
			
			// aapt resource value: 0x7f060102
			public static int month_april = 2131099906;
			
			// aapt resource value: 0x7f060106
			public static int month_august = 2131099910;
			
			// aapt resource value: 0x7f06010a
			public static int month_december = 2131099914;
			
			// aapt resource value: 0x7f060100
			public static int month_february = 2131099904;
			
			// aapt resource value: 0x7f0600ff
			public static int month_january = 2131099903;
			
			// aapt resource value: 0x7f060105
			public static int month_july = 2131099909;
			
			// aapt resource value: 0x7f060104
			public static int month_june = 2131099908;
			
			// aapt resource value: 0x7f060101
			public static int month_march = 2131099905;
			
			// aapt resource value: 0x7f060103
			public static int month_may = 2131099907;
			
			// aapt resource value: 0x7f060109
			public static int month_november = 2131099913;
			
			// aapt resource value: 0x7f060108
			public static int month_october = 2131099912;
			
			// aapt resource value: 0x7f060107
			public static int month_september = 2131099911;
			
			// aapt resource value: 0x7f060036
			public static int naam = 2131099702;
			
			// aapt resource value: 0x7f060136
			public static int noappfoundfortype = 2131099958;
			
			// aapt resource value: 0x7f0600da
			public static int nopush_message = 2131099866;
			
			// aapt resource value: 0x7f0600d9
			public static int nopush_title = 2131099865;
			
			// aapt resource value: 0x7f06010e
			public static int nutricion_dairy = 2131099918;
			
			// aapt resource value: 0x7f06010b
			public static int nutricion_drinks = 2131099915;
			
			// aapt resource value: 0x7f060111
			public static int nutricion_fish = 2131099921;
			
			// aapt resource value: 0x7f06010d
			public static int nutricion_fruit = 2131099917;
			
			// aapt resource value: 0x7f06010f
			public static int nutricion_grain = 2131099919;
			
			// aapt resource value: 0x7f060110
			public static int nutricion_knollen = 2131099920;
			
			// aapt resource value: 0x7f060114
			public static int nutricion_nuts = 2131099924;
			
			// aapt resource value: 0x7f060113
			public static int nutricion_oil = 2131099923;
			
			// aapt resource value: 0x7f060112
			public static int nutricion_peul = 2131099922;
			
			// aapt resource value: 0x7f060116
			public static int nutricion_spices = 2131099926;
			
			// aapt resource value: 0x7f060115
			public static int nutricion_sweets = 2131099925;
			
			// aapt resource value: 0x7f06010c
			public static int nutricion_veggies = 2131099916;
			
			// aapt resource value: 0x7f06011a
			public static int nutricionfile_dairy = 2131099930;
			
			// aapt resource value: 0x7f060117
			public static int nutricionfile_drinks = 2131099927;
			
			// aapt resource value: 0x7f06011d
			public static int nutricionfile_fish = 2131099933;
			
			// aapt resource value: 0x7f060119
			public static int nutricionfile_fruit = 2131099929;
			
			// aapt resource value: 0x7f06011b
			public static int nutricionfile_grain = 2131099931;
			
			// aapt resource value: 0x7f06011c
			public static int nutricionfile_knollen = 2131099932;
			
			// aapt resource value: 0x7f060120
			public static int nutricionfile_nuts = 2131099936;
			
			// aapt resource value: 0x7f06011f
			public static int nutricionfile_oil = 2131099935;
			
			// aapt resource value: 0x7f06011e
			public static int nutricionfile_peul = 2131099934;
			
			// aapt resource value: 0x7f060122
			public static int nutricionfile_spices = 2131099938;
			
			// aapt resource value: 0x7f060121
			public static int nutricionfile_sweets = 2131099937;
			
			// aapt resource value: 0x7f060118
			public static int nutricionfile_veggies = 2131099928;
			
			// aapt resource value: 0x7f060202
			public static int open_lifefitnessapp = 2131100162;
			
			// aapt resource value: 0x7f06019b
			public static int open_technogymapp = 2131100059;
			
			// aapt resource value: 0x7f0601c2
			public static int options_makefavorite = 2131100098;
			
			// aapt resource value: 0x7f0601c3
			public static int options_makefavoritequestion = 2131100099;
			
			// aapt resource value: 0x7f0601c4
			public static int options_removefavorite = 2131100100;
			
			// aapt resource value: 0x7f0601c5
			public static int options_removefavoritequestion = 2131100101;
			
			// aapt resource value: 0x7f0601c1
			public static int options_shareitemwith = 2131100097;
			
			// aapt resource value: 0x7f0601ed
			public static int order = 2131100141;
			
			// aapt resource value: 0x7f0601f9
			public static int order_noentries = 2131100153;
			
			// aapt resource value: 0x7f0601ee
			public static int orderalert_title = 2131100142;
			
			// aapt resource value: 0x7f06026c
			public static int permission_agenda = 2131100268;
			
			// aapt resource value: 0x7f06026a
			public static int permission_damage = 2131100266;
			
			// aapt resource value: 0x7f06026b
			public static int permission_imageselect = 2131100267;
			
			// aapt resource value: 0x7f060267
			public static int permission_intro = 2131100263;
			
			// aapt resource value: 0x7f06026d
			public static int permission_location = 2131100269;
			
			// aapt resource value: 0x7f060152
			public static int personalcontact_body = 2131099986;
			
			// aapt resource value: 0x7f06014f
			public static int personalcontact_subject = 2131099983;
			
			// aapt resource value: 0x7f06016a
			public static int photochoose_choose = 2131100010;
			
			// aapt resource value: 0x7f06016b
			public static int photochoose_chosen = 2131100011;
			
			// aapt resource value: 0x7f060168
			public static int photochoose_question = 2131100008;
			
			// aapt resource value: 0x7f060169
			public static int photochoose_take = 2131100009;
			
			// aapt resource value: 0x7f0600a7
			public static int pickbranch = 2131099815;
			
			// aapt resource value: 0x7f0601fe
			public static int poll_request = 2131100158;
			
			// aapt resource value: 0x7f0601ff
			public static int poll_submit = 2131100159;
			
			// aapt resource value: 0x7f060200
			public static int poll_success = 2131100160;
			
			// aapt resource value: 0x7f0601fd
			public static int poll_title = 2131100157;
			
			// aapt resource value: 0x7f0601e9
			public static int products_category = 2131100137;
			
			// aapt resource value: 0x7f0601e7
			public static int products_subtitle = 2131100135;
			
			// aapt resource value: 0x7f0601e6
			public static int products_title = 2131100134;
			
			// aapt resource value: 0x7f0601e8
			public static int products_typeall = 2131100136;
			
			// aapt resource value: 0x7f06013b
			public static int pushmessage_receivedtitle = 2131099963;
			
			// aapt resource value: 0x7f06013f
			public static int register = 2131099967;
			
			// aapt resource value: 0x7f060142
			public static int register_login = 2131099970;
			
			// aapt resource value: 0x7f060141
			public static int register_question = 2131099969;
			
			// aapt resource value: 0x7f060143
			public static int registration_failed = 2131099971;
			
			// aapt resource value: 0x7f060144
			public static int registration_failedmessage = 2131099972;
			
			// aapt resource value: 0x7f06013c
			public static int registrations = 2131099964;
			
			// aapt resource value: 0x7f060156
			public static int registrations_overview = 2131099990;
			
			// aapt resource value: 0x7f0601a9
			public static int request = 2131100073;
			
			// aapt resource value: 0x7f0601ec
			public static int reservate = 2131100140;
			
			// aapt resource value: 0x7f06025b
			public static int rooster = 2131100251;
			
			// aapt resource value: 0x7f0601eb
			public static int search_placeholder = 2131100139;
			
			// aapt resource value: 0x7f06003b
			public static int section_about = 2131099707;
			
			// aapt resource value: 0x7f060221
			public static int section_board = 2131100193;
			
			// aapt resource value: 0x7f060039
			public static int section_contact = 2131099705;
			
			// aapt resource value: 0x7f060042
			public static int section_events = 2131099714;
			
			// aapt resource value: 0x7f060041
			public static int section_exercises = 2131099713;
			
			// aapt resource value: 0x7f060224
			public static int section_favorites = 2131100196;
			
			// aapt resource value: 0x7f06003d
			public static int section_instructors = 2131099709;
			
			// aapt resource value: 0x7f060222
			public static int section_jobs = 2131100194;
			
			// aapt resource value: 0x7f060038
			public static int section_lessons = 2131099704;
			
			// aapt resource value: 0x7f060223
			public static int section_locationfinder = 2131100195;
			
			// aapt resource value: 0x7f06003a
			public static int section_membership = 2131099706;
			
			// aapt resource value: 0x7f060037
			public static int section_news = 2131099703;
			
			// aapt resource value: 0x7f060043
			public static int section_partners = 2131099715;
			
			// aapt resource value: 0x7f06016d
			public static int section_personal = 2131100013;
			
			// aapt resource value: 0x7f06003e
			public static int section_photos = 2131099710;
			
			// aapt resource value: 0x7f06003c
			public static int section_social = 2131099708;
			
			// aapt resource value: 0x7f06003f
			public static int section_tests = 2131099711;
			
			// aapt resource value: 0x7f060040
			public static int section_tips = 2131099712;
			
			// aapt resource value: 0x7f060044
			public static int section_videos = 2131099716;
			
			// aapt resource value: 0x7f0600c5
			public static int select_interests = 2131099845;
			
			// aapt resource value: 0x7f06025a
			public static int select_interests_school = 2131100250;
			
			// aapt resource value: 0x7f0600c6
			public static int selected_branch = 2131099846;
			
			// aapt resource value: 0x7f0600a9
			public static int @set = 2131099817;
			
			// aapt resource value: 0x7f0600a8
			public static int settings = 2131099816;
			
			// aapt resource value: 0x7f06022d
			public static int share_app_error = 2131100205;
			
			// aapt resource value: 0x7f06022c
			public static int share_app_text = 2131100204;
			
			// aapt resource value: 0x7f060270
			public static int share_funeral = 2131100272;
			
			// aapt resource value: 0x7f0600e6
			public static int share_generic = 2131099878;
			
			// aapt resource value: 0x7f0601fb
			public static int share_jobs = 2131100155;
			
			// aapt resource value: 0x7f0600b9
			public static int share_sharewith = 2131099833;
			
			// aapt resource value: 0x7f060254
			public static int show_messages = 2131100244;
			
			// aapt resource value: 0x7f0601f4
			public static int showpdf_confirm = 2131100148;
			
			// aapt resource value: 0x7f060155
			public static int signup_alreadysignedup = 2131099989;
			
			// aapt resource value: 0x7f060154
			public static int signup_success = 2131099988;
			
			// aapt resource value: 0x7f06013a
			public static int startapp = 2131099962;
			
			// aapt resource value: 0x7f060035
			public static int status_bar_notification_info_overflow = 2131099701;
			
			// aapt resource value: 0x7f0601b8
			public static int synrgy_description = 2131100088;
			
			// aapt resource value: 0x7f0601a3
			public static int technogym_effectiveness = 2131100067;
			
			// aapt resource value: 0x7f0601a5
			public static int technogym_intro = 2131100069;
			
			// aapt resource value: 0x7f0601a4
			public static int technogym_lastactivity = 2131100068;
			
			// aapt resource value: 0x7f0601a1
			public static int technogym_weeklygoal = 2131100065;
			
			// aapt resource value: 0x7f0601a2
			public static int technogym_weeklylevel = 2131100066;
			
			// aapt resource value: 0x7f06005f
			public static int tests_advicelevel = 2131099743;
			
			// aapt resource value: 0x7f060060
			public static int tests_advicetitle = 2131099744;
			
			// aapt resource value: 0x7f06006c
			public static int tests_aerobezone = 2131099756;
			
			// aapt resource value: 0x7f06005c
			public static int tests_age = 2131099740;
			
			// aapt resource value: 0x7f0601ce
			public static int tests_aim = 2131100110;
			
			// aapt resource value: 0x7f0601cb
			public static int tests_bmi = 2131100107;
			
			// aapt resource value: 0x7f060054
			public static int tests_bmibtn = 2131099732;
			
			// aapt resource value: 0x7f06007e
			public static int tests_bmidisclaimer = 2131099774;
			
			// aapt resource value: 0x7f0601d3
			public static int tests_buildingmass = 2131100115;
			
			// aapt resource value: 0x7f060059
			public static int tests_calculatebmi = 2131099737;
			
			// aapt resource value: 0x7f06005e
			public static int tests_calculatehearthrate = 2131099742;
			
			// aapt resource value: 0x7f06006f
			public static int tests_calculatetreshold = 2131099759;
			
			// aapt resource value: 0x7f0601d2
			public static int tests_condition = 2131100114;
			
			// aapt resource value: 0x7f0601d5
			public static int tests_create = 2131100117;
			
			// aapt resource value: 0x7f060053
			public static int tests_fitness = 2131099731;
			
			// aapt resource value: 0x7f0601cc
			public static int tests_gender = 2131100108;
			
			// aapt resource value: 0x7f06007d
			public static int tests_genericdisclaimer = 2131099773;
			
			// aapt resource value: 0x7f060061
			public static int tests_heartgoal = 2131099745;
			
			// aapt resource value: 0x7f060055
			public static int tests_hearthratebtn = 2131099733;
			
			// aapt resource value: 0x7f06007f
			public static int tests_heartratedisclaimer = 2131099775;
			
			// aapt resource value: 0x7f060063
			public static int tests_heartstamina1 = 2131099747;
			
			// aapt resource value: 0x7f060064
			public static int tests_heartstamina2 = 2131099748;
			
			// aapt resource value: 0x7f060065
			public static int tests_heartstamina3 = 2131099749;
			
			// aapt resource value: 0x7f060062
			public static int tests_heartweightloss = 2131099746;
			
			// aapt resource value: 0x7f060057
			public static int tests_height = 2131099735;
			
			// aapt resource value: 0x7f060071
			public static int tests_incorrectage = 2131099761;
			
			// aapt resource value: 0x7f060072
			public static int tests_incorrectagedesc = 2131099762;
			
			// aapt resource value: 0x7f060075
			public static int tests_incorrectheight = 2131099765;
			
			// aapt resource value: 0x7f060076
			public static int tests_incorrectheightdesc = 2131099766;
			
			// aapt resource value: 0x7f060073
			public static int tests_incorrectweight = 2131099763;
			
			// aapt resource value: 0x7f060074
			public static int tests_incorrectweightdesc = 2131099764;
			
			// aapt resource value: 0x7f060070
			public static int tests_info = 2131099760;
			
			// aapt resource value: 0x7f06005a
			public static int tests_man = 2131099738;
			
			// aapt resource value: 0x7f06005d
			public static int tests_maxheartrate = 2131099741;
			
			// aapt resource value: 0x7f0601d6
			public static int tests_noschema = 2131100118;
			
			// aapt resource value: 0x7f0601cd
			public static int tests_proficiency = 2131100109;
			
			// aapt resource value: 0x7f0601cf
			public static int tests_proficiency_1 = 2131100111;
			
			// aapt resource value: 0x7f0601d0
			public static int tests_proficiency_2 = 2131100112;
			
			// aapt resource value: 0x7f0601d1
			public static int tests_proficiency_3 = 2131100113;
			
			// aapt resource value: 0x7f060077
			public static int tests_result1 = 2131099767;
			
			// aapt resource value: 0x7f060078
			public static int tests_result2 = 2131099768;
			
			// aapt resource value: 0x7f060079
			public static int tests_result3 = 2131099769;
			
			// aapt resource value: 0x7f06007a
			public static int tests_result4 = 2131099770;
			
			// aapt resource value: 0x7f06007b
			public static int tests_result5 = 2131099771;
			
			// aapt resource value: 0x7f06007c
			public static int tests_result6 = 2131099772;
			
			// aapt resource value: 0x7f0601d4
			public static int tests_selecttitle = 2131100116;
			
			// aapt resource value: 0x7f060056
			public static int tests_thresholdbtn = 2131099734;
			
			// aapt resource value: 0x7f060080
			public static int tests_tipsdisclaimer = 2131099776;
			
			// aapt resource value: 0x7f06006d
			public static int tests_treshold = 2131099757;
			
			// aapt resource value: 0x7f06006e
			public static int tests_tresholdnote = 2131099758;
			
			// aapt resource value: 0x7f060066
			public static int tests_tresholdtype = 2131099750;
			
			// aapt resource value: 0x7f060067
			public static int tests_tresholdtype1 = 2131099751;
			
			// aapt resource value: 0x7f060068
			public static int tests_tresholdtype2 = 2131099752;
			
			// aapt resource value: 0x7f060069
			public static int tests_tresholdtype3 = 2131099753;
			
			// aapt resource value: 0x7f06006a
			public static int tests_tresholdtype4 = 2131099754;
			
			// aapt resource value: 0x7f06006b
			public static int tests_tresholdtype5 = 2131099755;
			
			// aapt resource value: 0x7f060058
			public static int tests_weight = 2131099736;
			
			// aapt resource value: 0x7f06005b
			public static int tests_woman = 2131099739;
			
			// aapt resource value: 0x7f060097
			public static int tips_fitness = 2131099799;
			
			// aapt resource value: 0x7f060098
			public static int tips_food = 2131099800;
			
			// aapt resource value: 0x7f060099
			public static int tips_nutrition = 2131099801;
			
			// aapt resource value: 0x7f06026e
			public static int turn_on_location = 2131100270;
			
			// aapt resource value: 0x7f0600bf
			public static int unfold = 2131099839;
			
			// aapt resource value: 0x7f06025e
			public static int until = 2131100254;
			
			// aapt resource value: 0x7f06025f
			public static int unvalid_email = 2131100255;
			
			// aapt resource value: 0x7f0601bb
			public static int videochoose_choose = 2131100091;
			
			// aapt resource value: 0x7f0601bc
			public static int videochoose_chosen = 2131100092;
			
			// aapt resource value: 0x7f0601b9
			public static int videochoose_question = 2131100089;
			
			// aapt resource value: 0x7f0601ba
			public static int videochoose_take = 2131100090;
			
			// aapt resource value: 0x7f0601be
			public static int videochoose_wrongduration = 2131100094;
			
			// aapt resource value: 0x7f0601bd
			public static int videochoose_wrongfile = 2131100093;
			
			// aapt resource value: 0x7f0600ab
			public static int watchvideo = 2131099819;
			
			// aapt resource value: 0x7f0600b8
			public static int web_failedtoopen = 2131099832;
			
			// aapt resource value: 0x7f0601da
			public static int webbrowser_confirmcall = 2131100122;
			
			// aapt resource value: 0x7f0601a6
			public static int webbrowser_notelephone = 2131100070;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
