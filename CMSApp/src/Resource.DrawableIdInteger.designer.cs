#pragma warning disable 1591

namespace CMSApp {
	
	
	public partial class Resource {
		
		public partial class Drawable {
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			public const int ActivityLevelLayout = 2131427926;
			
			public const int BlackBarLayout = 2131427520;
			
			public const int BodyText = 2131427523;
			
			public const int Button = 2131427607;
			
			public const int ButtonLayout = 2131427532;
			
			public const int ButtonsLayout = 2131427911;
			
			public const int CardNumber = 2131427759;
			
			public const int CategoryText = 2131427526;
			
			public const int ClassBoardTitle = 2131427508;
			
			public const int CommentCounter = 2131427529;
			
			public const int CommentImage = 2131427528;
			
			public const int CommentLayout = 2131427511;
			
			public const int CommentText = 2131427513;
			
			public const int CommentsListview = 2131427538;
			
			public const int Content = 2131427636;
			
			public const int ContentLayout = 2131427856;
			
			public const int CounterLayout = 2131427847;
			
			public const int DateText = 2131427516;
			
			public const int EffectivenessLevelLayout = 2131427931;
			
			public const int ExtraFotoTextAdapter = 2131427545;
			
			public const int ExtraFotosText = 2131427521;
			
			public const int IconContainer = 2131427866;
			
			public const int IconLinear = 2131427867;
			
			public const int ImageLarge = 2131427576;
			
			public const int ImgContainer = 2131427575;
			
			public const int LayoutOther = 2131427492;
			
			public const int LayoutOwn = 2131427499;
			
			public const int LeftPanel = 2131427860;
			
			public const int LikeyCounter = 2131427531;
			
			public const int LikeyImage = 2131427530;
			
			public const int LikeyLayout = 2131427541;
			
			public const int LikeysListview = 2131427542;
			
			public const int ListLayout = 2131427827;
			
			public const int MagnifyImage = 2131427522;
			
			public const int MenuContainer = 2131427920;
			
			public const int MessagePanel = 2131427488;
			
			public const int MonthName = 2131427638;
			
			public const int NoLikeyLayout = 2131427539;
			
			public const int NoLikeys = 2131427540;
			
			public const int Number = 2131427757;
			
			public const int OpenAppButtonLayout = 2131427924;
			
			public const int PairLinear = 2131427870;
			
			public const int QRImage = 2131427834;
			
			public const int RightPanel = 2131427863;
			
			public const int ScrollView = 2131427635;
			
			public const int ScrollieBollie = 2131427640;
			
			public const int SectionName = 2131427645;
			
			public const int SendButton = 2131427537;
			
			public const int SendingLoadingBar = 2131427617;
			
			public const int SocialImage = 2131427546;
			
			public const int SocialName = 2131427512;
			
			public const int StartingAppProgressBar = 2131427458;
			
			public const int TextExtraLayout = 2131427525;
			
			public const int TextLabel = 2131427606;
			
			public const int TimeText = 2131427517;
			
			public const int TotalLayout = 2131427826;
			
			public const int ViewAppLoader = 2131427457;
			
			public const int action0 = 2131427872;
			
			public const int action_bar = 2131427432;
			
			public const int action_bar_activity_content = 2131427330;
			
			public const int action_bar_container = 2131427431;
			
			public const int action_bar_root = 2131427427;
			
			public const int action_bar_spinner = 2131427331;
			
			public const int action_bar_subtitle = 2131427401;
			
			public const int action_bar_title = 2131427400;
			
			public const int action_context_bar = 2131427433;
			
			public const int action_divider = 2131427876;
			
			public const int action_menu_divider = 2131427332;
			
			public const int action_menu_presenter = 2131427333;
			
			public const int action_mode_bar = 2131427429;
			
			public const int action_mode_bar_stub = 2131427428;
			
			public const int action_mode_close_button = 2131427402;
			
			public const int activity_chooser_view_content = 2131427403;
			
			public const int adjust_height = 2131427344;
			
			public const int adjust_width = 2131427345;
			
			public const int adlayout = 2131427654;
			
			public const int alertTitle = 2131427415;
			
