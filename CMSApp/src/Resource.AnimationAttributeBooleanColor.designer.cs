#pragma warning disable 1591

namespace CMSApp
{
	
	
	public partial class Resource
	{
		
		public partial class Animation
		{
			
			// aapt resource value: 0x7f040000
			public const int abc_fade_in = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_fade_out = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int abc_grow_fade_in_from_bottom = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int abc_popup_enter = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int abc_popup_exit = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int abc_shrink_fade_out_from_bottom = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int abc_slide_in_bottom = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int abc_slide_in_top = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int abc_slide_out_bottom = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int abc_slide_out_top = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int design_bottom_sheet_slide_in = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int design_bottom_sheet_slide_out = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int design_fab_in = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int design_fab_out = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int design_snackbar_in = 2130968590;
			
			// aapt resource value: 0x7f04000f
			public const int design_snackbar_out = 2130968591;
			
			// aapt resource value: 0x7f040010
			public const int LeftTranslateAnimation = 2130968592;
			
			// aapt resource value: 0x7f040011
			public const int RightTranslateAnimation = 2130968593;
			
			// aapt resource value: 0x7f040012
			public const int ScaleUpAnimation = 2130968594;
			
			// aapt resource value: 0x7f040013
			public const int SearchBarUpAnimation = 2130968595;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public partial class Attribute
		{
			
			// aapt resource value: 0x7f0100a6
			public const int actionBarDivider = 2130772134;
			
			// aapt resource value: 0x7f0100a7
			public const int actionBarItemBackground = 2130772135;
			
			// aapt resource value: 0x7f0100a0
			public const int actionBarPopupTheme = 2130772128;
			
			// aapt resource value: 0x7f0100a5
			public const int actionBarSize = 2130772133;
			
			// aapt resource value: 0x7f0100a2
			public const int actionBarSplitStyle = 2130772130;
			
			// aapt resource value: 0x7f0100a1
			public const int actionBarStyle = 2130772129;
			
			// aapt resource value: 0x7f01009c
			public const int actionBarTabBarStyle = 2130772124;
			
			// aapt resource value: 0x7f01009b
			public const int actionBarTabStyle = 2130772123;
			
			// aapt resource value: 0x7f01009d
			public const int actionBarTabTextStyle = 2130772125;
			
			// aapt resource value: 0x7f0100a3
			public const int actionBarTheme = 2130772131;
			
			// aapt resource value: 0x7f0100a4
			public const int actionBarWidgetTheme = 2130772132;
			
			// aapt resource value: 0x7f0100c0
			public const int actionButtonStyle = 2130772160;
			
			// aapt resource value: 0x7f0100bc
			public const int actionDropDownStyle = 2130772156;
			
			// aapt resource value: 0x7f01010e
			public const int actionLayout = 2130772238;
			
			// aapt resource value: 0x7f0100a8
			public const int actionMenuTextAppearance = 2130772136;
			
			// aapt resource value: 0x7f0100a9
			public const int actionMenuTextColor = 2130772137;
			
			// aapt resource value: 0x7f0100ac
			public const int actionModeBackground = 2130772140;
			
			// aapt resource value: 0x7f0100ab
			public const int actionModeCloseButtonStyle = 2130772139;
			
			// aapt resource value: 0x7f0100ae
			public const int actionModeCloseDrawable = 2130772142;
			
			// aapt resource value: 0x7f0100b0
			public const int actionModeCopyDrawable = 2130772144;
			
			// aapt resource value: 0x7f0100af
			public const int actionModeCutDrawable = 2130772143;
			
			// aapt resource value: 0x7f0100b4
			public const int actionModeFindDrawable = 2130772148;
			
			// aapt resource value: 0x7f0100b1
			public const int actionModePasteDrawable = 2130772145;
			
			// aapt resource value: 0x7f0100b6
			public const int actionModePopupWindowStyle = 2130772150;
			
			// aapt resource value: 0x7f0100b2
			public const int actionModeSelectAllDrawable = 2130772146;
			
			// aapt resource value: 0x7f0100b3
			public const int actionModeShareDrawable = 2130772147;
			
			// aapt resource value: 0x7f0100ad
			public const int actionModeSplitBackground = 2130772141;
			
			// aapt resource value: 0x7f0100aa
			public const int actionModeStyle = 2130772138;
			
			// aapt resource value: 0x7f0100b5
			public const int actionModeWebSearchDrawable = 2130772149;
			
			// aapt resource value: 0x7f01009e
			public const int actionOverflowButtonStyle = 2130772126;
			
			// aapt resource value: 0x7f01009f
			public const int actionOverflowMenuStyle = 2130772127;
			
			// aapt resource value: 0x7f010110
			public const int actionProviderClass = 2130772240;
			
			// aapt resource value: 0x7f01010f
			public const int actionViewClass = 2130772239;
			
			// aapt resource value: 0x7f0100c8
			public const int activityChooserViewStyle = 2130772168;
			
			// aapt resource value: 0x7f0100eb
			public const int alertDialogButtonGroupStyle = 2130772203;
			
			// aapt resource value: 0x7f0100ec
			public const int alertDialogCenterButtons = 2130772204;
			
			// aapt resource value: 0x7f0100ea
			public const int alertDialogStyle = 2130772202;
			
			// aapt resource value: 0x7f0100ed
			public const int alertDialogTheme = 2130772205;
			
			// aapt resource value: 0x7f0100ff
			public const int allowStacking = 2130772223;
			
			// aapt resource value: 0x7f010010
			public const int ambientEnabled = 2130771984;
			
			// aapt resource value: 0x7f010106
			public const int arrowHeadLength = 2130772230;
			
			// aapt resource value: 0x7f010107
			public const int arrowShaftLength = 2130772231;
			
			// aapt resource value: 0x7f0100f2
			public const int autoCompleteTextViewStyle = 2130772210;
			
			// aapt resource value: 0x7f010077
			public const int background = 2130772087;
			
			// aapt resource value: 0x7f010079
			public const int backgroundSplit = 2130772089;
			
			// aapt resource value: 0x7f010078
			public const int backgroundStacked = 2130772088;
			
			// aapt resource value: 0x7f01013a
			public const int backgroundTint = 2130772282;
			
			// aapt resource value: 0x7f01013b
			public const int backgroundTintMode = 2130772283;
			
			// aapt resource value: 0x7f010108
			public const int barLength = 2130772232;
			
			// aapt resource value: 0x7f01001b
			public const int behavior_hideable = 2130771995;
			
			// aapt resource value: 0x7f010041
			public const int behavior_overlapTop = 2130772033;
			
			// aapt resource value: 0x7f01001a
			public const int behavior_peekHeight = 2130771994;
			
			// aapt resource value: 0x7f010037
			public const int borderWidth = 2130772023;
			
			// aapt resource value: 0x7f0100c5
			public const int borderlessButtonStyle = 2130772165;
			
			// aapt resource value: 0x7f010031
			public const int bottomSheetDialogTheme = 2130772017;
			
			// aapt resource value: 0x7f010032
			public const int bottomSheetStyle = 2130772018;
			
			// aapt resource value: 0x7f0100c2
			public const int buttonBarButtonStyle = 2130772162;
			
			// aapt resource value: 0x7f0100f0
			public const int buttonBarNegativeButtonStyle = 2130772208;
			
			// aapt resource value: 0x7f0100f1
			public const int buttonBarNeutralButtonStyle = 2130772209;
			
			// aapt resource value: 0x7f0100ef
			public const int buttonBarPositiveButtonStyle = 2130772207;
			
			// aapt resource value: 0x7f0100c1
			public const int buttonBarStyle = 2130772161;
			
			// aapt resource value: 0x7f01008a
			public const int buttonPanelSideLayout = 2130772106;
			
			// aapt resource value: 0x7f010014
			public const int buttonSize = 2130771988;
			
			// aapt resource value: 0x7f0100f3
			public const int buttonStyle = 2130772211;
			
			// aapt resource value: 0x7f0100f4
			public const int buttonStyleSmall = 2130772212;
			
			// aapt resource value: 0x7f010100
			public const int buttonTint = 2130772224;
			
			// aapt resource value: 0x7f010101
			public const int buttonTintMode = 2130772225;
			
			// aapt resource value: 0x7f010001
			public const int cameraBearing = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int cameraTargetLat = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int cameraTargetLng = 2130771971;
			
			// aapt resource value: 0x7f010004
			public const int cameraTilt = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int cameraZoom = 2130771973;
			
			// aapt resource value: 0x7f010060
			public const int cardBackgroundColor = 2130772064;
			
			// aapt resource value: 0x7f010061
			public const int cardCornerRadius = 2130772065;
			
			// aapt resource value: 0x7f010062
			public const int cardElevation = 2130772066;
			
			// aapt resource value: 0x7f010063
			public const int cardMaxElevation = 2130772067;
			
			// aapt resource value: 0x7f010065
			public const int cardPreventCornerOverlap = 2130772069;
			
			// aapt resource value: 0x7f010064
			public const int cardUseCompatPadding = 2130772068;
			
			// aapt resource value: 0x7f0100f5
			public const int checkboxStyle = 2130772213;
			
			// aapt resource value: 0x7f0100f6
			public const int checkedTextViewStyle = 2130772214;
			
			// aapt resource value: 0x7f01013f
			public const int circleColor = 2130772287;
			
			// aapt resource value: 0x7f010013
			public const int circleCrop = 2130771987;
			
			// aapt resource value: 0x7f010150
			public const int circularProgressBarStyle = 2130772304;
			
			// aapt resource value: 0x7f010148
			public const int circular_gravity = 2130772296;
			
			// aapt resource value: 0x7f01014e
			public const int circular_indeterminate = 2130772302;
			
			// aapt resource value: 0x7f01014f
			public const int circular_indeterminate_interval = 2130772303;
			
			// aapt resource value: 0x7f01014b
			public const int circular_marker_progress = 2130772299;
			
			// aapt resource value: 0x7f01014a
			public const int circular_progress = 2130772298;
			
			// aapt resource value: 0x7f01014d
			public const int circular_progress_background_color = 2130772301;
			
			// aapt resource value: 0x7f01014c
			public const int circular_progress_color = 2130772300;
			
			// aapt resource value: 0x7f010149
			public const int circular_stroke_width = 2130772297;
			
			// aapt resource value: 0x7f010118
			public const int closeIcon = 2130772248;
			
			// aapt resource value: 0x7f010087
			public const int closeItemLayout = 2130772103;
			
			// aapt resource value: 0x7f010131
			public const int collapseContentDescription = 2130772273;
			
			// aapt resource value: 0x7f010130
			public const int collapseIcon = 2130772272;
			
			// aapt resource value: 0x7f010028
			public const int collapsedTitleGravity = 2130772008;
			
			// aapt resource value: 0x7f010024
			public const int collapsedTitleTextAppearance = 2130772004;
			
			// aapt resource value: 0x7f010102
			public const int color = 2130772226;
			
			// aapt resource value: 0x7f0100e3
			public const int colorAccent = 2130772195;
			
			// aapt resource value: 0x7f0100e7
			public const int colorButtonNormal = 2130772199;
			
			// aapt resource value: 0x7f0100e5
			public const int colorControlActivated = 2130772197;
			
			// aapt resource value: 0x7f0100e6
			public const int colorControlHighlight = 2130772198;
			
			// aapt resource value: 0x7f0100e4
			public const int colorControlNormal = 2130772196;
			
			// aapt resource value: 0x7f0100e1
			public const int colorPrimary = 2130772193;
			
			// aapt resource value: 0x7f0100e2
			public const int colorPrimaryDark = 2130772194;
			
			// aapt resource value: 0x7f010015
			public const int colorScheme = 2130771989;
			
			// aapt resource value: 0x7f0100e8
			public const int colorSwitchThumbNormal = 2130772200;
			
			// aapt resource value: 0x7f01011d
			public const int commitIcon = 2130772253;
			
			// aapt resource value: 0x7f01015d
			public const int confirm_logout = 2130772317;
			
			// aapt resource value: 0x7f010082
			public const int contentInsetEnd = 2130772098;
			
			// aapt resource value: 0x7f010083
			public const int contentInsetLeft = 2130772099;
			
			// aapt resource value: 0x7f010084
			public const int contentInsetRight = 2130772100;
			
			// aapt resource value: 0x7f010081
			public const int contentInsetStart = 2130772097;
			
			// aapt resource value: 0x7f010066
			public const int contentPadding = 2130772070;
			
			// aapt resource value: 0x7f01006a
			public const int contentPaddingBottom = 2130772074;
			
			// aapt resource value: 0x7f010067
			public const int contentPaddingLeft = 2130772071;
			
			// aapt resource value: 0x7f010068
			public const int contentPaddingRight = 2130772072;
			
			// aapt resource value: 0x7f010069
			public const int contentPaddingTop = 2130772073;
			
			// aapt resource value: 0x7f010025
			public const int contentScrim = 2130772005;
			
			// aapt resource value: 0x7f0100e9
			public const int controlBackground = 2130772201;
			
			// aapt resource value: 0x7f010057
			public const int counterEnabled = 2130772055;
			
			// aapt resource value: 0x7f010058
			public const int counterMaxLength = 2130772056;
			
			// aapt resource value: 0x7f01005a
			public const int counterOverflowTextAppearance = 2130772058;
			
			// aapt resource value: 0x7f010059
			public const int counterTextAppearance = 2130772057;
			
			// aapt resource value: 0x7f01007a
			public const int customNavigationLayout = 2130772090;
			
			// aapt resource value: 0x7f010117
			public const int defaultQueryHint = 2130772247;
			
			// aapt resource value: 0x7f0100ba
			public const int dialogPreferredPadding = 2130772154;
			
			// aapt resource value: 0x7f0100b9
			public const int dialogTheme = 2130772153;
			
			// aapt resource value: 0x7f010070
			public const int displayOptions = 2130772080;
			
			// aapt resource value: 0x7f010076
			public const int divider = 2130772086;
			
			// aapt resource value: 0x7f0100c7
			public const int dividerHorizontal = 2130772167;
			
			// aapt resource value: 0x7f01010c
			public const int dividerPadding = 2130772236;
			
			// aapt resource value: 0x7f0100c6
			public const int dividerVertical = 2130772166;
			
			// aapt resource value: 0x7f010157
			public const int done_button_background = 2130772311;
			
			// aapt resource value: 0x7f010155
			public const int done_button_text = 2130772309;
			
			// aapt resource value: 0x7f010104
			public const int drawableSize = 2130772228;
			
			// aapt resource value: 0x7f01006b
			public const int drawerArrowStyle = 2130772075;
			
			// aapt resource value: 0x7f0100d9
			public const int dropDownListViewStyle = 2130772185;
			
			// aapt resource value: 0x7f0100bd
			public const int dropdownListPreferredItemHeight = 2130772157;
			
			// aapt resource value: 0x7f0100ce
			public const int editTextBackground = 2130772174;
			
			// aapt resource value: 0x7f0100cd
			public const int editTextColor = 2130772173;
			
			// aapt resource value: 0x7f0100f7
			public const int editTextStyle = 2130772215;
			
			// aapt resource value: 0x7f010085
			public const int elevation = 2130772101;
			
			// aapt resource value: 0x7f010055
			public const int errorEnabled = 2130772053;
			
			// aapt resource value: 0x7f010056
			public const int errorTextAppearance = 2130772054;
			
			// aapt resource value: 0x7f010089
			public const int expandActivityOverflowButtonDrawable = 2130772105;
			
			// aapt resource value: 0x7f010017
			public const int expanded = 2130771991;
			
			// aapt resource value: 0x7f010029
			public const int expandedTitleGravity = 2130772009;
			
			// aapt resource value: 0x7f01001e
			public const int expandedTitleMargin = 2130771998;
			
			// aapt resource value: 0x7f010022
			public const int expandedTitleMarginBottom = 2130772002;
			
			// aapt resource value: 0x7f010021
			public const int expandedTitleMarginEnd = 2130772001;
			
			// aapt resource value: 0x7f01001f
			public const int expandedTitleMarginStart = 2130771999;
			
			// aapt resource value: 0x7f010020
			public const int expandedTitleMarginTop = 2130772000;
			
			// aapt resource value: 0x7f010023
			public const int expandedTitleTextAppearance = 2130772003;
			
			// aapt resource value: 0x7f010152
			public const int extra_fields = 2130772306;
			
			// aapt resource value: 0x7f010035
			public const int fabSize = 2130772021;
			
			// aapt resource value: 0x7f01015e
			public const int fetch_user_info = 2130772318;
			
			// aapt resource value: 0x7f010039
			public const int foregroundInsidePadding = 2130772025;
			
			// aapt resource value: 0x7f010105
			public const int gapBetweenBars = 2130772229;
			
			// aapt resource value: 0x7f010119
			public const int goIcon = 2130772249;
			
			// aapt resource value: 0x7f01003f
			public const int headerLayout = 2130772031;
			
			// aapt resource value: 0x7f01006c
			public const int height = 2130772076;
			
			// aapt resource value: 0x7f010080
			public const int hideOnContentScroll = 2130772096;
			
			// aapt resource value: 0x7f01005b
			public const int hintAnimationEnabled = 2130772059;
			
			// aapt resource value: 0x7f010054
			public const int hintEnabled = 2130772052;
			
			// aapt resource value: 0x7f010053
			public const int hintTextAppearance = 2130772051;
			
			// aapt resource value: 0x7f0100bf
			public const int homeAsUpIndicator = 2130772159;
			
			// aapt resource value: 0x7f01007b
			public const int homeLayout = 2130772091;
			
			// aapt resource value: 0x7f010074
			public const int icon = 2130772084;
			
			// aapt resource value: 0x7f010115
			public const int iconifiedByDefault = 2130772245;
			
			// aapt resource value: 0x7f010012
			public const int imageAspectRatio = 2130771986;
			
			// aapt resource value: 0x7f010011
			public const int imageAspectRatioAdjust = 2130771985;
			
			// aapt resource value: 0x7f0100cf
			public const int imageButtonStyle = 2130772175;
			
			// aapt resource value: 0x7f010146
			public const int indeterminate = 2130772294;
			
			// aapt resource value: 0x7f01007d
			public const int indeterminateProgressStyle = 2130772093;
			
			// aapt resource value: 0x7f010147
			public const int indeterminate_interval = 2130772295;
			
			// aapt resource value: 0x7f010088
			public const int initialActivityCount = 2130772104;
			
			// aapt resource value: 0x7f010144
			public const int innerSize = 2130772292;
			
			// aapt resource value: 0x7f010040
			public const int insetForeground = 2130772032;
			
			// aapt resource value: 0x7f01006d
			public const int isLightTheme = 2130772077;
			
			// aapt resource value: 0x7f010162
			public const int is_cropped = 2130772322;
			
			// aapt resource value: 0x7f01003d
			public const int itemBackground = 2130772029;
			
			// aapt resource value: 0x7f01003b
			public const int itemIconTint = 2130772027;
			
			// aapt resource value: 0x7f01007f
			public const int itemPadding = 2130772095;
			
			// aapt resource value: 0x7f01003e
			public const int itemTextAppearance = 2130772030;
			
			// aapt resource value: 0x7f01003c
			public const int itemTextColor = 2130772028;
			
			// aapt resource value: 0x7f01002b
			public const int keylines = 2130772011;
			
			// aapt resource value: 0x7f010114
			public const int layout = 2130772244;
			
			// aapt resource value: 0x7f01005c
			public const int layoutManager = 2130772060;
			
			// aapt resource value: 0x7f01002e
			public const int layout_anchor = 2130772014;
			
			// aapt resource value: 0x7f010030
			public const int layout_anchorGravity = 2130772016;
			
			// aapt resource value: 0x7f01002d
			public const int layout_behavior = 2130772013;
			
			// aapt resource value: 0x7f01001c
			public const int layout_collapseMode = 2130771996;
			
			// aapt resource value: 0x7f01001d
			public const int layout_collapseParallaxMultiplier = 2130771997;
			
			// aapt resource value: 0x7f01002f
			public const int layout_keyline = 2130772015;
			
			// aapt resource value: 0x7f010018
			public const int layout_scrollFlags = 2130771992;
			
			// aapt resource value: 0x7f010019
			public const int layout_scrollInterpolator = 2130771993;
			
			// aapt resource value: 0x7f0100e0
			public const int listChoiceBackgroundIndicator = 2130772192;
			
			// aapt resource value: 0x7f0100bb
			public const int listDividerAlertDialog = 2130772155;
			
			// aapt resource value: 0x7f01008e
			public const int listItemLayout = 2130772110;
			
			// aapt resource value: 0x7f01008b
			public const int listLayout = 2130772107;
			
			// aapt resource value: 0x7f0100da
			public const int listPopupWindowStyle = 2130772186;
			
			// aapt resource value: 0x7f0100d4
			public const int listPreferredItemHeight = 2130772180;
			
			// aapt resource value: 0x7f0100d6
			public const int listPreferredItemHeightLarge = 2130772182;
			
			// aapt resource value: 0x7f0100d5
			public const int listPreferredItemHeightSmall = 2130772181;
			
			// aapt resource value: 0x7f0100d7
			public const int listPreferredItemPaddingLeft = 2130772183;
			
			// aapt resource value: 0x7f0100d8
			public const int listPreferredItemPaddingRight = 2130772184;
			
			// aapt resource value: 0x7f010006
			public const int liteMode = 2130771974;
			
			// aapt resource value: 0x7f01015f
			public const int login_text = 2130772319;
			
			// aapt resource value: 0x7f010075
			public const int logo = 2130772085;
			
			// aapt resource value: 0x7f010134
			public const int logoDescription = 2130772276;
			
			// aapt resource value: 0x7f010160
			public const int logout_text = 2130772320;
			
			// aapt resource value: 0x7f010000
			public const int mapType = 2130771968;
			
			// aapt resource value: 0x7f01013e
			public const int max = 2130772286;
			
			// aapt resource value: 0x7f010042
			public const int maxActionInlineWidth = 2130772034;
			
			// aapt resource value: 0x7f01012f
			public const int maxButtonHeight = 2130772271;
			
			// aapt resource value: 0x7f01010a
			public const int measureWithLargestChild = 2130772234;
			
			// aapt resource value: 0x7f01003a
			public const int menu = 2130772026;
			
			// aapt resource value: 0x7f01008c
			public const int multiChoiceItemLayout = 2130772108;
			
			// aapt resource value: 0x7f010158
			public const int multi_select = 2130772312;
			
			// aapt resource value: 0x7f010133
			public const int navigationContentDescription = 2130772275;
			
			// aapt resource value: 0x7f010132
			public const int navigationIcon = 2130772274;
			
			// aapt resource value: 0x7f01006f
			public const int navigationMode = 2130772079;
			
			// aapt resource value: 0x7f010112
			public const int overlapAnchor = 2130772242;
			
			// aapt resource value: 0x7f010138
			public const int paddingEnd = 2130772280;
			
			// aapt resource value: 0x7f010137
			public const int paddingStart = 2130772279;
			
			// aapt resource value: 0x7f0100dd
			public const int panelBackground = 2130772189;
			
			// aapt resource value: 0x7f0100df
			public const int panelMenuListTheme = 2130772191;
			
			// aapt resource value: 0x7f0100de
			public const int panelMenuListWidth = 2130772190;
			
			// aapt resource value: 0x7f010145
			public const int pinned = 2130772293;
			
			// aapt resource value: 0x7f010141
			public const int pinnedDrawable = 2130772289;
			
			// aapt resource value: 0x7f0100cb
			public const int popupMenuStyle = 2130772171;
			
			// aapt resource value: 0x7f010086
			public const int popupTheme = 2130772102;
			
			// aapt resource value: 0x7f0100cc
			public const int popupWindowStyle = 2130772172;
			
			// aapt resource value: 0x7f010111
			public const int preserveIconSpacing = 2130772241;
			
			// aapt resource value: 0x7f010161
			public const int preset_size = 2130772321;
			
			// aapt resource value: 0x7f010036
			public const int pressedTranslationZ = 2130772022;
			
			// aapt resource value: 0x7f01013d
			public const int progress = 2130772285;
			
			// aapt resource value: 0x7f01007e
			public const int progressBarPadding = 2130772094;
			
			// aapt resource value: 0x7f01007c
			public const int progressBarStyle = 2130772092;
			
			// aapt resource value: 0x7f01013c
			public const int progressButtonStyle = 2130772284;
			
			// aapt resource value: 0x7f010140
			public const int progressColor = 2130772288;
			
			// aapt resource value: 0x7f01011f
			public const int queryBackground = 2130772255;
			
			// aapt resource value: 0x7f010116
			public const int queryHint = 2130772246;
			
			// aapt resource value: 0x7f0100f8
			public const int radioButtonStyle = 2130772216;
			
			// aapt resource value: 0x7f010159
			public const int radius_in_meters = 2130772313;
			
			// aapt resource value: 0x7f0100f9
			public const int ratingBarStyle = 2130772217;
			
			// aapt resource value: 0x7f0100fa
			public const int ratingBarStyleIndicator = 2130772218;
			
			// aapt resource value: 0x7f0100fb
			public const int ratingBarStyleSmall = 2130772219;
			
			// aapt resource value: 0x7f01015a
			public const int results_limit = 2130772314;
			
			// aapt resource value: 0x7f01005e
			public const int reverseLayout = 2130772062;
			
			// aapt resource value: 0x7f010034
			public const int rippleColor = 2130772020;
			
			// aapt resource value: 0x7f010016
			public const int scopeUris = 2130771990;
			
			// aapt resource value: 0x7f01011b
			public const int searchHintIcon = 2130772251;
			
			// aapt resource value: 0x7f01011a
			public const int searchIcon = 2130772250;
			
			// aapt resource value: 0x7f0100d3
			public const int searchViewStyle = 2130772179;
			
			// aapt resource value: 0x7f01015b
			public const int search_text = 2130772315;
			
			// aapt resource value: 0x7f0100fc
			public const int seekBarStyle = 2130772220;
			
			// aapt resource value: 0x7f0100c3
			public const int selectableItemBackground = 2130772163;
			
			// aapt resource value: 0x7f0100c4
			public const int selectableItemBackgroundBorderless = 2130772164;
			
			// aapt resource value: 0x7f010143
			public const int shadowDrawable = 2130772291;
			
			// aapt resource value: 0x7f01010d
			public const int showAsAction = 2130772237;
			
			// aapt resource value: 0x7f01010b
			public const int showDividers = 2130772235;
			
			// aapt resource value: 0x7f010127
			public const int showText = 2130772263;
			
			// aapt resource value: 0x7f010151
			public const int show_pictures = 2130772305;
			
			// aapt resource value: 0x7f01015c
			public const int show_search_box = 2130772316;
			
			// aapt resource value: 0x7f010153
			public const int show_title_bar = 2130772307;
			
			// aapt resource value: 0x7f01008d
			public const int singleChoiceItemLayout = 2130772109;
			
			// aapt resource value: 0x7f01005d
			public const int spanCount = 2130772061;
			
			// aapt resource value: 0x7f010103
			public const int spinBars = 2130772227;
			
			// aapt resource value: 0x7f0100be
			public const int spinnerDropDownItemStyle = 2130772158;
			
			// aapt resource value: 0x7f0100fd
			public const int spinnerStyle = 2130772221;
			
			// aapt resource value: 0x7f010126
			public const int splitTrack = 2130772262;
			
			// aapt resource value: 0x7f01008f
			public const int srcCompat = 2130772111;
			
			// aapt resource value: 0x7f01005f
			public const int stackFromEnd = 2130772063;
			
			// aapt resource value: 0x7f010113
			public const int state_above_anchor = 2130772243;
			
			// aapt resource value: 0x7f01002c
			public const int statusBarBackground = 2130772012;
			
			// aapt resource value: 0x7f010026
			public const int statusBarScrim = 2130772006;
			
			// aapt resource value: 0x7f010120
			public const int submitBackground = 2130772256;
			
			// aapt resource value: 0x7f010071
			public const int subtitle = 2130772081;
			
			// aapt resource value: 0x7f010129
			public const int subtitleTextAppearance = 2130772265;
			
			// aapt resource value: 0x7f010136
			public const int subtitleTextColor = 2130772278;
			
			// aapt resource value: 0x7f010073
			public const int subtitleTextStyle = 2130772083;
			
			// aapt resource value: 0x7f01011e
			public const int suggestionRowLayout = 2130772254;
			
			// aapt resource value: 0x7f010124
			public const int switchMinWidth = 2130772260;
			
			// aapt resource value: 0x7f010125
			public const int switchPadding = 2130772261;
			
			// aapt resource value: 0x7f0100fe
			public const int switchStyle = 2130772222;
			
			// aapt resource value: 0x7f010123
			public const int switchTextAppearance = 2130772259;
			
			// aapt resource value: 0x7f010046
			public const int tabBackground = 2130772038;
			
			// aapt resource value: 0x7f010045
			public const int tabContentStart = 2130772037;
			
			// aapt resource value: 0x7f010048
			public const int tabGravity = 2130772040;
			
			// aapt resource value: 0x7f010043
			public const int tabIndicatorColor = 2130772035;
			
			// aapt resource value: 0x7f010044
			public const int tabIndicatorHeight = 2130772036;
			
			// aapt resource value: 0x7f01004a
			public const int tabMaxWidth = 2130772042;
			
			// aapt resource value: 0x7f010049
			public const int tabMinWidth = 2130772041;
			
			// aapt resource value: 0x7f010047
			public const int tabMode = 2130772039;
			
			// aapt resource value: 0x7f010052
			public const int tabPadding = 2130772050;
			
			// aapt resource value: 0x7f010051
			public const int tabPaddingBottom = 2130772049;
			
			// aapt resource value: 0x7f010050
			public const int tabPaddingEnd = 2130772048;
			
			// aapt resource value: 0x7f01004e
			public const int tabPaddingStart = 2130772046;
			
			// aapt resource value: 0x7f01004f
			public const int tabPaddingTop = 2130772047;
			
			// aapt resource value: 0x7f01004d
			public const int tabSelectedTextColor = 2130772045;
			
			// aapt resource value: 0x7f01004b
			public const int tabTextAppearance = 2130772043;
			
			// aapt resource value: 0x7f01004c
			public const int tabTextColor = 2130772044;
			
			// aapt resource value: 0x7f010090
			public const int textAllCaps = 2130772112;
			
			// aapt resource value: 0x7f0100b7
			public const int textAppearanceLargePopupMenu = 2130772151;
			
			// aapt resource value: 0x7f0100db
			public const int textAppearanceListItem = 2130772187;
			
			// aapt resource value: 0x7f0100dc
			public const int textAppearanceListItemSmall = 2130772188;
			
			// aapt resource value: 0x7f0100d1
			public const int textAppearanceSearchResultSubtitle = 2130772177;
			
			// aapt resource value: 0x7f0100d0
			public const int textAppearanceSearchResultTitle = 2130772176;
			
			// aapt resource value: 0x7f0100b8
			public const int textAppearanceSmallPopupMenu = 2130772152;
			
			// aapt resource value: 0x7f0100ee
			public const int textColorAlertDialogListItem = 2130772206;
			
			// aapt resource value: 0x7f010033
			public const int textColorError = 2130772019;
			
			// aapt resource value: 0x7f0100d2
			public const int textColorSearchUrl = 2130772178;
			
			// aapt resource value: 0x7f010139
			public const int theme = 2130772281;
			
			// aapt resource value: 0x7f010109
			public const int thickness = 2130772233;
			
			// aapt resource value: 0x7f010122
			public const int thumbTextPadding = 2130772258;
			
			// aapt resource value: 0x7f01006e
			public const int title = 2130772078;
			
			// aapt resource value: 0x7f01002a
			public const int titleEnabled = 2130772010;
			
			// aapt resource value: 0x7f01012e
			public const int titleMarginBottom = 2130772270;
			
			// aapt resource value: 0x7f01012c
			public const int titleMarginEnd = 2130772268;
			
			// aapt resource value: 0x7f01012b
			public const int titleMarginStart = 2130772267;
			
			// aapt resource value: 0x7f01012d
			public const int titleMarginTop = 2130772269;
			
			// aapt resource value: 0x7f01012a
			public const int titleMargins = 2130772266;
			
			// aapt resource value: 0x7f010128
			public const int titleTextAppearance = 2130772264;
			
			// aapt resource value: 0x7f010135
			public const int titleTextColor = 2130772277;
			
			// aapt resource value: 0x7f010072
			public const int titleTextStyle = 2130772082;
			
			// aapt resource value: 0x7f010156
			public const int title_bar_background = 2130772310;
			
			// aapt resource value: 0x7f010154
			public const int title_text = 2130772308;
			
			// aapt resource value: 0x7f010027
			public const int toolbarId = 2130772007;
			
			// aapt resource value: 0x7f0100ca
			public const int toolbarNavigationButtonStyle = 2130772170;
			
			// aapt resource value: 0x7f0100c9
			public const int toolbarStyle = 2130772169;
			
			// aapt resource value: 0x7f010121
			public const int track = 2130772257;
			
			// aapt resource value: 0x7f010007
			public const int uiCompass = 2130771975;
			
			// aapt resource value: 0x7f01000f
			public const int uiMapToolbar = 2130771983;
			
			// aapt resource value: 0x7f010008
			public const int uiRotateGestures = 2130771976;
			
			// aapt resource value: 0x7f010009
			public const int uiScrollGestures = 2130771977;
			
			// aapt resource value: 0x7f01000a
			public const int uiTiltGestures = 2130771978;
			
			// aapt resource value: 0x7f01000b
			public const int uiZoomControls = 2130771979;
			
			// aapt resource value: 0x7f01000c
			public const int uiZoomGestures = 2130771980;
			
			// aapt resource value: 0x7f010142
			public const int unpinnedDrawable = 2130772290;
			
			// aapt resource value: 0x7f010038
			public const int useCompatPadding = 2130772024;
			
			// aapt resource value: 0x7f01000d
			public const int useViewLifecycle = 2130771981;
			
			// aapt resource value: 0x7f01011c
			public const int voiceIcon = 2130772252;
			
			// aapt resource value: 0x7f010091
			public const int windowActionBar = 2130772113;
			
			// aapt resource value: 0x7f010093
			public const int windowActionBarOverlay = 2130772115;
			
			// aapt resource value: 0x7f010094
			public const int windowActionModeOverlay = 2130772116;
			
			// aapt resource value: 0x7f010098
			public const int windowFixedHeightMajor = 2130772120;
			
			// aapt resource value: 0x7f010096
			public const int windowFixedHeightMinor = 2130772118;
			
			// aapt resource value: 0x7f010095
			public const int windowFixedWidthMajor = 2130772117;
			
			// aapt resource value: 0x7f010097
			public const int windowFixedWidthMinor = 2130772119;
			
			// aapt resource value: 0x7f010099
			public const int windowMinWidthMajor = 2130772121;
			
			// aapt resource value: 0x7f01009a
			public const int windowMinWidthMinor = 2130772122;
			
			// aapt resource value: 0x7f010092
			public const int windowNoTitle = 2130772114;
			
			// aapt resource value: 0x7f01000e
			public const int zOrderOnTop = 2130771982;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Boolean
		{
			
			// aapt resource value: 0x7f0c0003
			public const int abc_action_bar_embed_tabs = 2131492867;
			
			// aapt resource value: 0x7f0c0001
			public const int abc_action_bar_embed_tabs_pre_jb = 2131492865;
			
			// aapt resource value: 0x7f0c0004
			public const int abc_action_bar_expanded_action_views_exclusive = 2131492868;
			
			// aapt resource value: 0x7f0c0000
			public const int abc_allow_stacked_button_bar = 2131492864;
			
			// aapt resource value: 0x7f0c0005
			public const int abc_config_actionMenuItemAllCaps = 2131492869;
			
			// aapt resource value: 0x7f0c0002
			public const int abc_config_allowActionMenuItemTextWithIcon = 2131492866;
			
			// aapt resource value: 0x7f0c0006
			public const int abc_config_closeDialogWhenTouchOutside = 2131492870;
			
			// aapt resource value: 0x7f0c0007
			public const int abc_config_showMenuShortcutsWhenKeyboardPresent = 2131492871;
			
			static Boolean()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean()
			{
			}
		}
		
		public partial class Color
		{
			
			// aapt resource value: 0x7f08007f
			public const int abc_background_cache_hint_selector_material_dark = 2131230847;
			
			// aapt resource value: 0x7f080080
			public const int abc_background_cache_hint_selector_material_light = 2131230848;
			
			// aapt resource value: 0x7f080081
			public const int abc_color_highlight_material = 2131230849;
			
			// aapt resource value: 0x7f08001f
			public const int abc_input_method_navigation_guard = 2131230751;
			
			// aapt resource value: 0x7f080082
			public const int abc_primary_text_disable_only_material_dark = 2131230850;
			
			// aapt resource value: 0x7f080083
			public const int abc_primary_text_disable_only_material_light = 2131230851;
			
			// aapt resource value: 0x7f080084
			public const int abc_primary_text_material_dark = 2131230852;
			
			// aapt resource value: 0x7f080085
			public const int abc_primary_text_material_light = 2131230853;
			
			// aapt resource value: 0x7f080086
			public const int abc_search_url_text = 2131230854;
			
			// aapt resource value: 0x7f080020
			public const int abc_search_url_text_normal = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int abc_search_url_text_pressed = 2131230753;
			
			// aapt resource value: 0x7f080022
			public const int abc_search_url_text_selected = 2131230754;
			
			// aapt resource value: 0x7f080087
			public const int abc_secondary_text_material_dark = 2131230855;
			
			// aapt resource value: 0x7f080088
			public const int abc_secondary_text_material_light = 2131230856;
			
			// aapt resource value: 0x7f080023
			public const int accent_material_dark = 2131230755;
			
			// aapt resource value: 0x7f080024
			public const int accent_material_light = 2131230756;
			
			// aapt resource value: 0x7f080025
			public const int background_floating_material_dark = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int background_floating_material_light = 2131230758;
			
			// aapt resource value: 0x7f080027
			public const int background_material_dark = 2131230759;
			
			// aapt resource value: 0x7f080028
			public const int background_material_light = 2131230760;
			
			// aapt resource value: 0x7f080029
			public const int bright_foreground_disabled_material_dark = 2131230761;
			
			// aapt resource value: 0x7f08002a
			public const int bright_foreground_disabled_material_light = 2131230762;
			
			// aapt resource value: 0x7f08002b
			public const int bright_foreground_inverse_material_dark = 2131230763;
			
			// aapt resource value: 0x7f08002c
			public const int bright_foreground_inverse_material_light = 2131230764;
			
			// aapt resource value: 0x7f08002d
			public const int bright_foreground_material_dark = 2131230765;
			
			// aapt resource value: 0x7f08002e
			public const int bright_foreground_material_light = 2131230766;
			
			// aapt resource value: 0x7f08002f
			public const int button_material_dark = 2131230767;
			
			// aapt resource value: 0x7f080030
			public const int button_material_light = 2131230768;
			
			// aapt resource value: 0x7f08001b
			public const int cardview_dark_background = 2131230747;
			
			// aapt resource value: 0x7f08001c
			public const int cardview_light_background = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int cardview_shadow_end_color = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int cardview_shadow_start_color = 2131230750;
			
			// aapt resource value: 0x7f08007a
			public const int com_facebook_blue = 2131230842;
			
			// aapt resource value: 0x7f08007e
			public const int com_facebook_loginview_text_color = 2131230846;
			
			// aapt resource value: 0x7f080078
			public const int com_facebook_picker_search_bar_background = 2131230840;
			
			// aapt resource value: 0x7f080079
			public const int com_facebook_picker_search_bar_text = 2131230841;
			
			// aapt resource value: 0x7f08007c
			public const int com_facebook_usersettingsfragment_connected_shadow_color = 2131230844;
			
			// aapt resource value: 0x7f08007b
			public const int com_facebook_usersettingsfragment_connected_text_color = 2131230843;
			
			// aapt resource value: 0x7f08007d
			public const int com_facebook_usersettingsfragment_not_connected_text_color = 2131230845;
			
			// aapt resource value: 0x7f080008
			public const int common_action_bar_splitter = 2131230728;
			
			// aapt resource value: 0x7f080089
			public const int common_google_signin_btn_text_dark = 2131230857;
			
			// aapt resource value: 0x7f080009
			public const int common_google_signin_btn_text_dark_default = 2131230729;
			
			// aapt resource value: 0x7f08000b
			public const int common_google_signin_btn_text_dark_disabled = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int common_google_signin_btn_text_dark_focused = 2131230732;
			
			// aapt resource value: 0x7f08000a
			public const int common_google_signin_btn_text_dark_pressed = 2131230730;
			
			// aapt resource value: 0x7f08008a
			public const int common_google_signin_btn_text_light = 2131230858;
			
			// aapt resource value: 0x7f08000d
			public const int common_google_signin_btn_text_light_default = 2131230733;
			
			// aapt resource value: 0x7f08000f
			public const int common_google_signin_btn_text_light_disabled = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int common_google_signin_btn_text_light_focused = 2131230736;
			
			// aapt resource value: 0x7f08000e
			public const int common_google_signin_btn_text_light_pressed = 2131230734;
			
			// aapt resource value: 0x7f08008b
			public const int common_plus_signin_btn_text_dark = 2131230859;
			
			// aapt resource value: 0x7f080000
			public const int common_plus_signin_btn_text_dark_default = 2131230720;
			
			// aapt resource value: 0x7f080002
			public const int common_plus_signin_btn_text_dark_disabled = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int common_plus_signin_btn_text_dark_focused = 2131230723;
			
			// aapt resource value: 0x7f080001
			public const int common_plus_signin_btn_text_dark_pressed = 2131230721;
			
			// aapt resource value: 0x7f08008c
			public const int common_plus_signin_btn_text_light = 2131230860;
			
			// aapt resource value: 0x7f080004
			public const int common_plus_signin_btn_text_light_default = 2131230724;
			
			// aapt resource value: 0x7f080006
			public const int common_plus_signin_btn_text_light_disabled = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int common_plus_signin_btn_text_light_focused = 2131230727;
			
			// aapt resource value: 0x7f080005
			public const int common_plus_signin_btn_text_light_pressed = 2131230725;
			
			// aapt resource value: 0x7f080011
			public const int design_fab_shadow_end_color = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int design_fab_shadow_mid_color = 2131230738;
			
			// aapt resource value: 0x7f080013
			public const int design_fab_shadow_start_color = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int design_fab_stroke_end_inner_color = 2131230740;
			
			// aapt resource value: 0x7f080015
			public const int design_fab_stroke_end_outer_color = 2131230741;
			
			// aapt resource value: 0x7f080016
			public const int design_fab_stroke_top_inner_color = 2131230742;
			
			// aapt resource value: 0x7f080017
			public const int design_fab_stroke_top_outer_color = 2131230743;
			
			// aapt resource value: 0x7f080018
			public const int design_snackbar_background_color = 2131230744;
			
			// aapt resource value: 0x7f080019
			public const int design_textinput_error_color_dark = 2131230745;
			
			// aapt resource value: 0x7f08001a
			public const int design_textinput_error_color_light = 2131230746;
			
			// aapt resource value: 0x7f080031
			public const int dim_foreground_disabled_material_dark = 2131230769;
			
			// aapt resource value: 0x7f080032
			public const int dim_foreground_disabled_material_light = 2131230770;
			
			// aapt resource value: 0x7f080033
			public const int dim_foreground_material_dark = 2131230771;
			
			// aapt resource value: 0x7f080034
			public const int dim_foreground_material_light = 2131230772;
			
			// aapt resource value: 0x7f080035
			public const int foreground_material_dark = 2131230773;
			
			// aapt resource value: 0x7f080036
			public const int foreground_material_light = 2131230774;
			
			// aapt resource value: 0x7f080037
			public const int highlighted_text_material_dark = 2131230775;
			
			// aapt resource value: 0x7f080038
			public const int highlighted_text_material_light = 2131230776;
			
			// aapt resource value: 0x7f080039
			public const int hint_foreground_material_dark = 2131230777;
			
			// aapt resource value: 0x7f08003a
			public const int hint_foreground_material_light = 2131230778;
			
			// aapt resource value: 0x7f08003b
			public const int material_blue_grey_800 = 2131230779;
			
			// aapt resource value: 0x7f08003c
			public const int material_blue_grey_900 = 2131230780;
			
			// aapt resource value: 0x7f08003d
			public const int material_blue_grey_950 = 2131230781;
			
			// aapt resource value: 0x7f08003e
			public const int material_deep_teal_200 = 2131230782;
			
			// aapt resource value: 0x7f08003f
			public const int material_deep_teal_500 = 2131230783;
			
			// aapt resource value: 0x7f080040
			public const int material_grey_100 = 2131230784;
			
			// aapt resource value: 0x7f080041
			public const int material_grey_300 = 2131230785;
			
			// aapt resource value: 0x7f080042
			public const int material_grey_50 = 2131230786;
			
			// aapt resource value: 0x7f080043
			public const int material_grey_600 = 2131230787;
			
			// aapt resource value: 0x7f080044
			public const int material_grey_800 = 2131230788;
			
			// aapt resource value: 0x7f080045
			public const int material_grey_850 = 2131230789;
			
			// aapt resource value: 0x7f080046
			public const int material_grey_900 = 2131230790;
			
			// aapt resource value: 0x7f080047
			public const int primary_dark_material_dark = 2131230791;
			
			// aapt resource value: 0x7f080048
			public const int primary_dark_material_light = 2131230792;
			
			// aapt resource value: 0x7f080049
			public const int primary_material_dark = 2131230793;
			
			// aapt resource value: 0x7f08004a
			public const int primary_material_light = 2131230794;
			
			// aapt resource value: 0x7f08004b
			public const int primary_text_default_material_dark = 2131230795;
			
			// aapt resource value: 0x7f08004c
			public const int primary_text_default_material_light = 2131230796;
			
			// aapt resource value: 0x7f08004d
			public const int primary_text_disabled_material_dark = 2131230797;
			
			// aapt resource value: 0x7f08004e
			public const int primary_text_disabled_material_light = 2131230798;
			
			// aapt resource value: 0x7f080059
			public const int progress_default_circle_color = 2131230809;
			
			// aapt resource value: 0x7f08005a
			public const int progress_default_progress_color = 2131230810;
			
			// aapt resource value: 0x7f08005b
			public const int refractored_background_dark = 2131230811;
			
			// aapt resource value: 0x7f080060
			public const int refractored_background_holo_dark = 2131230816;
			
			// aapt resource value: 0x7f080061
			public const int refractored_background_holo_light = 2131230817;
			
			// aapt resource value: 0x7f08005c
			public const int refractored_background_light = 2131230812;
			
			// aapt resource value: 0x7f08005d
			public const int refractored_bright_foreground_dark = 2131230813;
			
			// aapt resource value: 0x7f08005f
			public const int refractored_bright_foreground_dark_disabled = 2131230815;
			
			// aapt resource value: 0x7f080064
			public const int refractored_bright_foreground_disabled_holo_dark = 2131230820;
			
			// aapt resource value: 0x7f080065
			public const int refractored_bright_foreground_disabled_holo_light = 2131230821;
			
			// aapt resource value: 0x7f080062
			public const int refractored_bright_foreground_holo_dark = 2131230818;
			
			// aapt resource value: 0x7f080063
			public const int refractored_bright_foreground_holo_light = 2131230819;
			
			// aapt resource value: 0x7f08005e
			public const int refractored_bright_foreground_light = 2131230814;
			
			// aapt resource value: 0x7f080067
			public const int refractored_dim_foreground_disabled_holo_dark = 2131230823;
			
			// aapt resource value: 0x7f08006a
			public const int refractored_dim_foreground_disabled_holo_light = 2131230826;
			
			// aapt resource value: 0x7f080066
			public const int refractored_dim_foreground_holo_dark = 2131230822;
			
			// aapt resource value: 0x7f080069
			public const int refractored_dim_foreground_holo_light = 2131230825;
			
			// aapt resource value: 0x7f08006c
			public const int refractored_highlighted_text_holo_dark = 2131230828;
			
			// aapt resource value: 0x7f08006d
			public const int refractored_highlighted_text_holo_light = 2131230829;
			
			// aapt resource value: 0x7f080068
			public const int refractored_hint_foreground_holo_dark = 2131230824;
			
			// aapt resource value: 0x7f08006b
			public const int refractored_hint_foreground_holo_light = 2131230827;
			
			// aapt resource value: 0x7f080077
			public const int refractored_holo_blue_bright = 2131230839;
			
			// aapt resource value: 0x7f080071
			public const int refractored_holo_blue_dark = 2131230833;
			
			// aapt resource value: 0x7f08006e
			public const int refractored_holo_blue_light = 2131230830;
			
			// aapt resource value: 0x7f080072
			public const int refractored_holo_green_dark = 2131230834;
			
			// aapt resource value: 0x7f08006f
			public const int refractored_holo_green_light = 2131230831;
			
			// aapt resource value: 0x7f080076
			public const int refractored_holo_orange_dark = 2131230838;
			
			// aapt resource value: 0x7f080075
			public const int refractored_holo_orange_light = 2131230837;
			
			// aapt resource value: 0x7f080074
			public const int refractored_holo_purple = 2131230836;
			
			// aapt resource value: 0x7f080073
			public const int refractored_holo_red_dark = 2131230835;
			
			// aapt resource value: 0x7f080070
			public const int refractored_holo_red_light = 2131230832;
			
			// aapt resource value: 0x7f08004f
			public const int ripple_material_dark = 2131230799;
			
			// aapt resource value: 0x7f080050
			public const int ripple_material_light = 2131230800;
			
			// aapt resource value: 0x7f080051
			public const int secondary_text_default_material_dark = 2131230801;
			
			// aapt resource value: 0x7f080052
			public const int secondary_text_default_material_light = 2131230802;
			
			// aapt resource value: 0x7f080053
			public const int secondary_text_disabled_material_dark = 2131230803;
			
			// aapt resource value: 0x7f080054
			public const int secondary_text_disabled_material_light = 2131230804;
			
			// aapt resource value: 0x7f080055
			public const int switch_thumb_disabled_material_dark = 2131230805;
			
			// aapt resource value: 0x7f080056
			public const int switch_thumb_disabled_material_light = 2131230806;
			
			// aapt resource value: 0x7f08008d
			public const int switch_thumb_material_dark = 2131230861;
			
			// aapt resource value: 0x7f08008e
			public const int switch_thumb_material_light = 2131230862;
			
			// aapt resource value: 0x7f080057
			public const int switch_thumb_normal_material_dark = 2131230807;
			
			// aapt resource value: 0x7f080058
			public const int switch_thumb_normal_material_light = 2131230808;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
	}
}
#pragma warning restore 1591
