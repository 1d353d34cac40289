#pragma warning disable 1591

namespace CMSApp {
    public partial class Resource {
        
        public partial class Layout {
            
            // aapt resource value: 0x7f030000
            public const int abc_action_bar_title_item = 2130903040;
            
            // aapt resource value: 0x7f030001
            public const int abc_action_bar_up_container = 2130903041;
            
            // aapt resource value: 0x7f030002
            public const int abc_action_bar_view_list_nav_layout = 2130903042;
            
            // aapt resource value: 0x7f030003
            public const int abc_action_menu_item_layout = 2130903043;
            
            // aapt resource value: 0x7f030004
            public const int abc_action_menu_layout = 2130903044;
            
            // aapt resource value: 0x7f030005
            public const int abc_action_mode_bar = 2130903045;
            
            // aapt resource value: 0x7f030006
            public const int abc_action_mode_close_item_material = 2130903046;
            
            // aapt resource value: 0x7f030007
            public const int abc_activity_chooser_view = 2130903047;
            
            // aapt resource value: 0x7f030008
            public const int abc_activity_chooser_view_list_item = 2130903048;
            
            // aapt resource value: 0x7f030009
            public const int abc_alert_dialog_button_bar_material = 2130903049;
            
            // aapt resource value: 0x7f03000a
            public const int abc_alert_dialog_material = 2130903050;
            
            // aapt resource value: 0x7f03000b
            public const int abc_dialog_title_material = 2130903051;
            
            // aapt resource value: 0x7f03000c
            public const int abc_expanded_menu_layout = 2130903052;
            
            // aapt resource value: 0x7f03000d
            public const int abc_list_menu_item_checkbox = 2130903053;
            
            // aapt resource value: 0x7f03000e
            public const int abc_list_menu_item_icon = 2130903054;
            
            // aapt resource value: 0x7f03000f
            public const int abc_list_menu_item_layout = 2130903055;
            
            // aapt resource value: 0x7f030010
            public const int abc_list_menu_item_radio = 2130903056;
            
            // aapt resource value: 0x7f030011
            public const int abc_popup_menu_item_layout = 2130903057;
            
            // aapt resource value: 0x7f030012
            public const int abc_screen_content_include = 2130903058;
            
            // aapt resource value: 0x7f030013
            public const int abc_screen_simple = 2130903059;
            
            // aapt resource value: 0x7f030014
            public const int abc_screen_simple_overlay_action_mode = 2130903060;
            
            // aapt resource value: 0x7f030015
            public const int abc_screen_toolbar = 2130903061;
            
            // aapt resource value: 0x7f030016
            public const int abc_search_dropdown_item_icons_2line = 2130903062;
            
            // aapt resource value: 0x7f030017
            public const int abc_search_view = 2130903063;
            
            // aapt resource value: 0x7f030018
            public const int abc_select_dialog_material = 2130903064;
            
            // aapt resource value: 0x7f030019
            public const int activity_notify = 2130903065;
            
            // aapt resource value: 0x7f03001a
            public const int appstarter = 2130903066;
            
            // aapt resource value: 0x7f03001b
            public const int appviewer = 2130903067;
            
            // aapt resource value: 0x7f03001c
            public const int branches_listview = 2130903068;
            
            // aapt resource value: 0x7f03001d
            public const int buttonbar = 2130903069;
            
            // aapt resource value: 0x7f03001e
            public const int chat = 2130903070;
            
            // aapt resource value: 0x7f03001f
            public const int chat_listitem = 2130903071;
            
            // aapt resource value: 0x7f030020
            public const int chatbox = 2130903072;
            
            // aapt resource value: 0x7f030021
            public const int chatbox_listitem = 2130903073;
            
            // aapt resource value: 0x7f030022
            public const int chooser_dialog = 2130903074;
            
            // aapt resource value: 0x7f030023
            public const int chooser_listitem = 2130903075;
            
            // aapt resource value: 0x7f030024
            public const int classboard = 2130903076;
            
            // aapt resource value: 0x7f030025
            public const int classboard_listitem = 2130903077;
            
            // aapt resource value: 0x7f030026
            public const int classboardcomment_listitem = 2130903078;
            
            // aapt resource value: 0x7f030027
            public const int classboarddetail = 2130903079;
            
            // aapt resource value: 0x7f030028
            public const int classboarditems = 2130903080;
            
            // aapt resource value: 0x7f030029
            public const int classboarditems_listitem = 2130903081;
            