			public const int always = 2131427392;
			
			public const int arrowright = 2131427510;
			
			public const int authorTextView = 2131427495;
			
			public const int auto = 2131427349;
			
			public const int availablePositionsLayout = 2131427842;
			
			public const int background = 2131427864;
			
			public const int backgroundItemImage = 2131427659;

			public const int backgroundimageview = 2131427451;
			
			public const int barAddress = 2131427577;
			
			public const int barEmail = 2131427586;
			
			public const int barPhone = 2131427582;
			
			public const int barTags = 2131427599;
			
			public const int barVisitingHours = 2131427594;
			
			public const int barWebsite = 2131427590;
			
			public const int beginning = 2131427390;
			
			public const int bgchatbox_bottom = 2131427497;
			
			public const int bgchatbox_top = 2131427493;
			
			public const int bodylayout = 2131427518;
			
			public const int bottom = 2131427359;
			
			public const int bottomImage = 2131427819;
			
			public const int bottommargin = 2131427700;
			
			public const int browseLayout = 2131427668;
			
			public const int btnAanmelden = 2131427474;
			
			public const int btnAanmeldingen = 2131427473;
			
			public const int btnActivation = 2131427718;
			
			public const int btnAddToCalendar = 2131427477;
			
			public const int btnAdvies = 2131427789;
			
			public const int btnApplyJob = 2131427476;
			
			public const int btnApplyJobVideo = 2131427475;
			
			public const int btnAskLogin = 2131427719;
			
			public const int btnAskPayment = 2131427693;
			
			public const int btnBackToMenu_Left = 2131427951;
			
			public const int btnBackToMenu_Right = 2131427950;
			
			public const int btnBereken = 2131427788;
			
			public const int btnBio = 2131427664;
			
			public const int btnBranch = 2131427704;
			
			public const int btnCalculateAerobe = 2131427808;
			
			public const int btnCalculateBMI = 2131427781;
			
			public const int btnCategory = 2131427709;
			
			public const int btnChooseBranch = 2131427955;
			
			public const int btnChooseLogin = 2131427957;
			
			public const int btnContinue = 2131427822;
			
			public const int btnCreateAccount = 2131427851;
			
			public const int btnDay = 2131427707;
			
			public const int btnExercises = 2131427679;
			
			public const int btnFacebook = 2131427913;
			
			public const int btnFilter = 2131427859;
			
			public const int btnForm = 2131427942;
			
			public const int btnForm_Left = 2131427943;
			
			public const int btnForm_Right = 2131427944;
			
			public const int btnGotoUrl = 2131427472;
			
			public const int btnHeartFemale = 2131427784;
			
			public const int btnHeartMale = 2131427783;
			
			public const int btnInAppLogOut = 2131427965;
			
			public const int btnInfo = 2131427461;
			
			public const int btnInterests = 2131427653;
			
			public const int btnLessonBrowseBack = 2131427669;
			
			public const int btnLessonBrowseDate = 2131427674;
			
			public const int btnLessonBrowseForward = 2131427675;
			
			public const int btnLog = 2131427849;
			
			public const int btnLogin = 2131427717;
			
			public const int btnLogin_Right = 2131427946;
			
			public const int btnLoginsList = 2131427948;
			
			public const int btnManageInterestZones = 2131427959;
			
			public const int btnMySchema = 2131427817;
			
			public const int btnOpenLFApp = 2131427845;
			
			public const int btnOptions = 2131427945;
			
			public const int btnOptions_Right = 2131427949;
			
			public const int btnOrder = 2131427887;
			
			public const int btnPreview = 2131427459;
			
			public const int btnPrivacyPolicy = 2131427963;
			
			public const int btnRemove = 2131427643;
			
			public const int btnReservate = 2131427677;
			
			public const int btnSave = 2131427940;
			
			public const int btnSearch = 2131427651;
			
			public const int btnSearchLesson = 2131427713;
			
			public const int btnSend = 2131427490;
			
			public const int btnSend_Right = 2131427952;
			
			public const int btnSet = 2131427649;
			
			public const int btnSetGoal = 2131427848;
			
			public const int btnSettings = 2131427941;
			
