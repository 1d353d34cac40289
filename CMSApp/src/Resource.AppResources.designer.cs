// Resource ids of the app's own resources (Resources/layout, values, drawable, anim, raw), which
// the designer pieces of the first commit lack. Numbering continues each type's aapt range.
namespace CMSApp
{
	public partial class Resource
	{
		public partial class Animation
		{
			public const int appintro_logo_anim = 2130968596, appintro_pen = 2130968597, in_from_bottom = 2130968598, like_animation = 2130968599;
			public const int likey = 2130968600, stay = 2130968601;
		}
		public partial class Drawable
		{
			public const int Arrowhead_red_2 = 2130838278, Button_3a = 2130838279, Button_3b = 2130838280, ChatBubble_Speech = 2130838281;
			public const int ChatBubble_Triangle = 2130838282, E4E6E7_3 = 2130838283, E4E6E7_3c = 2130838284, Logo = 2130838285;
			public const int Menu = 2130838286, MenuButtonActiveBackground = 2130838287, QRCode = 2130838288, SegmentedControl_Left = 2130838289;
			public const int SegmentedControl_Right = 2130838290, SegmentedControl_Right_Selected = 2130838291, SplashLogoMiddleContainer = 2130838292, Sterdeel = 2130838293;
			public const int appintro_logo = 2130838294, appintro_pen = 2130838295, btn_default = 2130838296, btn_default_round = 2130838297;
			public const int button_default = 2130838298, button_flat = 2130838299, button_light = 2130838300, comment_icon = 2130838301;
			public const int drawable = 2130838302, face_01 = 2130838303, face_281 = 2130838304, face_480 = 2130838305;
			public const int face_78 = 2130838306, facebook = 2130838307, fav_selected = 2130838308, fav_unselected = 2130838309;
			public const int fblogin = 2130838310, gym3rdparties_lifefitness_flameicon = 2130838311, gymsyx_smiley1 = 2130838312, gymsyx_smiley2 = 2130838313;
			public const int gymsyx_smiley3 = 2130838314, gymsyx_smiley4 = 2130838315, home_list_bg = 2130838316, ic_comment_white_24dp = 2130838317;
			public const int ic_comments = 2130838318, ic_likes = 2130838319, ic_thumb_up_white_24dp = 2130838320, icon = 2130838321;
			public const int icon2 = 2130838322, icon3 = 2130838323, icon4 = 2130838324, image_icon = 2130838325;
			public const int leisurelogo = 2130838326, likey_small = 2130838327, linkedInlogin = 2130838328, logo_96x65 = 2130838329;
			public const int nav_item_icon_shop = 2130838330, navigation = 2130838331, notification = 2130838332, notification_food = 2130838333;
			public const int notification_spa = 2130838334, person_default1 = 2130838335, profile_pic = 2130838336, profile_save_disabled = 2130838337;
			public const int profile_save_enabled = 2130838338, rectangle_filled_rounded = 2130838339, rectangle_rounded = 2130838340, searchButtonImg = 2130838341;
			public const int splash_eenlogo = 2130838342, splash_portaal = 2130838343, splash_samsunggear = 2130838344, splash_sportcenterandvakantieresorts = 2130838345;
			public const int splash_vakantiedorp = 2130838346, splash_vakantiepark = 2130838347, splash_vakantieparkenlogo = 2130838348, textbox = 2130838349;
			public const int toppaddingsplash = 2130838350, twitter = 2130838351, twitterlogin = 2130838352, velriveldefaultportraitmale = 2130838353;
		}
		public partial class Id
		{
			public const int BackToTitleButton = 2131427969, BackToTitleButton_2 = 2131427970, CellArrow = 2131427971, CellDetail2 = 2131427972;
			public const int CellImageOverlayTextView2 = 2131427973, ChatMessagePost_LinearLayout = 2131427974, Comments_Image = 2131427975, ControlItems = 2131427976;
			public const int ControlTitle = 2131427977, FlyoutFragment_Container = 2131427978, FragContainer = 2131427979, ImageView1 = 2131427980;
			public const int ImgViewer = 2131427981, ListView01 = 2131427982, ListView1 = 2131427983, LoadingText = 2131427984;
			public const int LoginButton = 2131427985, M_TechnoGymContentActivity_Button_Start = 2131427986, M_TechnoGymContentActivity_Button_StartLayout = 2131427987, M_TechnoGymContentActivity_LogsListview = 2131427988;
			public const int M_TechnoGymContentActivity_ProgressBarWrapper = 2131427989, M_TechnoGymContentActivity_Swap_Element_LastTraining_placeholder = 2131427990, M_TechnoGymContentActivity_Swap_Element_Moves_placeholder = 2131427991, M_TechnoGymContentActivity_Swap_TextView_LastTrainingTargetOutcomeDescription = 2131427992;
			public const int M_TechnoGymContentActivity_Swap_TextView_LastTrainingTitle = 2131427993, M_TechnoGymContentActivity_Swap_TextView_MovesNumber = 2131427994, M_TechnoGymContentActivity_Swap_TextView_MovesSection = 2131427995, M_TechnoGymContentActivity_Swap_TextView_TitileTwo = 2131427996;
			public const int M_TechnoGymContentActivity_Swap_TextView_Username = 2131427997, M_TechnoGymContentActivity_ViewPager = 2131427998, M_TechnoGymLogActivity_ListItem_ColorView = 2131427999, M_TechnoGymLogActivity_ListItem_Date = 2131428000;
			public const int M_TechnoGymLogActivity_ListItem_Icon = 2131428001, M_TechnoGymLogActivity_ListItem_Text = 2131428002, M_TechnoGymLogActivity_ListItem_Title = 2131428003, MainGrid = 2131428004;
			public const int MenuLayout = 2131428005, MenuListLayout = 2131428006, MenuPanel = 2131428007, MoreContainer = 2131428008;
			public const int MoreListView = 2131428009, MoreListViewFooter = 2131428010, NotLoginButton = 2131428011, OpenButton = 2131428012;
			public const int Publish_Date = 2131428013, RltGallery = 2131428014, StartAppButton = 2131428015, StartAppHeader = 2131428016;
			public const int Text1 = 2131428017, Text2 = 2131428018, TextboxInput = 2131428019, TitlebarButton_Forms = 2131428020;
			public const int ViewMainGridView = 2131428021, ViewMenu = 2131428022, WebView1 = 2131428023, WebViewContent = 2131428024;
			public const int activatepasscode_btn = 2131428025, appointment_date = 2131428026, appointment_employee = 2131428027, appointment_name = 2131428028;
			public const int body = 2131428029, btn1 = 2131428030, btn2 = 2131428031, btn3 = 2131428032;
			public const int btnBegin = 2131428033, btnBrowseExercise = 2131428034, btnChatGroup_V2 = 2131428035, btnMap = 2131428036;
			public const int btnMinus = 2131428037, btnMyWorkout = 2131428038, btnNext = 2131428039, btnNoticeAccepted = 2131428040;
			public const int btnPlaceOrder = 2131428041, btnPrev = 2131428042, btnReset = 2131428043, btnSavedWorkouts = 2131428044;
			public const int btnSocial1 = 2131428045, btnSocial2 = 2131428046, btnStart = 2131428047, btn_ClassBoardDetail_CommentLayout = 2131428048;
			public const int btn_ClassBoardDetail_Fab = 2131428049, btn_ClassBoardDetail_Likeys = 2131428050, btn_ClassBoardDetail_MultipleImagesLayout = 2131428051, btn_ClassBoardDetail_Reactions = 2131428052;
			public const int btn_ClassBoardDetail_Send = 2131428053, btn_ClassBoardDetail_StarsLayout = 2131428054, but_login = 2131428055, buttonExercises = 2131428056;
			public const int buttonProgramms = 2131428057, buttonSend = 2131428058, buttonStopwatch = 2131428059, buttonUploadImage = 2131428060;
			public const int button_branch = 2131428061, button_childdata_edit = 2131428062, button_childs = 2131428063, button_login = 2131428064;
			public const int button_logout = 2131428065, button_terms = 2131428066, commentListView = 2131428067, comments = 2131428068;
			public const int container = 2131428069, container_Comments = 2131428070, container_Likes = 2131428071, content_container = 2131428072;
			public const int contentdetail_favoritibutton = 2131428073, contentdetail_favoritibutton1 = 2131428074, contentdetail_favoritibutton2 = 2131428075, contentdetail_favoritibutton3 = 2131428076;
			public const int contentdetail_infobutton = 2131428077, contentdetail_infoimg = 2131428078, contentdetail_insuranceSAFschadeButton = 2131428079, contentdetail_titelbuttonbar = 2131428080;
			public const int contentdetail_webview = 2131428081, contentdetail_webview_text = 2131428082, contentdetail_youtube_button = 2131428083, contentview = 2131428084;
			public const int courseDate = 2131428085, default_listitem_onerow_title = 2131428086, desc1 = 2131428087, desc1_multipleparticipants = 2131428088;
			public const int desc2 = 2131428089, divider_line = 2131428090, editTextField = 2131428091, edittext_email = 2131428092;
			public const int edittext_password = 2131428093, emptyView = 2131428094, emptyView_TextView = 2131428095, filterBtn = 2131428096;
			public const int formBtn = 2131428097, formLoader = 2131428098, formPanel = 2131428099, formSignatureBtn = 2131428100;
			public const int fragmentContainer = 2131428101, frameHeader = 2131428102, groupItemBottomStrip = 2131428103, gymLifeFitnessContent_DateTv = 2131428104;
			public const int gymLifeFitnessContent_LifeFitnessBtn = 2131428105, gymLifeFitnessContent_logActBtn = 2131428106, gymLifeFitnessContent_setGoalBtn = 2131428107, gym_home_button1 = 2131428108;
			public const int gym_home_button2 = 2131428109, gym_home_button3 = 2131428110, gymsyx_berekenbtn = 2131428111, gymsyx_btnMan = 2131428112;
			public const int gymsyx_btnVrouw = 2131428113, gymsyx_gewichtinput = 2131428114, gymsyx_headertag = 2131428115, gymsyx_leeftijdinput = 2131428116;
			public const int gymsyx_lengtedinput = 2131428117, gymsyx_level_code = 2131428118, gymsyx_level_name = 2131428119, gymsyx_level_smiley = 2131428120;
			public const int gymsyx_moreinformation = 2131428121, gymsyx_personactivity_diplomapanel = 2131428122, gymsyx_personactivity_lastlesson_value = 2131428123, gymsyx_personactivity_lessons_panel = 2131428124;
			public const int gymsyx_personactivity_levelslabel = 2131428125, gymsyx_personactivity_levelspanel = 2131428126, gymsyx_personactivity_namelabel = 2131428127, gymsyx_personactivity_photo = 2131428128;
			public const int gymsyx_result_anaeroberaakblok1 = 2131428129, gymsyx_result_anaeroberaakblok2 = 2131428130, gymsyx_result_bmi = 2131428131, gymsyx_result_bmi_meter = 2131428132;
			public const int gymsyx_result_bmi_text = 2131428133, gymsyx_result_calc_heartmax = 2131428134, gymsyx_result_headertag = 2131428135, gymsyx_result_row10content = 2131428136;
			public const int gymsyx_result_row1content = 2131428137, gymsyx_result_row2content = 2131428138, gymsyx_result_row3content = 2131428139, gymsyx_result_row4content = 2131428140;
			public const int gymsyx_result_row5content = 2131428141, gymsyx_result_row6content = 2131428142, gymsyx_result_row7content = 2131428143, gymsyx_result_row8content = 2131428144;
			public const int gymsyx_result_row9content = 2131428145, hasdiscussionLayout = 2131428146, icon_container = 2131428147, icon_container_bg = 2131428148;
			public const int icon_container_flat = 2131428149, icon_container_ios = 2131428150, imagePreview = 2131428151, imageViewIcon = 2131428152;
			public const int image_user = 2131428153, imageview_launchQRCodeScanner = 2131428154, imgCalendar = 2131428155, imgComments = 2131428156;
			public const int imgItem = 2131428157, imgLikeStars = 2131428158, imgLogo = 2131428159, imgMap = 2131428160;
			public const int imgMidLogo = 2131428161, imgPen = 2131428162, imgProfilePicture = 2131428163, imgSend = 2131428164;
			public const int imgTab = 2131428165, img_SocialChatComment_V2 = 2131428166, img_SocialChatComment_V2_Own = 2131428167, inAppSearch_layout_load = 2131428168;
			public const int inAppSearch_listview_schoolResults = 2131428169, inAppSearch_progressBar = 2131428170, inAppSearch_textView_intro = 2131428171, inAppSearch_textView_introText = 2131428172;
			public const int inAppSearch_topBar = 2131428173, instructor = 2131428174, label = 2131428175, label_login = 2131428176;
			public const int label_messages = 2131428177, layCommentList = 2131428178, layoutLessonBrowse = 2131428179, layoutLessonBrowseDatePicker = 2131428180;
			public const int layoutPlaceOrder = 2131428181, layout_for_schoolListItem = 2131428182, layout_for_searchlistItem = 2131428183, lbHeaderText = 2131428184;
			public const int lbStopwatchMilli = 2131428185, lbStopwatchTime = 2131428186, lblCategory = 2131428187, lblInfoFormTitle = 2131428188;
			public const int lblMultipleImages = 2131428189, lblNoData = 2131428190, lblTab = 2131428191, lblTime = 2131428192;
			public const int lbl_0_comments = 2131428193, lbl_0_likeys = 2131428194, lbl_ClassBoardDetail_date = 2131428195, lessonDetailPanel = 2131428196;
			public const int lessonLevelsPanel = 2131428197, lessonName = 2131428198, levelDetailText = 2131428199, levelImageLast = 2131428200;
			public const int levelImageOld = 2131428201, levelLessonID = 2131428202, levelLessonTitle = 2131428203, levelName = 2131428204;
			public const int lifeFitnessStatisticsMeterLayout = 2131428205, likeys = 2131428206, lineLay_ClassBoard_Logo = 2131428207, lineLay_SocialChatComment_V2 = 2131428208;
			public const int lineLay_SocialChatComment_V2_Back = 2131428209, lineLay_SocialChatComment_V2_Own = 2131428210, lineLay_SocialChatComment_V2_Wrapper = 2131428211, linearLayLikeList = 2131428212;
			public const int linear_contact_row = 2131428213, linear_rowcontent = 2131428214, link_messages = 2131428215, listDir = 2131428216;
			public const int listViewLikeys = 2131428217, listview_Generic_ListView = 2131428218, loadingText = 2131428219, login_btn = 2131428220;
			public const int logincontent = 2131428221, logoImage = 2131428222, lstEventList = 2131428223, lstList_ClassBoard = 2131428224;
			public const int lstZonesForTourism = 2131428225, lv = 2131428226, lytContentContainer = 2131428227, lytPressable = 2131428228;
			public const int mainImage = 2131428229, middleImage = 2131428230, more_pictures_label = 2131428231, noResultsTextView = 2131428232;
			public const int notImg = 2131428233, partner_section_homeTitle = 2131428234, profilesGrid = 2131428235, progressBar1 = 2131428236;
			public const int progress_layout = 2131428237, question = 2131428238, register_btn = 2131428239, result_image = 2131428240;
			public const int rg_ClassBoardDetail_choice = 2131428241, schooltItem_imageView_logo = 2131428242, schooltItem_textView_location = 2131428243, schooltItem_textView_title = 2131428244;
			public const int searchActivity_imageview_btnSearch_homeActivity = 2131428245, searchActivity_textview_homeActivity = 2131428246, searchBar = 2131428247, separator_vertical = 2131428248;
			public const int serverListSearchbar = 2131428249, serverListSearchbarLL = 2131428250, serverListView = 2131428251, shading = 2131428252;
			public const int share_charsremaining = 2131428253, share_dialog_accountType = 2131428254, share_dialog_button_cancel = 2131428255, share_dialog_button_post = 2131428256;
			public const int share_dialog_entry = 2131428257, share_dialog_link = 2131428258, smallImage = 2131428259, specialImageItem = 2131428260;
			public const int superschwimKidsContent = 2131428261, svFilter = 2131428262, switch_connected = 2131428263, textViewFooter = 2131428264;
			public const int textView_Generic_HeaderFilter = 2131428265, text_comment = 2131428266, text_description = 2131428267, text_logout = 2131428268;
			public const int text_name = 2131428269, text_top = 2131428270, textview_description = 2131428271, toolbarx = 2131428272;
			public const int trainerName = 2131428273, tvHeader1 = 2131428274, tvHeader2 = 2131428275, tvLoadingItems = 2131428276;
			public const int tv_hour = 2131428277, txtBrowseDate = 2131428278, txtCurrentSchedule = 2131428279, txtDateRange = 2131428280;
			public const int txtDescription = 2131428281, txtEmptyList = 2131428282, txtEvDay = 2131428283, txtEvMonth = 2131428284;
			public const int txtEvYear = 2131428285, txtEventDetails = 2131428286, txtImgLbl = 2131428287, txtIntro = 2131428288;
			public const int txtItem = 2131428289, txtJobDescription = 2131428290, txtJobExpires = 2131428291, txtJobTitle = 2131428292;
			public const int txtLoaded = 2131428293, txtLoading = 2131428294, txtNoCustomers = 2131428295, txtProductDescription = 2131428296;
			public const int txtProfileName = 2131428297, txtPublicationId = 2131428298, txtSectionTitle = 2131428299, txtSyxWelcomeBack = 2131428300;
			public const int txtTextSubTitle = 2131428301, txtTextTitle = 2131428302, txtTicketsOrderd = 2131428303, txtTipperExtraInfo = 2131428304;
			public const int txtUitgever = 2131428305, txtView_ClassBoard_Empty = 2131428306, txtView_ClassBoard_Title = 2131428307, txtWoonplaats = 2131428308;
			public const int txt_Chat_Groupitem_V2_Description = 2131428309, txt_Chat_Groupitem_V2_Name = 2131428310, txt_ClassBoardDetail_Field_0_message = 2131428311, txt_SocialChatComment_V2_Message = 2131428312;
			public const int txt_SocialChatComment_V2_Name = 2131428313, txt_SocialChatComment_V2_Time = 2131428314, txt_title = 2131428315, userLikey = 2131428316;
			public const int vgEventItem = 2131428317, vgEvents = 2131428318, webView1 = 2131428319, webViewSocial1 = 2131428320;
			public const int wrapper_Chat_Groupitem_V2 = 2131428321;
		}
		public partial class Layout
		{
			public const int AppStarterActivity = 2130903246, App_Buttonbar = 2130903247, ContentList = 2130903248, Content_GymLessonSignupOverviewActivity = 2130903249;
			public const int Content_GymLifeFitness = 2130903250, DefaultLayout_Form = 2130903251, EventPerDate = 2130903252, EventsListItem = 2130903253;
			public const int FavoritesLayout = 2130903254, FavoritesSection = 2130903255, FlyoutLayout = 2130903256, G_DetailPageHTML = 2130903257;
			public const int G_ExerciseHome = 2130903258, G_ListView = 2130903259, G_ListViewItem = 2130903260, GenericListItem = 2130903261;
			public const int GymExerciseHomeTemplate = 2130903262, GymHomeTemplate = 2130903263, GymLessonSignupOverviewActivity_Cell = 2130903264, GymLessonSignupOverviewActivity_Cellmultipleparticipants = 2130903265;
			public const int GymPersonalInfoTemplate = 2130903266, GymStopwatch = 2130903267, GymSynrgy360 = 2130903268, GymSyxLessonActivity = 2130903269;
			public const int GymSyxLessonActivity_DescriptionRow = 2130903270, GymSyxLessonActivity_ResultRow = 2130903271, GymSyx_Home = 2130903272, GymSyx_ProfileCell = 2130903273;
			public const int GymTestsHome = 2130903274, GymTipsListScreenTemplate = 2130903275, Gym_Appointment_CellView = 2130903276, InAppIntroScreen = 2130903277;
			public const int InfoFormActivity = 2130903278, InterestZonesActivity = 2130903279, ItemFormControl_Button = 2130903280, ItemFormControl_ComboBox = 2130903281;
			public const int ItemFormControl_CommentBox = 2130903282, ItemFormControl_ImageUpload = 2130903283, ItemFormControl_SignatureButton = 2130903284, ItemFormControl_TextBox = 2130903285;
			public const int ItemFormControl_TextDescription = 2130903286, ItemFormControl_TextTitle = 2130903287, ItemFormControl_VideoUpload = 2130903288, ListItem = 2130903289;
			public const int ListItem_Greyed = 2130903290, ListTextCell = 2130903291, List_Chat_GroupitemV2 = 2130903292, List_SocialChatComment_V2_Item = 2130903293;
			public const int ListviewLayout = 2130903294, M_TechnoGymContentActivity = 2130903295, M_TechnoGymContentActivity_ActivityStream_ListItem = 2130903296, M_TechnoGymContentActivity_ScrollViewItem_One = 2130903297;
			public const int M_TechnoGymContentActivity_ScrollViewItem_Two = 2130903298, MapView = 2130903299, MenuView = 2130903300, MobMenuGallaryItem = 2130903301;
			public const int MobMenuOptionsItem = 2130903302, MoreActivity = 2130903303, OnlineAfsprakenActivity = 2130903304, PersonalInfoLayout = 2130903305;
			public const int PlainInterestZonesActivity = 2130903306, PollActivity = 2130903307, RequestAppId = 2130903308, SectionHeader = 2130903309;
			public const int ShareActivity = 2130903310, SocialMedia = 2130903311, SplashScreen = 2130903312, UserSettings = 2130903313;
			public const int View_ClassBoard_Main = 2130903314, WebviewScreenTemplate = 2130903315, activity_ClassBoardDetail = 2130903316, activity_chat_box = 2130903317;
			public const int activity_generic_list = 2130903318, assortimant_vc = 2130903319, button_login_social3 = 2130903320, classboardItems_row = 2130903321;
			public const int contentdetail = 2130903322, gallery_item = 2130903323, gymsyx_anaeroact = 2130903324, gymsyx_anaeroadviceact = 2130903325;
			public const int gymsyx_bmiact = 2130903326, gymsyx_heartact = 2130903327, gymsyx_heartadviceact = 2130903328, gymsyx_personactivity = 2130903329;
			public const int gymsyx_personactivity_diploma = 2130903330, gymsyx_personactivity_lesson = 2130903331, gymsyx_personactivity_level = 2130903332, inAppSearch = 2130903333;
			public const int interest_zones_item = 2130903334, layout_standard_privacynotice_view = 2130903335, layout_toolbar = 2130903336, layout_toolbar3 = 2130903337;
			public const int list_item_v10_news1 = 2130903338, list_item_v11_news2 = 2130903339, list_item_v12_news3 = 2130903340, list_item_v14_generic_listitem = 2130903341;
			public const int list_item_v14_obvivan_job = 2130903342, list_item_v15_lesson = 2130903343, list_item_v1_event = 2130903344, list_item_v23_core_location_resourcelist = 2130903345;
			public const int list_item_v24_exercise = 2130903346, list_item_v25_exercise_milato = 2130903347, list_item_v28_product_order_items = 2130903348, list_item_v2_event = 2130903349;
			public const int list_item_v36_content_rows_layout = 2130903350, list_item_v38_media = 2130903351, list_item_v3_event = 2130903352, list_item_v5_Info = 2130903353;
			public const int list_item_v6_eekhoorn = 2130903354, list_item_v7 = 2130903355, list_item_v8 = 2130903356, listitem_acentbg = 2130903357;
			public const int listitem_hinttext = 2130903358, main = 2130903359, mob_mgn_options_item = 2130903360, myGenericListLayout = 2130903361;
			public const int myGenericListViewItem = 2130903362, panelswipeactivity = 2130903363, row_classboard = 2130903364, row_comment = 2130903365;
			public const int row_like = 2130903366, row_menu_grid = 2130903367, row_menu_list = 2130903368, row_menu_list_more = 2130903369;
			public const int schooltItemView = 2130903370, simple_list_item_share = 2130903371, tab_item = 2130903372, tab_item_dark = 2130903373;
			public const int technogram_mainview = 2130903374, view_celldarkaligned = 2130903375, view_celldetailview2 = 2130903376, view_simple_list_view = 2130903377;
		}
		public partial class Raw
		{
			public const int sound1 = 2131034128;
		}
		public partial class String
		{
			public const int AddImage = 2131100300, AddImageTitle = 2131100301, AddVideo = 2131100302, AddVideoTitle = 2131100303;
			public const int Add_appointment_to_calendar = 2131100304, AlertLogInShowSocialProfile = 2131100305, Alert_Message_ApplicationInstalled = 2131100306, Alert_PositiveButton_InstallApp = 2131100307;
			public const int Alert_Title_ApplicationInstalled = 2131100308, All_Label = 2131100309, Base_Text_Loading = 2131100310, Cancel = 2131100311;
			public const int CannotOpenBrowser = 2131100312, CannotOpenReader = 2131100313, ClearImage = 2131100314, ClearVideo = 2131100315;
			public const int Company = 2131100316, Congratulations = 2131100317, DeleteItemFavMessage = 2131100318, DeleteItemFavSuccess = 2131100319;
			public const int DeleteItemFavTitle = 2131100320, DialPhoneNumber = 2131100321, Download = 2131100322, Email = 2131100323;
			public const int ErrorA_FetchingData = 2131100324, ErrorA_SendingMessage = 2131100325, ErrorLoadingData = 2131100326, FavoritesSendMailSubject = 2131100327;
			public const int FavoritesSendMailText = 2131100328, Filter = 2131100329, FilterBtn = 2131100330, FirstName = 2131100331;
			public const int FormatNumberWrong = 2131100332, GPSDisabledMessage = 2131100333, GeneralError = 2131100334, GymNHNNoAppointmentsPlanned = 2131100335;
			public const int GymPersonalInfoLoadingFailed = 2131100336, GymStringRequestBodyBlock = 2131100337, GymStringRequestBodyHoliday = 2131100338, GymStringServiceRequest = 2131100339;
			public const int GymTips_FitnessTemplate = 2131100340, GymTips_ItemEightyTwentyRule = 2131100341, GymTips_ItemFoodPreparation = 2131100342, GymTips_ItemHowToGetStarted = 2131100343;
			public const int GymTips_ItemIfFeelingHungry = 2131100344, GymTips_ItemIfYouDoNotLikeFood1 = 2131100345, GymTips_ItemIfYouDoNotLikeFood2 = 2131100346, GymTips_ItemIfYouTravelAbroadForBusiness = 2131100347;
			public const int GymTips_ItemNutritionalMyths = 2131100348, GymTips_ItemPostWorkout = 2131100349, GymTips_ItemPreWorkout = 2131100350, GymTips_ItemSnacks = 2131100351;
			public const int GymTips_ItemWhenYouDoNotHaveMuchEnergy = 2131100352, GymTips_NutritionTemplate = 2131100353, GymTips_TemplateEightyTwentyRule = 2131100354, GymTips_TemplateFoodPreparation = 2131100355;
			public const int GymTips_TemplateHowToGetStarted = 2131100356, GymTips_TemplateIfFeelingHungry = 2131100357, GymTips_TemplateIfYouDoNotLikeFood1 = 2131100358, GymTips_TemplateIfYouDoNotLikeFood2 = 2131100359;
			public const int GymTips_TemplateIfYouTravelAbroadForBusiness = 2131100360, GymTips_TemplateNutritionalMyths = 2131100361, GymTips_TemplatePostWorkout = 2131100362, GymTips_TemplatePreWorkout = 2131100363;
			public const int GymTips_TemplateSnacks = 2131100364, GymTips_TemplateWhenYouDoNotHaveMuchEnergy = 2131100365, HintMessage = 2131100366, HintTitle = 2131100367;
			public const int Home_FilterCategory_Show_All_Categories = 2131100368, ImageSelected = 2131100369, Ja = 2131100370, Label_ErrorSending = 2131100371;
			public const int Label_FillInTheFields = 2131100372, Label_ListEmpty = 2131100373, Label_Send = 2131100374, LastName = 2131100375;
			public const int Loading = 2131100376, M_Account_Toast_Success_LoggedOut = 2131100377, M_Main_Toast_NoIntenetConnection = 2131100378, Message_Gym_login_now = 2131100379;
			public const int MyComment = 2131100380, NetworkError = 2131100381, No = 2131100382, OK = 2131100383;
			public const int Ok = 2131100384, OrderPlace_EmailSent = 2131100385, PersonalInfo = 2131100386, PersonalInfoBlock = 2131100387;
			public const int PersonalInfoCreditDescr = 2131100388, PersonalInfoHoliday = 2131100389, PersonalInfoLblCity = 2131100390, PersonalInfoLblEmail = 2131100391;
			public const int PersonalInfoLblMemberNo = 2131100392, PersonalInfoLblName = 2131100393, PersonalInfoLogOut = 2131100394, PersonalInfoLogin = 2131100395;
			public const int PersonalInfoNoCreditText = 2131100396, PhoneNumber = 2131100397, PlaceOrder_Description = 2131100398, PlaceOrder_HowMuch = 2131100399;
			public const int PlaceOrder_OrderTitle = 2131100400, Select = 2131100401, SelectOtherVideo = 2131100402, ShowAll = 2131100403;
			public const int StartApp = 2131100404, SyxLoggedOut = 2131100405, SyxLogoutConfirmMsg = 2131100406, TimeoutError = 2131100407;
			public const int Titles_UploadVideoCV = 2131100408, VideoMessage = 2131100409, VideoSelected = 2131100410, VideoTooLong = 2131100411;
			public const int WebMemberLogin_Error = 2131100412, WebMemberLogin_ErrorBadLogin = 2131100413, WebMemberLogin_OK = 2131100414, WrongPasswordOrUsername = 2131100415;
			public const int Yes = 2131100416, account_login_before_message = 2131100417, account_login_before_no = 2131100418, account_login_before_yes = 2131100419;
			public const int activity_retrieve = 2131100420, all = 2131100421, all_days = 2131100422, all_lessons = 2131100423;
			public const int app_booking = 2131100424, app_job_apply = 2131100425, app_manualmsg = 2131100426, app_name = 2131100427;
			public const int app_share_text = 2131100428, appliedusing = 2131100429, applyfor = 2131100430, assortimant_none = 2131100431;
			public const int awno = 2131100432, barcode_genericerror = 2131100433, button_branch_selected = 2131100434, button_logout_format = 2131100435;
			public const int button_ok = 2131100436, calendar_day = 2131100437, calendar_day1 = 2131100438, calendar_day2 = 2131100439;
			public const int calendar_day3 = 2131100440, calendar_day4 = 2131100441, calendar_day5 = 2131100442, calendar_day6 = 2131100443;
			public const int calendar_day7 = 2131100444, calendar_month = 2131100445, calendar_month1 = 2131100446, calendar_month10 = 2131100447;
			public const int calendar_month11 = 2131100448, calendar_month12 = 2131100449, calendar_month2 = 2131100450, calendar_month3 = 2131100451;
			public const int calendar_month4 = 2131100452, calendar_month5 = 2131100453, calendar_month6 = 2131100454, calendar_month7 = 2131100455;
			public const int calendar_month8 = 2131100456, calendar_month9 = 2131100457, camerapermission = 2131100458, cancel = 2131100459;
			public const int cancelreservationfailed = 2131100460, cancelreservationsuccesful = 2131100461, close_drawer = 2131100462, commentsuggestions = 2131100463;
			public const int company_appname_sharedapp = 2131100464, company_appname_wishesyoualaughter = 2131100465, confirm_exit_app = 2131100466, confirmdeletemessage = 2131100467;
			public const int confirmdeletetitle = 2131100468, deletereservation_ready = 2131100469, dialog_addasfavorite = 2131100470, dialog_addasfavorite_confirmation = 2131100471;
			public const int dialog_addasfavorite_message = 2131100472, dialog_no = 2131100473, dialog_ok = 2131100474, dialog_removefavorite = 2131100475;
			public const int dialog_removefavorite_confirmation = 2131100476, dialog_removefavorite_message = 2131100477, email = 2131100478, email_event_body = 2131100479;
			public const int email_event_subject = 2131100480, email_lesson_body = 2131100481, email_lesson_subject = 2131100482, email_problemsending = 2131100483;
			public const int error = 2131100484, error_message = 2131100485, error_occured = 2131100486, error_sharing_no_links_given = 2131100487;
			public const int error_unknown = 2131100488, error_wrong_date_now = 2131100489, errormsgemail = 2131100490, failedtogetdata = 2131100491;
			public const int form_imageerror = 2131100492, form_invalid = 2131100493, form_message = 2131100494, form_missing_signature = 2131100495;
			public const int form_uploaderror = 2131100496, gang_BookLessonConfirmation = 2131100497, gang_android_location_permission = 2131100498, gang_android_required_permission = 2131100499;
			public const int geeftjemen = 2131100500, gymSyxLoginSuccess = 2131100501, gymdata_birthdate = 2131100502, gymdata_customerno = 2131100503;
			public const int ikkomstraks = 2131100504, inloggen = 2131100505, instructor = 2131100506, job_view_apply_title = 2131100507;
			public const int job_view_linkedin_label = 2131100508, klikschema_activation_code_invalid = 2131100509, klikschema_code_send = 2131100510, klikschema_info = 2131100511;
			public const int klikschema_login_failed = 2131100512, klikschema_mendatorynr = 2131100513, klikschema_passcode = 2131100514, label_childdata_edit = 2131100515;
			public const int label_select_childs = 2131100516, later = 2131100517, launch = 2131100518, lesson_confirm = 2131100519;
			public const int lesson_done_registring = 2131100520, lesson_places_info_cannotsignup = 2131100521, lesson_places_info_notfound = 2131100522, lesson_places_info_trylater = 2131100523;
			public const int lesson_question_delete_reservation = 2131100524, lessondialog_none_planning = 2131100525, loginDialog_message = 2131100526, loginDialog_negativeButton = 2131100527;
			public const int loginDialog_positiveButton = 2131100528, loginErrorCommunication = 2131100529, loginErrorWrong = 2131100530, loginUsernameHint = 2131100531;
			public const int login_fail = 2131100532, login_klikschema_description = 2131100533, login_succes = 2131100534, login_succesful = 2131100535;
			public const int login_success = 2131100536, login_success_withname = 2131100537, logout_message = 2131100538, logoutconfirmation = 2131100539;
			public const int logoutconfirmation_areyousure = 2131100540, logoutsuccesful = 2131100541, membernr = 2131100542, module_not_found = 2131100543;
			public const int msg_loading = 2131100544, nhn_clientid = 2131100545, no = 2131100546, noGymLesson = 2131100547;
			public const int number_of_tickets = 2131100548, onwaitinglist = 2131100549, open_drawer = 2131100550, order_no_products = 2131100551;
			public const int password = 2131100552, pdf4j_cannot_display_message = 2131100553, permission_text = 2131100554, permission_text_SAFLocationRequest = 2131100555;
			public const int permission_text_app = 2131100556, please_select_a_social_login_first = 2131100557, pollSubmitConfirmation = 2131100558, pollSubmitSuccess = 2131100559;
			public const int profile_caption = 2131100560, recordVideo = 2131100561, register_description = 2131100562, remove_error = 2131100563;
			public const int reservation_already = 2131100564, reservation_error = 2131100565, reservation_lessondone = 2131100566, reservation_lessonfull = 2131100567;
			public const int reservation_limitreached = 2131100568, reservation_medicalcheckrequired = 2131100569, reservation_notmember = 2131100570, reservation_notpossible = 2131100571;
			public const int reservation_nottoday = 2131100572, reservation_obsoleteclub = 2131100573, reservation_unknown = 2131100574, reservation_waitinglist = 2131100575;
			public const int reservation_youcantjointwowaitinglists = 2131100576, setGoal = 2131100577, settings_title = 2131100578, shareSucceeded = 2131100579;
			public const int share_charsremaining = 2131100580, share_text = 2131100581, share_text_celebrityapp = 2131100582, share_threeDots_text = 2131100583;
			public const int share_threeDots_text_NoUrlsFound = 2131100584, sharing_share_app = 2131100585, subscribed = 2131100586, swimSyxLoginPassword = 2131100587;
			public const int tab_more = 2131100588, technogym_appisnotinstalled_positivebutton = 2131100589, technogym_appisnotinstalled_text = 2131100590, technogym_appisnotinstalled_title = 2131100591;
			public const int textLabelFilterEvents = 2131100592, textLabelFilterEventsTitle = 2131100593, textLabelFilterGenometrics = 2131100594, textLabelFilterGenometricsTitle = 2131100595;
			public const int textLabelFilterJobs = 2131100596, textLabelFilterJobsTitle = 2131100597, textLabelFilterLessonDescription = 2131100598, textLabelFilterLessonTitle = 2131100599;
			public const int textLabelFilterOnCategory = 2131100600, textLabelFilterOnWhatDay = 2131100601, textLabelFilterUitvaartkransAssurances = 2131100602, textLabelMobileCMSInfo = 2131100603;
			public const int textLabelNegativeAnswer = 2131100604, textLabelOK = 2131100605, textLabelOldAppleDevice = 2131100606, textLabelPollAvaible = 2131100607;
			public const int textLabelPollNotification = 2131100608, textLabelPositiveAnswer = 2131100609, tools_bmi_result_text_excess = 2131100610, tools_bmi_result_text_extremeexcess = 2131100611;
			public const int tools_bmi_result_text_insufficient = 2131100612, tools_bmi_result_text_minorexcess = 2131100613, tools_bmi_result_text_normal = 2131100614, tools_bmi_result_text_severeexcess = 2131100615;
			public const int tools_heart_result_header = 2131100616, tools_validation_heightincorrect = 2131100617, tools_validation_notnumeric = 2131100618, tools_validation_weightincorrect = 2131100619;
			public const int txt_activity_login_social_failed = 2131100620, txt_activity_login_social_succes = 2131100621, updating = 2131100622, username = 2131100623;
			public const int username_and_password_cannot_be_empty = 2131100624, webview_leaveapp = 2131100625, wrong_username_or_password = 2131100626, yes = 2131100627;
			public const int your_member_number = 2131100628;
		}
		public partial class Style
		{
			public const int AppCompatTheme_Preferences = 2131296617, Theme = 2131296618;
		}
	}
}