            // aapt resource value: 0x7f03002a
            public const int classboardlikey_listitem = 2130903082;
            
            // aapt resource value: 0x7f03002b
            public const int com_facebook_friendpickerfragment = 2130903083;
            
            // aapt resource value: 0x7f03002c
            public const int com_facebook_login_activity_layout = 2130903084;
            
            // aapt resource value: 0x7f03002d
            public const int com_facebook_picker_activity_circle_row = 2130903085;
            
            // aapt resource value: 0x7f03002e
            public const int com_facebook_picker_checkbox = 2130903086;
            
            // aapt resource value: 0x7f03002f
            public const int com_facebook_picker_image = 2130903087;
            
            // aapt resource value: 0x7f030030
            public const int com_facebook_picker_list_row = 2130903088;
            
            // aapt resource value: 0x7f030031
            public const int com_facebook_picker_list_section_header = 2130903089;
            
            // aapt resource value: 0x7f030032
            public const int com_facebook_picker_search_box = 2130903090;
            
            // aapt resource value: 0x7f030033
            public const int com_facebook_picker_title_bar = 2130903091;
            
            // aapt resource value: 0x7f030034
            public const int com_facebook_picker_title_bar_stub = 2130903092;
            
            // aapt resource value: 0x7f030035
            public const int com_facebook_placepickerfragment = 2130903093;
            
            // aapt resource value: 0x7f030036
            public const int com_facebook_placepickerfragment_list_row = 2130903094;
            
            // aapt resource value: 0x7f030037
            public const int com_facebook_search_bar_layout = 2130903095;
            
            // aapt resource value: 0x7f030038
            public const int com_facebook_tooltip_bubble = 2130903096;
            
            // aapt resource value: 0x7f030039
            public const int com_facebook_usersettingsfragment = 2130903097;
            
            // aapt resource value: 0x7f03003a
            public const int contact = 2130903098;
            
            // aapt resource value: 0x7f03003b
            public const int customform_button = 2130903099;
            
            // aapt resource value: 0x7f03003c
            public const int customform_buttonsignature = 2130903100;
            
            // aapt resource value: 0x7f03003d
            public const int customform_combobox = 2130903101;
            
            // aapt resource value: 0x7f03003e
            public const int customform_commentbox = 2130903102;
            
            // aapt resource value: 0x7f03003f
            public const int customform_description = 2130903103;
            
            // aapt resource value: 0x7f030040
            public const int customform_imageupload = 2130903104;
            
            // aapt resource value: 0x7f030041
            public const int customform_label = 2130903105;
            
            // aapt resource value: 0x7f030042
            public const int customform_main = 2130903106;
            
            // aapt resource value: 0x7f030043
            public const int customform_textbox = 2130903107;
            
            // aapt resource value: 0x7f030044
            public const int customform_title = 2130903108;
            
            // aapt resource value: 0x7f030045
            public const int customform_videoupload = 2130903109;
            
            // aapt resource value: 0x7f030046
            public const int design_bottom_sheet_dialog = 2130903110;
            
            // aapt resource value: 0x7f030047
            public const int design_layout_snackbar = 2130903111;
            
            // aapt resource value: 0x7f030048
            public const int design_layout_snackbar_include = 2130903112;
            
            // aapt resource value: 0x7f030049
            public const int design_layout_tab_icon = 2130903113;
            
            // aapt resource value: 0x7f03004a
            public const int design_layout_tab_text = 2130903114;
            
            // aapt resource value: 0x7f03004b
            public const int design_menu_item_action_area = 2130903115;
            
            // aapt resource value: 0x7f03004c
            public const int design_navigation_item = 2130903116;
            
            // aapt resource value: 0x7f03004d
            public const int design_navigation_item_header = 2130903117;
            
            // aapt resource value: 0x7f03004e
            public const int design_navigation_item_separator = 2130903118;
            
            // aapt resource value: 0x7f03004f
            public const int design_navigation_item_subheader = 2130903119;
            
            // aapt resource value: 0x7f030050
            public const int design_navigation_menu = 2130903120;
            
            // aapt resource value: 0x7f030051
            public const int design_navigation_menu_item = 2130903121;
            
            // aapt resource value: 0x7f030052
            public const int event1_listitem = 2130903122;
            
            // aapt resource value: 0x7f030053
            public const int event2_listitem = 2130903123;
            
            // aapt resource value: 0x7f030054
            public const int event3 = 2130903124;
            
            // aapt resource value: 0x7f030055
            public const int event3_listitem = 2130903125;
            