			public const int btnShare = 2131427939;
			
			public const int btnShareCancel = 2131427908;
			
			public const int btnShareSend = 2131427909;
			
			public const int btnShowMessages = 2131427961;
			
			public const int btnSig = 2131427608;
			
			public const int btnSignIn = 2131427850;
			
			public const int btnSignOut = 2131427947;
			
			public const int btnSite2 = 2131427463;
			
			public const int btnStartApp = 2131427449;
			
			public const int btnStopwatch = 2131427681;
			
			public const int btnStopwatchInterval1 = 2131427687;
			
			public const int btnStopwatchInterval2 = 2131427688;
			
			public const int btnStopwatchInterval30 = 2131427686;
			
			public const int btnStopwatchReset = 2131427685;
			
			public const int btnStopwatchStart = 2131427684;
			
			public const int btnSubscribe = 2131427652;
			
			public const int btnTemplateButton = 2131427912;
			
			public const int btnTestAnaerobe = 2131427802;
			
			public const int btnTestBMI = 2131427800;
			
			public const int btnTestHeart = 2131427801;
			
			public const int btnTipsFitness = 2131427813;
			
			public const int btnTipsGuidelines = 2131427815;
			
			public const int btnTipsNutrition = 2131427814;
			
			public const int btnTraining = 2131427712;
			
			public const int btnTresholdAdvice = 2131427809;
			
			public const int btnTresholdFemale = 2131427804;
			
			public const int btnTresholdMale = 2131427803;
			
			public const int btnTwitter = 2131427914;
			
			public const int btnUnfold = 2131427953;
			
			public const int btnUpload = 2131427612;
			
			public const int btnWatchVideo = 2131427471;
			
			public const int btnWorkoutSchema = 2131427816;
			
			public const int btnWorkouts = 2131427680;
			
			public const int buttonPanel = 2131427410;
			
			public const int buttonsHeader = 2131427470;
			
			public const int cancel_action = 2131427873;
			
			public const int carousselLayout = 2131427662;
			
			public const int center = 2131427360;
			
			public const int center_horizontal = 2131427361;
			
			public const int center_vertical = 2131427362;
			
			public const int chatIcon = 2131427478;
			
			public const int chatboxlistview = 2131427482;
			
			public const int checkbox = 2131427424;
			
			public const int chronometer = 2131427879;
			
			public const int classboarditemslistview = 2131427544;
			
			public const int classboardlistview = 2131427507;
			
			public const int clickLayout = 2131427671;
			
			public const int clip = 2131427397;
			
			public const int clip_horizontal = 2131427369;
			
			public const int clip_vertical = 2131427370;
			
			public const int collapseActionView = 2131427393;
			
			public const int com_facebook_body_frame = 2131427565;
			
			public const int com_facebook_button_xout = 2131427567;
			
			public const int com_facebook_login_activity_progress_bar = 2131427549;
			
			public const int com_facebook_picker_activity_circle = 2131427548;
			
			public const int com_facebook_picker_checkbox = 2131427551;
			
			public const int com_facebook_picker_checkbox_stub = 2131427555;
			
			public const int com_facebook_picker_divider = 2131427559;
			
			public const int com_facebook_picker_done_button = 2131427558;
			
			public const int com_facebook_picker_image = 2131427552;
			
			public const int com_facebook_picker_list_section_header = 2131427556;
			
			public const int com_facebook_picker_list_view = 2131427547;
			
			public const int com_facebook_picker_profile_pic_stub = 2131427553;
			
			public const int com_facebook_picker_row_activity_circle = 2131427550;
			
			public const int com_facebook_picker_search_text = 2131427564;
			
			public const int com_facebook_picker_title = 2131427554;
			
			public const int com_facebook_picker_title_bar = 2131427561;
			
			public const int com_facebook_picker_title_bar_stub = 2131427560;
			
			public const int com_facebook_picker_top_bar = 2131427557;
			
			public const int com_facebook_search_bar_view = 2131427563;
			
			public const int com_facebook_tooltip_bubble_view_bottom_pointer = 2131427569;
			
			public const int com_facebook_tooltip_bubble_view_text_body = 2131427568;
			
			public const int com_facebook_tooltip_bubble_view_top_pointer = 2131427566;
			
			public const int com_facebook_usersettingsfragment_login_button = 2131427572;
			
			public const int com_facebook_usersettingsfragment_logo_image = 2131427570;
			
			public const int com_facebook_usersettingsfragment_profile_name = 2131427571;
			
			public const int commentTextfield = 2131427535;
			
			public const int contactMainLayout = 2131427573;
			
			public const int contentFrame = 2131427968;
			
			public const int contentLayout = 2131427494;
			
			public const int contentPanel = 2131427416;
			
			public const int contentView = 2131427657;
			
			public const int controlslayout = 2131427616;
			
			public const int custom = 2131427422;
			
			public const int customPanel = 2131427421;
			
			public const int customformMain = 2131427614;
			
			public const int dark = 2131427350;
			
			public const int dateDay = 2131427628;
			
			public const int dateMonth = 2131427629;
			
			public const int dateTextView = 2131427498;
			
			public const int dateYear = 2131427630;
			
			public const int datelayout = 2131427515;
			
			public const int decor_content_parent = 2131427430;
			
			public const int default_activity_button = 2131427406;
			
			public const int description = 2131427836;
			
			public const int descriptionlabel = 2131427919;
			
			public const int design_bottom_sheet = 2131427619;
			
			public const int design_menu_item_action_area = 2131427626;
			
			public const int design_menu_item_action_area_stub = 2131427625;
			
			public const int design_menu_item_text = 2131427624;
			
			public const int design_navigation_view = 2131427623;
			
			public const int disableHome = 2131427378;
			
			public const int divider = 2131427775;
			
			public const int drawer = 2131427656;
			
			public const int drawerView = 2131427658;
			
			public const int edit_query = 2131427434;
			
			public const int edittext = 2131427489;
			
			public const int end = 2131427363;
			
			public const int end_padder = 2131427883;
			
			public const int enterAlways = 2131427352;
			
			public const int enterAlwaysCollapsed = 2131427353;
			
			public const int entryLayout = 2131427829;
			
			public const int exitUntilCollapsed = 2131427354;
			
			public const int expand_activities_button = 2131427404;
			
			public const int expanded_menu = 2131427423;
			
			public const int extraImagesLayout = 2131427527;
			
			public const int extralayout = 2131427524;
			
			public const int fill = 2131427371;
			
			public const int fill_horizontal = 2131427372;
			
			public const int fill_vertical = 2131427364;
			
			public const int @fixed = 2131427374;
			
			public const int gridView = 2131427660;
			
			public const int header1main = 2131427925;
			
			public const int headerimage = 2131427448;
			
			public const int home = 2131427334;
			
			public const int homeAsUp = 2131427379;
			
			public const int hybrid = 2131427339;
			
			public const int icon = 2131427408;
			
			public const int icon_only = 2131427346;
			
			public const int ifRoom = 2131427394;
			
			public const int image = 2131427405;
			
			public const int imageButton = 2131427605;
			
			public const int imageView1 = 2131427453;
			
			public const int imageView2 = 2131427751;
			
			public const int img1 = 2131427581;
			
			public const int img2 = 2131427584;
			
			public const int img3 = 2131427588;
			
			public const int img4 = 2131427592;
			
			public const int img5 = 2131427601;
			
			public const int imgBall = 2131427774;
			
			public const int imgBanner = 2131427918;
			
			public const int imgCurrentSmiley = 2131427743;
			
			public const int imgGreen1 = 2131427761;
			
			public const int imgOldSmiley = 2131427744;
			
			public const int imgOrange1 = 2131427763;
			
			public const int imgProfile = 2131427723;
			
			public const int imgRed1 = 2131427765;
			
			public const int imgRemove = 2131427644;
			
			public const int imgSmiley = 2131427754;
			
			public const int imgVisitingHours = 2131427597;
			
			public const int info = 2131427882;
			
			public const int input = 2131427610;
			
			public const int inputAgeHeart = 2131427785;
			
			public const int inputAgeTreshold = 2131427805;
			