            // aapt resource value: 0x7f030056
            public const int event3_listview = 2130903126;
            
            // aapt resource value: 0x7f030057
            public const int exercise_listitem = 2130903127;
            
            // aapt resource value: 0x7f030058
            public const int exercise_workout_listitem = 2130903128;
            
            // aapt resource value: 0x7f030059
            public const int favorites = 2130903129;
            
            // aapt resource value: 0x7f03005a
            public const int favorites_listitem = 2130903130;
            
            // aapt resource value: 0x7f03005b
            public const int favorites_listview = 2130903131;
            
            // aapt resource value: 0x7f03005c
            public const int filter1_listitem = 2130903132;
            
            // aapt resource value: 0x7f03005d
            public const int filter2_listitem = 2130903133;
            
            // aapt resource value: 0x7f03005e
            public const int filtermenu = 2130903134;
            
            // aapt resource value: 0x7f03005f
            public const int flyoutcontainer = 2130903135;
            
            // aapt resource value: 0x7f030060
            public const int flyoutmenu = 2130903136;
            
            // aapt resource value: 0x7f030061
            public const int gallery_listitem = 2130903137;
            
            // aapt resource value: 0x7f030062
            public const int generic3_listitem_nopic = 2130903138;
            
            // aapt resource value: 0x7f030063
            public const int generic_caroussel = 2130903139;
            
            // aapt resource value: 0x7f030064
            public const int generic_chooser_listitem = 2130903140;
            
            // aapt resource value: 0x7f030065
            public const int generic_chooser_listitem_hint = 2130903141;
            
            // aapt resource value: 0x7f030066
            public const int generic_chooser_listitem_small = 2130903142;
            
            // aapt resource value: 0x7f030067
            public const int generic_detailview = 2130903143;
            
            // aapt resource value: 0x7f030068
            public const int generic_listitem_nopic = 2130903144;
            
            // aapt resource value: 0x7f030069
            public const int generic_listview = 2130903145;
            
            // aapt resource value: 0x7f03006a
            public const int genericlist3_item = 2130903146;
            
            // aapt resource value: 0x7f03006b
            public const int genericlist5_item = 2130903147;
            
            // aapt resource value: 0x7f03006c
            public const int genericlist6_item = 2130903148;
            
            // aapt resource value: 0x7f03006d
            public const int genericlist7_item = 2130903149;
            
            // aapt resource value: 0x7f03006e
            public const int gym_exercise_home = 2130903150;
            
            // aapt resource value: 0x7f03006f
            public const int gym_exercise_stopwatch = 2130903151;
            
            // aapt resource value: 0x7f030070
            public const int gym_fitness_voordeelpas = 2130903152;
            
            // aapt resource value: 0x7f030071
            public const int gym_fitness_voordeelpas_listitem = 2130903153;
            
            // aapt resource value: 0x7f030072
            public const int gym_instructor_carroussel_view = 2130903154;
            
            // aapt resource value: 0x7f030073
            public const int gym_leefstijlclub = 2130903155;
            
            // aapt resource value: 0x7f030074
            public const int gym_lessons_home = 2130903156;
            
            // aapt resource value: 0x7f030075
            public const int gym_login = 2130903157;
            
            // aapt resource value: 0x7f030076
            public const int gym_syx_home = 2130903158;
            
            // aapt resource value: 0x7f030077
            public const int gym_syx_home_listitem = 2130903159;
            
            // aapt resource value: 0x7f030078
            public const int gym_syx_lesson = 2130903160;
            
            // aapt resource value: 0x7f030079
            public const int gym_syx_lesson_detaillistitem = 2130903161;
            
            // aapt resource value: 0x7f03007a
            public const int gym_syx_lesson_levellistitem = 2130903162;
            
            // aapt resource value: 0x7f03007b
            public const int gym_syx_person = 2130903163;
            
            // aapt resource value: 0x7f03007c
            public const int gym_syx_person_diplomalistitem = 2130903164;
            
            // aapt resource value: 0x7f03007d
            public const int gym_syx_person_lessonlistitem = 2130903165;
            
            // aapt resource value: 0x7f03007e
            public const int gym_syx_person_levellistitem = 2130903166;
            
            // aapt resource value: 0x7f03007f
            public const int gym_syx_personal = 2130903167;
            
            // aapt resource value: 0x7f030080
            public const int gym_syx_personal_listitem = 2130903168;
            
            // aapt resource value: 0x7f030081
            public const int gym_tests_bmi = 2130903169;
            