			public const int inputEmail = 2131427891;
			
			public const int inputEmail2 = 2131427898;
			
			public const int inputHeightBMI = 2131427776;
			
			public const int inputName = 2131427889;
			
			public const int inputName2 = 2131427896;
			
			public const int inputPassword = 2131427716;
			
			public const int inputReward = 2131427901;
			
			public const int inputTelephone = 2131427893;
			
			public const int inputUser = 2131427715;
			
			public const int inputWeightBMI = 2131427777;
			
			public const int itemDiploma = 2131427750;
			
			public const int itemImage = 2131427503;
			
			public const int itemLesson = 2131427752;
			
			public const int itemLessonDetail = 2131427736;
			
			public const int itemLevel = 2131427753;
			
			public const int itemNotification = 2131427868;
			
			public const int itemSwitch = 2131427838;
			
			public const int itemText = 2131427504;
			
			public const int item_touch_helper_previous_elevation = 2131427329;
			
			public const int itemcontent = 2131427637;
			
			public const int itemsView = 2131427861;
			
			public const int large = 2131427398;
			
			public const int layout = 2131427641;
			
			public const int layoutButtonForms = 2131427604;
			
			public const int layoutButtons = 2131427663;
			
			public const int layoutbackground = 2131427865;
			
			public const int lblActive = 2131427762;
			
			public const int lblAddress = 2131427578;
			
			public const int lblAlmostExpired = 2131427764;
			
			public const int lblApprovedNumber = 2131427692;
			
			public const int lblBranch = 2131427956;
			
			public const int lblCardNo = 2131427760;
			
			public const int lblCashBack = 2131427699;
			
			public const int lblContactInfo = 2131427756;
			
			public const int lblContent = 2131427907;
			
			public const int lblDate = 2131427846;
			
			public const int lblExpired = 2131427766;
			
			public const int lblInAppLogout = 2131427966;
			
			public const int lblInterests = 2131427960;
			
			public const int lblLastDate = 2131427732;
			
			public const int lblLastLessonDate = 2131427746;
			
			public const int lblLatestTrainingOn = 2131427930;
			
			public const int lblLogin = 2131427958;
			
			public const int lblMessages = 2131427962;
			
			public const int lblName = 2131427927;
			
			public const int lblNumber = 2131427758;
			
			public const int lblOnHoldNumber = 2131427689;
			
			public const int lblOrderCount = 2131427886;
			
			public const int lblPendingNumber = 2131427690;
			
			public const int lblPrivacy = 2131427964;
			
			public const int lblStatus = 2131427697;
			
			public const int lblSubject = 2131427936;
			
			public const int lblText = 2131427738;
			
			public const int lblTitle = 2131427737;
			
			public const int lblTrainingEff = 2131427932;
			
			public const int lblTrainingStatus = 2131427933;
			
			public const int lblVisitingHours = 2131427595;
			
			public const int lblWebStore = 2131427698;
			
			public const int lblWeeklyActivityLevel = 2131427928;
			
			public const int lblWeeklyTarget = 2131427929;
			
			public const int leads = 2131427696;
			
			public const int left = 2131427365;
			
			public const int lessonAndPersonName = 2131427726;
			
			public const int lessonMain = 2131427725;
			
			public const int light = 2131427351;
			
			public const int likeyoption = 2131427534;
			
			public const int line1 = 2131427877;
			
			public const int line3 = 2131427881;
			
			public const int linear = 2131427450;
			
			public const int linearBranch = 2131427702;
			
			public const int linearCategory = 2131427708;
			
			public const int linearDay = 2131427705;
			
			public const int linearLayout = 2131427468;
			
			public const int linearLayout1 = 2131427456;
			
			public const int linearLayout10 = 2131427769;
			
			public const int linearLayout11 = 2131427772;
			
			public const int linearLayout2 = 2131427479;
			
			public const int linearLayout3 = 2131427580;
			
			public const int linearLayout4 = 2131427727;
			
			public const int linearLayout5 = 2131427730;
			
			public const int linearLayout6 = 2131427731;
			
			public const int linearLayout7 = 2131427739;
			
			public const int linearLayout7754645646 = 2131427768;
			
			public const int linearLayout8 = 2131427740;
			
			public const int linearLayout9 = 2131427888;
			
			public const int linearLesson = 2131427710;
			
			public const int linearPart = 2131427633;
			
			public const int linearText = 2131427631;
			
			public const int linearTextDate = 2131427627;
			
			public const int list = 2131427885;
			
			public const int listFilters = 2131427650;
			
			public const int listMode = 2131427376;
			
			public const int listView = 2131427469;
			
			public const int list_item = 2131427407;
			
			public const int listview = 2131427487;
			
			public const int loading = 2131427506;
			
			public const int loadingClassboard = 2131427543;
			
			public const int loadinglayout = 2131427505;
			
			public const int mainLayout = 2131427514;
			
			public const int mainProfile = 2131427722;
			
			public const int mainpanel = 2131427452;
			
			public const int map = 2131427858;
			
			public const int marker_progress = 2131427824;
			
			public const int media_actions = 2131427875;
			
			public const int messageTextView = 2131427496;
			
			public const int middle = 2131427391;
			
			public const int mini = 2131427373;
			
			public const int modpanel = 2131427464;
			
			public const int multiply = 2131427385;
			
			public const int navbar_bg = 2131427937;
			
			public const int navbar_logo = 2131427938;
			
			public const int navigation_header_container = 2131427622;
			
			public const int never = 2131427395;
			
			public const int none = 2131427340;
			
			public const int normal = 2131427341;
			
			public const int numericfield = 2131427837;
			
			public const int openappbtn = 2131427923;
			
			public const int overLayout = 2131427835;
			
			public const int parallax = 2131427357;
			
			public const int parentPanel = 2131427412;
			
			public const int personMain = 2131427745;
			
			public const int personName = 2131427728;
			
			public const int picker_subtitle = 2131427562;
			
			public const int picture = 2131427935;
			
			public const int pin = 2131427358;
			
			public const int pnlDetails = 2131427734;
			
			public const int pnlDiplomas = 2131427729;
			
			public const int pnlInfo = 2131427460;
			
			public const int pnlLessons = 2131427749;
			
			public const int pnlLevels = 2131427748;
			
			public const int pnlParts = 2131427733;
			
			public const int pnlPersonalInfo = 2131427755;
			
			public const int pnlPreview = 2131427462;
			
			public const int pnlSubs = 2131427767;
			
			public const int preview = 2131427613;
			
			public const int profileImageLeft = 2131427500;
			
			public const int profileImageRight = 2131427501;
			
			public const int profilesLayout = 2131427721;
			
			public const int progressBarHeaders = 2131427922;
			
			public const int progressBarHeadersLayout = 2131427921;
			
			public const int progress_circular = 2131427335;
			
			public const int progress_horizontal = 2131427336;
			
			public const int pushToggleButton = 2131427486;
			
			public const int radio = 2131427426;
			
			public const int reactionoption = 2131427533;
			
			public const int relativeLayout1 = 2131427491;
			
			public const int relativeLayoutId = 2131427519;
			
			public const int remainingSpace = 2131427862;
			
			public const int reservateLayout = 2131427676;
			
			public const int resultBackground = 2131427778;
			
			public const int right = 2131427366;
			
			public const int root = 2131427857;
			
			public const int satellite = 2131427342;
			
			public const int schoolIconLoader = 2131427823;
			
			public const int schoolListview = 2131427833;
			
			public const int schoolLocation = 2131427903;
			
			public const int schoolLogo = 2131427902;
			
			public const int schoolName = 2131427904;
			
			public const int screen = 2131427386;
			
			public const int scroll = 2131427355;
			
			public const int scrollIndicatorDown = 2131427420;
			
			public const int scrollIndicatorUp = 2131427417;
			
			public const int scrollView = 2131427418;
			
			public const int scrollView1 = 2131427574;
			
			public const int scrollable = 2131427375;
			
			public const int scrolllayout = 2131427844;
			
			public const int searchImage = 2131427831;
			
			public const int searchLayout = 2131427666;
			
			public const int searchView = 2131427830;
			
			public const int search_badge = 2131427436;
			