            // aapt resource value: 0x7f030082
            public const int gym_tests_heart = 2130903170;
            
            // aapt resource value: 0x7f030083
            public const int gym_tests_heart_table = 2130903171;
            
            // aapt resource value: 0x7f030084
            public const int gym_tests_home = 2130903172;
            
            // aapt resource value: 0x7f030085
            public const int gym_tests_treshold = 2130903173;
            
            // aapt resource value: 0x7f030086
            public const int gym_tests_treshold_table = 2130903174;
            
            // aapt resource value: 0x7f030087
            public const int gym_tips_home = 2130903175;
            
            // aapt resource value: 0x7f030088
            public const int gym_workout_home = 2130903176;
            
            // aapt resource value: 0x7f030089
            public const int gym_workout_schemas = 2130903177;
            
            // aapt resource value: 0x7f03008a
            public const int InAppIntro = 2130903178;
            
            // aapt resource value: 0x7f03008b
            public const int InAppLoader = 2130903179;
            
            // aapt resource value: 0x7f03008c
            public const int InAppSearch = 2130903180;
            
            // aapt resource value: 0x7f03008d
            public const int inputnumber_dialog = 2130903181;
            
            // aapt resource value: 0x7f03008e
            public const int interestzones = 2130903182;
            
            // aapt resource value: 0x7f03008f
            public const int interestzones_listitem = 2130903183;
            
            // aapt resource value: 0x7f030090
            public const int interestzones_school = 2130903184;
            
            // aapt resource value: 0x7f030091
            public const int job1_listitem = 2130903185;
            
            // aapt resource value: 0x7f030092
            public const int lesson1_listitem = 2130903186;
            
            // aapt resource value: 0x7f030093
            public const int lesson_signup = 2130903187;
            
            // aapt resource value: 0x7f030094
            public const int lesson_signupoverview = 2130903188;
            
            // aapt resource value: 0x7f030095
            public const int lesson_signups = 2130903189;
            
            // aapt resource value: 0x7f030096
            public const int lessonoverview_listitem = 2130903190;
            
            // aapt resource value: 0x7f030097
            public const int lifefitness_content = 2130903191;
            
            // aapt resource value: 0x7f030098
            public const int lifefitness_home = 2130903192;
            
            // aapt resource value: 0x7f030099
            public const int lifefitness_listitem = 2130903193;
            
            // aapt resource value: 0x7f03009a
            public const int location1_listitem = 2130903194;
            
            // aapt resource value: 0x7f03009b
            public const int Main = 2130903195;
            
            // aapt resource value: 0x7f03009c
            public const int mapview = 2130903196;
            
            // aapt resource value: 0x7f03009d
            public const int menu = 2130903197;
            
            // aapt resource value: 0x7f03009e
            public const int menu10_listitem = 2130903198;
            
            // aapt resource value: 0x7f03009f
            public const int menu11_listitem = 2130903199;
            
            // aapt resource value: 0x7f0300a0
            public const int menu1_listitem = 2130903200;
            
            // aapt resource value: 0x7f0300a1
            public const int menu2_listitem = 2130903201;
            
            // aapt resource value: 0x7f0300a2
            public const int menu3_listitem = 2130903202;
            
            // aapt resource value: 0x7f0300a3
            public const int more_item = 2130903203;
            
            // aapt resource value: 0x7f0300a4
            public const int news1_listitem = 2130903204;
            
            // aapt resource value: 0x7f0300a5
            public const int news2_listitem = 2130903205;
            
            // aapt resource value: 0x7f0300a6
            public const int news3_listitem = 2130903206;
            
            // aapt resource value: 0x7f0300a7
            public const int notification_media_action = 2130903207;
            
            // aapt resource value: 0x7f0300a8
            public const int notification_media_cancel_action = 2130903208;
            
            // aapt resource value: 0x7f0300a9
            public const int notification_template_big_media = 2130903209;
            
            // aapt resource value: 0x7f0300aa
            public const int notification_template_big_media_narrow = 2130903210;
            
            // aapt resource value: 0x7f0300ab
            public const int notification_template_lines = 2130903211;
            
            // aapt resource value: 0x7f0300ac
            public const int notification_template_media = 2130903212;
            
            // aapt resource value: 0x7f0300ad
            public const int notification_template_part_chronometer = 2130903213;
            
            // aapt resource value: 0x7f0300ae
            public const int notification_template_part_time = 2130903214;
            
            // aapt resource value: 0x7f0300af
            public const int partner_listitem = 2130903215;
            