			public const int search_bar = 2131427435;
			
			public const int search_button = 2131427437;
			
			public const int search_close_btn = 2131427442;
			
			public const int search_edit_frame = 2131427438;
			
			public const int search_go_btn = 2131427444;
			
			public const int search_mag_icon = 2131427439;
			
			public const int search_plate = 2131427440;
			
			public const int search_src_text = 2131427441;
			
			public const int search_voice_btn = 2131427445;
			
			public const int select_dialog_listview = 2131427446;
			
			public const int sepEmail = 2131427589;
			
			public const int sepPhone = 2131427585;
			
			public const int sepTags = 2131427602;
			
			public const int sepVisitingHours = 2131427598;
			
			public const int sepWebsite = 2131427593;
			
			public const int separator = 2131427871;
			
			public const int separatorImage = 2131427647;
			
			public const int seperator = 2131427869;
			
			public const int shareMainLayout = 2131427905;
			
			public const int shareto_dialog_root = 2131427502;
			
			public const int shortcut = 2131427425;
			
			public const int showCustom = 2131427380;
			
			public const int showHome = 2131427381;
			
			public const int showTitle = 2131427382;
			
			public const int sidepiece = 2131427934;
			
			public const int small = 2131427399;
			
			public const int snackbar_action = 2131427621;
			
			public const int snackbar_text = 2131427620;
			
			public const int snap = 2131427356;
			
			public const int socialLoginMain = 2131427720;
			
			public const int spacer = 2131427411;
			
			public const int spacing = 2131427735;
			
			public const int spinner = 2131427609;
			
			public const int splashMain = 2131427917;
			
			public const int split_action_bar = 2131427337;
			
			public const int src_atop = 2131427387;
			
			public const int src_in = 2131427388;
			
			public const int src_over = 2131427389;
			
			public const int standard = 2131427347;
			
			public const int start = 2131427367;
			
			public const int status_bar_latest_event_content = 2131427874;
			
			public const int submit_area = 2131427443;
			
			public const int subtitle = 2131427509;
			
			public const int tabMode = 2131427377;
			
			public const int tableRow1 = 2131427655;
			
			public const int terrain = 2131427343;
			
			public const int text = 2131427611;
			
			public const int text2 = 2131427880;
			
			public const int textAddrCity = 2131427632;
			
			public const int textBranch = 2131427703;
			
			public const int textBrowseDate = 2131427673;
			
			public const int textCategory = 2131427646;
			
			public const int textChatboxSubtitle = 2131427485;
			
			public const int textChatboxTitle = 2131427484;
			
			public const int textDate = 2131427634;
			
			public const int textDay = 2131427706;
			
			public const int textDisclaimer = 2131427782;
			
			public const int textField = 2131427536;
			
			public const int textFieldShare = 2131427906;
			
			public const int textInfo = 2131427884;
			
			public const int textInfoTableHeart = 2131427791;
			
			public const int textInfoTableTreshold = 2131427810;
			
			public const int textInstructor = 2131427701;
			
			public const int textIntro = 2131427820;
			
			public const int textIntroLong = 2131427821;
			
			public const int textLastLevel = 2131427747;
			
			public const int textLayout = 2131427670;
			
			public const int textLesson = 2131427711;
			
			public const int textLessonsLocation = 2131427841;
			
			public const int textLessonsTime = 2131427840;
			
			public const int textLessonsTitle = 2131427839;
			
			public const int textLoader = 2131427825;
			
			public const int textLoading = 2131427465;
			
			public const int textLocation = 2131427661;
			
			public const int textLoginIntro = 2131427714;
			
			public const int textMax1 = 2131427793;
			
			public const int textMax2 = 2131427795;
			
			public const int textMax3 = 2131427797;
			
			public const int textMax4 = 2131427799;
			
			public const int textMax5 = 2131427812;
			
			public const int textMilli = 2131427683;
			
			public const int textMin1 = 2131427792;
			
			public const int textMin2 = 2131427794;
			
			public const int textMin3 = 2131427796;
			
			public const int textMin4 = 2131427798;
			
			public const int textMin5 = 2131427811;
			
			public const int textPositions = 2131427843;
			
			public const int textReps = 2131427639;
			
			public const int textResultBMI1 = 2131427779;
			
			public const int textResultBMI2 = 2131427780;
			
			public const int textResultHeart1 = 2131427786;
			
			public const int textResultHeart2 = 2131427787;
			
			public const int textResultTreshold1 = 2131427806;
			
			public const int textResultTreshold2 = 2131427807;
			
			public const int textSchedule = 2131427672;
			
			public const int textSearchIntro = 2131427828;
			
			public const int textSearchLong = 2131427832;
			
			public const int textSelection = 2131427648;
			
			public const int textSpacerNoButtons = 2131427419;
			
			public const int textSubtitle = 2131427481;
			
			public const int textTime = 2131427682;
			
			public const int textTitle = 2131427480;

			public const int textTop = 2131427642;
			
			public const int textView1 = 2131427467;
			
			public const int textView2 = 2131427790;
			
			public const int textView3 = 2131427695;
			
			public const int textView4 = 2131427691;
			
			public const int textView5 = 2131427694;
			
			public const int textsLayout = 2131427483;
			
			public const int time = 2131427878;
			
			public const int title = 2131427409;
			
			public const int title_template = 2131427414;
			
			public const int toolbarLayout = 2131427954;
			
			public const int top = 2131427368;
			
			public const int topImage = 2131427818;
			
			public const int topPanel = 2131427413;
			
			public const int touch_outside = 2131427618;
			
			public const int txtAction = 2131427899;
			
			public const int txtAddress = 2131427579;
			
			public const int txtAmount = 2131427853;
			
			public const int txtAppCode = 2131427455;
			
			public const int txtCal = 2131427855;
			
			public const int txtCharsLeft = 2131427910;
			
			public const int txtCode = 2131427741;
			
			public const int txtCredits = 2131427771;
			
			public const int txtDate = 2131427852;
			
			public const int txtDuration = 2131427854;
			
			public const int txtEMail = 2131427587;
			
			public const int txtEmail = 2131427890;
			
			public const int txtExpirationDate = 2131427773;
			
			public const int txtName = 2131427742;
			
			public const int txtPhone = 2131427892;
			
			public const int txtProfile = 2131427724;
			
			public const int txtReward = 2131427900;
			
			public const int txtSearch = 2131427667;
			
			public const int txtSite = 2131427591;
			
			public const int txtTags = 2131427600;
			
			public const int txtTel = 2131427583;
			
			public const int txtTipper = 2131427895;
			
			public const int txtTipperEmail = 2131427897;
			
			public const int txtTitle = 2131427615;
			
			public const int txtTitleTipper = 2131427894;
			
			public const int txtUsername = 2131427454;
			
			public const int txtValidity = 2131427770;
			
			public const int txtVisitingHours = 2131427596;
			
			public const int up = 2131427338;
			
			public const int useLogo = 2131427383;
			
			public const int videoButton = 2131427967;
			
			public const int videoImageContainer = 2131427678;
			
			public const int viewPager = 2131427665;
			
			public const int view_offset_helper = 2131427328;
			
			public const int webView = 2131427447;
			
			public const int webview = 2131427603;
			
			public const int webviewFacebook = 2131427915;
			
			public const int webviewTwitter = 2131427916;
			
			public const int wide = 2131427348;
			
			public const int widget28 = 2131427466;
			
			public const int withText = 2131427396;
			
			public const int wrap_content = 2131427384;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			public const int abc_config_activityDefaultDur = 2131165188;
			
			public const int abc_config_activityShortDur = 2131165189;
			
			public const int abc_max_action_buttons = 2131165187;
			
			public const int bottom_sheet_slide_duration = 2131165186;
			
			public const int cancel_button_image_alpha = 2131165190;
			
			public const int circular_indeterminent_interval = 2131165193;
			
			public const int design_snackbar_text_max_lines = 2131165185;
			
			public const int google_play_services_version = 2131165184;
			
			public const int progressbutton_indeterminent_interval = 2131165192;
			
			public const int status_bar_notification_info_maxnum = 2131165191;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
	}
}
#pragma warning restore 1591