            // aapt resource value: 0x7f0300b0
            public const int poll = 2130903216;
            
            // aapt resource value: 0x7f0300b1
            public const int poll_listitem = 2130903217;
            
            // aapt resource value: 0x7f0300b2
            public const int productlist_listitempart = 2130903218;
            
            // aapt resource value: 0x7f0300b3
            public const int prospectform = 2130903219;
            
            // aapt resource value: 0x7f0300b4
            public const int school_listitem = 2130903220;
            
            // aapt resource value: 0x7f0300b5
            public const int select_dialog_item_material = 2130903221;
            
            // aapt resource value: 0x7f0300b6
            public const int select_dialog_multichoice_material = 2130903222;
            
            // aapt resource value: 0x7f0300b7
            public const int select_dialog_singlechoice_material = 2130903223;
            
            // aapt resource value: 0x7f0300b8
            public const int share = 2130903224;
            
            // aapt resource value: 0x7f0300b9
            public const int signature_view = 2130903225;
            
            // aapt resource value: 0x7f0300ba
            public const int social_login = 2130903226;
            
            // aapt resource value: 0x7f0300bb
            public const int socialmedia = 2130903227;
            
            // aapt resource value: 0x7f0300bc
            public const int splashscreen = 2130903228;
            
            // aapt resource value: 0x7f0300bd
            public const int submenu = 2130903229;
            
            // aapt resource value: 0x7f0300be
            public const int submenu1_listitem = 2130903230;
            
            // aapt resource value: 0x7f0300bf
            public const int support_simple_spinner_dropdown_item = 2130903231;
            
            // aapt resource value: 0x7f0300c0
            public const int tab_indicator = 2130903232;
            
            // aapt resource value: 0x7f0300c1
            public const int tab_indicator_appviewer = 2130903233;
            
            // aapt resource value: 0x7f0300c2
            public const int technogym_content = 2130903234;
            
            // aapt resource value: 0x7f0300c3
            public const int technogym_header1 = 2130903235;
            
            // aapt resource value: 0x7f0300c4
            public const int technogym_header2 = 2130903236;
            
            // aapt resource value: 0x7f0300c5
            public const int technogym_home = 2130903237;
            
            // aapt resource value: 0x7f0300c6
            public const int technogym_listitem = 2130903238;
            
            // aapt resource value: 0x7f0300c7
            public const int titlebar = 2130903239;
            
            // aapt resource value: 0x7f0300c8
            public const int toolbar = 2130903240;
            
            // aapt resource value: 0x7f0300c9
            public const int toolbar_light = 2130903241;
            
            // aapt resource value: 0x7f0300ca
            public const int user_settings = 2130903242;
            
            // aapt resource value: 0x7f0300cb
            public const int video_listitem = 2130903243;
            
            // aapt resource value: 0x7f0300cc
            public const int zxingscanneractivitylayout = 2130903244;
            
            // aapt resource value: 0x7f0300cd
            public const int zxingscannerfragmentlayout = 2130903245;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        public partial class Raw {
            
            // aapt resource value: 0x7f040000
            public const int ascendent = 2131034112;
            
            // aapt resource value: 0x7f040001
            public const int attention = 2131034113;
            
            // aapt resource value: 0x7f040002
            public const int beep = 2131034114;
            
            // aapt resource value: 0x7f040003
            public const int bling = 2131034115;
            
            // aapt resource value: 0x7f040004
            public const int boathorn = 2131034116;
            
            // aapt resource value: 0x7f040005
            public const int cashregister = 2131034117;
            
            // aapt resource value: 0x7f040006
            public const int demonstrative = 2131034118;
            
            // aapt resource value: 0x7f040007
            public const int hiccup = 2131034119;
            
            // aapt resource value: 0x7f040008
            public const int hit = 2131034120;
            
            // aapt resource value: 0x7f040009
            public const int keep = 2131034121;
            
            // aapt resource value: 0x7f04000a
            public const int littledwarf = 2131034122;
            
            // aapt resource value: 0x7f04000b
            public const int metal = 2131034123;
            
            // aapt resource value: 0x7f04000c
            public const int morning = 2131034124;
            
            // aapt resource value: 0x7f04000d
            public const int oldhorn = 2131034125;
            
            // aapt resource value: 0x7f04000e
            public const int pop = 2131034126;
            
            // aapt resource value: 0x7f04000f
            public const int sadtrombone = 2131034127;
            
            static Raw() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Raw() {
            }
        }
    }
}
#pragma warning restore 1591
