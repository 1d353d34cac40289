#pragma warning disable 1591

namespace CMSApp {
	
	
	public partial class Resource {
		public partial class Styleable {
			
			
			public const int ActionBar_background = 10;
			
			public const int ActionBar_backgroundSplit = 12;
			
			public const int ActionBar_backgroundStacked = 11;
			
			public const int ActionBar_contentInsetEnd = 21;
			
			public const int ActionBar_contentInsetLeft = 22;
			
			public const int ActionBar_contentInsetRight = 23;
			
			public const int ActionBar_contentInsetStart = 20;
			
			public const int ActionBar_customNavigationLayout = 13;
			
			public const int ActionBar_displayOptions = 3;
			
			public const int ActionBar_divider = 9;
			
			public const int ActionBar_elevation = 24;
			
			public const int ActionBar_height = 0;
			
			public const int ActionBar_hideOnContentScroll = 19;
			
			public const int ActionBar_homeAsUpIndicator = 26;
			
			public const int ActionBar_homeLayout = 14;
			
			public const int ActionBar_icon = 7;
			
			public const int ActionBar_indeterminateProgressStyle = 16;
			
			public const int ActionBar_itemPadding = 18;
			
			public const int ActionBar_logo = 8;
			
			public const int ActionBar_navigationMode = 2;
			
			public const int ActionBar_popupTheme = 25;
			
			public const int ActionBar_progressBarPadding = 17;
			
			public const int ActionBar_progressBarStyle = 15;
			
			public const int ActionBar_subtitle = 4;
			
			public const int ActionBar_subtitleTextStyle = 6;
			
			public const int ActionBar_title = 1;
			
			public const int ActionBar_titleTextStyle = 5;
			
			
			public const int ActionBarLayout_android_layout_gravity = 0;
			
			
			public const int ActionMenuItemView_android_minWidth = 0;
			
			public static int[] ActionMenuView;
			
			
			public const int ActionMode_background = 3;
			
			public const int ActionMode_backgroundSplit = 4;
			
			public const int ActionMode_closeItemLayout = 5;
			
			public const int ActionMode_height = 0;
			
			public const int ActionMode_subtitleTextStyle = 2;
			
			public const int ActionMode_titleTextStyle = 1;
			
			
			public const int ActivityChooserView_expandActivityOverflowButtonDrawable = 1;
			
			public const int ActivityChooserView_initialActivityCount = 0;
			
			
			public const int AlertDialog_android_layout = 0;
			
			public const int AlertDialog_buttonPanelSideLayout = 1;
			
			public const int AlertDialog_listItemLayout = 5;
			
			public const int AlertDialog_listLayout = 2;
			
			public const int AlertDialog_multiChoiceItemLayout = 3;
			
			public const int AlertDialog_singleChoiceItemLayout = 4;
			
			
			public const int AppBarLayout_android_background = 0;
			
			public const int AppBarLayout_elevation = 2;
			
			public const int AppBarLayout_expanded = 1;
			
			
			public const int AppBarLayout_LayoutParams_layout_scrollFlags = 0;
			
			public const int AppBarLayout_LayoutParams_layout_scrollInterpolator = 1;
			
			
			public const int AppCompatImageView_android_src = 0;
			
			public const int AppCompatImageView_srcCompat = 1;
			
			
			public const int AppCompatTextView_android_textAppearance = 0;
			
			public const int AppCompatTextView_textAllCaps = 1;
			
			
			public const int AppCompatTheme_actionBarDivider = 23;
			
			public const int AppCompatTheme_actionBarItemBackground = 24;
			
			public const int AppCompatTheme_actionBarPopupTheme = 17;
			
			public const int AppCompatTheme_actionBarSize = 22;
			
			public const int AppCompatTheme_actionBarSplitStyle = 19;
			
			public const int AppCompatTheme_actionBarStyle = 18;
			
			public const int AppCompatTheme_actionBarTabBarStyle = 13;
			
			public const int AppCompatTheme_actionBarTabStyle = 12;
			
			public const int AppCompatTheme_actionBarTabTextStyle = 14;
			
			public const int AppCompatTheme_actionBarTheme = 20;
			
			public const int AppCompatTheme_actionBarWidgetTheme = 21;
			
			public const int AppCompatTheme_actionButtonStyle = 49;
			
			public const int AppCompatTheme_actionDropDownStyle = 45;
			
			public const int AppCompatTheme_actionMenuTextAppearance = 25;
			
			public const int AppCompatTheme_actionMenuTextColor = 26;
			
			public const int AppCompatTheme_actionModeBackground = 29;
			
			public const int AppCompatTheme_actionModeCloseButtonStyle = 28;
			
			public const int AppCompatTheme_actionModeCloseDrawable = 31;
			
			public const int AppCompatTheme_actionModeCopyDrawable = 33;
			
			public const int AppCompatTheme_actionModeCutDrawable = 32;
			
			public const int AppCompatTheme_actionModeFindDrawable = 37;
			
			public const int AppCompatTheme_actionModePasteDrawable = 34;
			
			public const int AppCompatTheme_actionModePopupWindowStyle = 39;
			
			public const int AppCompatTheme_actionModeSelectAllDrawable = 35;
			
			public const int AppCompatTheme_actionModeShareDrawable = 36;
			
			public const int AppCompatTheme_actionModeSplitBackground = 30;
			
			public const int AppCompatTheme_actionModeStyle = 27;
			
			public const int AppCompatTheme_actionModeWebSearchDrawable = 38;
			
			public const int AppCompatTheme_actionOverflowButtonStyle = 15;
			
			public const int AppCompatTheme_actionOverflowMenuStyle = 16;
			
			public const int AppCompatTheme_activityChooserViewStyle = 57;
			
			public const int AppCompatTheme_alertDialogButtonGroupStyle = 92;
			
			public const int AppCompatTheme_alertDialogCenterButtons = 93;
			
			public const int AppCompatTheme_alertDialogStyle = 91;
			
			public const int AppCompatTheme_alertDialogTheme = 94;
			
			public const int AppCompatTheme_android_windowAnimationStyle = 1;
			
			public const int AppCompatTheme_android_windowIsFloating = 0;
			
			public const int AppCompatTheme_autoCompleteTextViewStyle = 99;
			
			public const int AppCompatTheme_borderlessButtonStyle = 54;
			
			public const int AppCompatTheme_buttonBarButtonStyle = 51;
			
			public const int AppCompatTheme_buttonBarNegativeButtonStyle = 97;
			
			public const int AppCompatTheme_buttonBarNeutralButtonStyle = 98;
			
			public const int AppCompatTheme_buttonBarPositiveButtonStyle = 96;
			
			public const int AppCompatTheme_buttonBarStyle = 50;
			
			public const int AppCompatTheme_buttonStyle = 100;
			
			public const int AppCompatTheme_buttonStyleSmall = 101;
			
			public const int AppCompatTheme_checkboxStyle = 102;
			
			public const int AppCompatTheme_checkedTextViewStyle = 103;
			
			public const int AppCompatTheme_colorAccent = 84;
			
			public const int AppCompatTheme_colorButtonNormal = 88;
			
			public const int AppCompatTheme_colorControlActivated = 86;
			
			public const int AppCompatTheme_colorControlHighlight = 87;
			
			public const int AppCompatTheme_colorControlNormal = 85;
			
			public const int AppCompatTheme_colorPrimary = 82;
			
			public const int AppCompatTheme_colorPrimaryDark = 83;
			
			public const int AppCompatTheme_colorSwitchThumbNormal = 89;
			
			public const int AppCompatTheme_controlBackground = 90;
			
			public const int AppCompatTheme_dialogPreferredPadding = 43;
			
			public const int AppCompatTheme_dialogTheme = 42;
			
			public const int AppCompatTheme_dividerHorizontal = 56;
			
			public const int AppCompatTheme_dividerVertical = 55;
			
			public const int AppCompatTheme_dropDownListViewStyle = 74;
			
			public const int AppCompatTheme_dropdownListPreferredItemHeight = 46;
			
			public const int AppCompatTheme_editTextBackground = 63;
			
			public const int AppCompatTheme_editTextColor = 62;
			
			public const int AppCompatTheme_editTextStyle = 104;
			
			public const int AppCompatTheme_homeAsUpIndicator = 48;
			
			public const int AppCompatTheme_imageButtonStyle = 64;
			
			public const int AppCompatTheme_listChoiceBackgroundIndicator = 81;
			
			public const int AppCompatTheme_listDividerAlertDialog = 44;
			
			public const int AppCompatTheme_listPopupWindowStyle = 75;
			
			public const int AppCompatTheme_listPreferredItemHeight = 69;
			
			public const int AppCompatTheme_listPreferredItemHeightLarge = 71;
			
			public const int AppCompatTheme_listPreferredItemHeightSmall = 70;
			
			public const int AppCompatTheme_listPreferredItemPaddingLeft = 72;
			
			public const int AppCompatTheme_listPreferredItemPaddingRight = 73;
			
			public const int AppCompatTheme_panelBackground = 78;
			
			public const int AppCompatTheme_panelMenuListTheme = 80;
			
			public const int AppCompatTheme_panelMenuListWidth = 79;
			
			public const int AppCompatTheme_popupMenuStyle = 60;
			
			public const int AppCompatTheme_popupWindowStyle = 61;
			
			public const int AppCompatTheme_radioButtonStyle = 105;
			
			public const int AppCompatTheme_ratingBarStyle = 106;
			
			public const int AppCompatTheme_ratingBarStyleIndicator = 107;
			
			public const int AppCompatTheme_ratingBarStyleSmall = 108;
			
			public const int AppCompatTheme_searchViewStyle = 68;
			
			public const int AppCompatTheme_seekBarStyle = 109;
			
			public const int AppCompatTheme_selectableItemBackground = 52;
			
			public const int AppCompatTheme_selectableItemBackgroundBorderless = 53;
			
			public const int AppCompatTheme_spinnerDropDownItemStyle = 47;
			
			public const int AppCompatTheme_spinnerStyle = 110;
			
			public const int AppCompatTheme_switchStyle = 111;
			
			public const int AppCompatTheme_textAppearanceLargePopupMenu = 40;
			
			public const int AppCompatTheme_textAppearanceListItem = 76;
			
			public const int AppCompatTheme_textAppearanceListItemSmall = 77;
			
			public const int AppCompatTheme_textAppearanceSearchResultSubtitle = 66;
			
			public const int AppCompatTheme_textAppearanceSearchResultTitle = 65;
			
			public const int AppCompatTheme_textAppearanceSmallPopupMenu = 41;
			
			public const int AppCompatTheme_textColorAlertDialogListItem = 95;
			
			public const int AppCompatTheme_textColorSearchUrl = 67;
			
			public const int AppCompatTheme_toolbarNavigationButtonStyle = 59;
			
			public const int AppCompatTheme_toolbarStyle = 58;
			
			public const int AppCompatTheme_windowActionBar = 2;
			
			public const int AppCompatTheme_windowActionBarOverlay = 4;
			
			public const int AppCompatTheme_windowActionModeOverlay = 5;
			
			public const int AppCompatTheme_windowFixedHeightMajor = 9;
			
			public const int AppCompatTheme_windowFixedHeightMinor = 7;
			
			public const int AppCompatTheme_windowFixedWidthMajor = 6;
			
			public const int AppCompatTheme_windowFixedWidthMinor = 8;
			
			public const int AppCompatTheme_windowMinWidthMajor = 10;
			
			public const int AppCompatTheme_windowMinWidthMinor = 11;
			
			public const int AppCompatTheme_windowNoTitle = 3;
			
			
			public const int BottomSheetBehavior_Params_behavior_hideable = 1;
			
			public const int BottomSheetBehavior_Params_behavior_peekHeight = 0;
			
			
			public const int ButtonBarLayout_allowStacking = 0;
			
			
			public const int CardView_android_minHeight = 1;
			
			public const int CardView_android_minWidth = 0;
			
			public const int CardView_cardBackgroundColor = 2;
			
			public const int CardView_cardCornerRadius = 3;
			
			public const int CardView_cardElevation = 4;
			
			public const int CardView_cardMaxElevation = 5;
			
			public const int CardView_cardPreventCornerOverlap = 7;
			
			public const int CardView_cardUseCompatPadding = 6;
			
			public const int CardView_contentPadding = 8;
			
			public const int CardView_contentPaddingBottom = 12;
			
			public const int CardView_contentPaddingLeft = 9;
			
			public const int CardView_contentPaddingRight = 10;
			
			public const int CardView_contentPaddingTop = 11;
			
			
			public const int CollapsingAppBarLayout_LayoutParams_layout_collapseMode = 0;
			
			public const int CollapsingAppBarLayout_LayoutParams_layout_collapseParallaxMultiplier = 1;
			
			
			public const int CollapsingToolbarLayout_collapsedTitleGravity = 10;
			
			public const int CollapsingToolbarLayout_collapsedTitleTextAppearance = 6;
			
			public const int CollapsingToolbarLayout_contentScrim = 7;
			
			public const int CollapsingToolbarLayout_expandedTitleGravity = 11;
			
			public const int CollapsingToolbarLayout_expandedTitleMargin = 0;
			
			public const int CollapsingToolbarLayout_expandedTitleMarginBottom = 4;
			
			public const int CollapsingToolbarLayout_expandedTitleMarginEnd = 3;
			
			public const int CollapsingToolbarLayout_expandedTitleMarginStart = 1;
			
			public const int CollapsingToolbarLayout_expandedTitleMarginTop = 2;
			
			public const int CollapsingToolbarLayout_expandedTitleTextAppearance = 5;
			
			public const int CollapsingToolbarLayout_statusBarScrim = 8;
			
			public const int CollapsingToolbarLayout_title = 13;
			
			public const int CollapsingToolbarLayout_titleEnabled = 12;
			
			public const int CollapsingToolbarLayout_toolbarId = 9;
			
			
			public const int CompoundButton_android_button = 0;
			
			public const int CompoundButton_buttonTint = 1;
			
			public const int CompoundButton_buttonTintMode = 2;
			
			
			public const int CoordinatorLayout_keylines = 0;
			
			public const int CoordinatorLayout_statusBarBackground = 1;
			
			
			public const int CoordinatorLayout_LayoutParams_android_layout_gravity = 0;
			
			public const int CoordinatorLayout_LayoutParams_layout_anchor = 2;
			
			public const int CoordinatorLayout_LayoutParams_layout_anchorGravity = 4;
			
			public const int CoordinatorLayout_LayoutParams_layout_behavior = 1;
			
			public const int CoordinatorLayout_LayoutParams_layout_keyline = 3;
			
			
			public const int DesignTheme_bottomSheetDialogTheme = 0;
			
			public const int DesignTheme_bottomSheetStyle = 1;
			
			public const int DesignTheme_textColorError = 2;
			
			
			public const int DrawerArrowToggle_arrowHeadLength = 4;
			
			public const int DrawerArrowToggle_arrowShaftLength = 5;
			
			public const int DrawerArrowToggle_barLength = 6;
			
			public const int DrawerArrowToggle_color = 0;
			
			public const int DrawerArrowToggle_drawableSize = 2;
			
			public const int DrawerArrowToggle_gapBetweenBars = 3;
			
			public const int DrawerArrowToggle_spinBars = 1;
			
			public const int DrawerArrowToggle_thickness = 7;
			
			
			public const int FloatingActionButton_backgroundTint = 6;
			
			public const int FloatingActionButton_backgroundTintMode = 7;
			
			public const int FloatingActionButton_borderWidth = 3;
			
			public const int FloatingActionButton_elevation = 5;
			
			public const int FloatingActionButton_fabSize = 1;
			
			public const int FloatingActionButton_pressedTranslationZ = 2;
			
			public const int FloatingActionButton_rippleColor = 0;
			
			public const int FloatingActionButton_useCompatPadding = 4;
			
			
			public const int ForegroundLinearLayout_android_foreground = 0;
			
			public const int ForegroundLinearLayout_android_foregroundGravity = 1;
			
			public const int ForegroundLinearLayout_foregroundInsidePadding = 2;
			
			
			public const int HoloCircularProgressBar_circular_gravity = 0;
			
			public const int HoloCircularProgressBar_circular_indeterminate = 6;
			
			public const int HoloCircularProgressBar_circular_indeterminate_interval = 7;
			
			public const int HoloCircularProgressBar_circular_marker_progress = 3;
			
			public const int HoloCircularProgressBar_circular_progress = 2;
			
			public const int HoloCircularProgressBar_circular_progress_background_color = 5;
			
			public const int HoloCircularProgressBar_circular_progress_color = 4;
			
			public const int HoloCircularProgressBar_circular_stroke_width = 1;
			
			
			public const int LinearLayoutCompat_android_baselineAligned = 2;
			
			public const int LinearLayoutCompat_android_baselineAlignedChildIndex = 3;
			
			public const int LinearLayoutCompat_android_gravity = 0;
			
			public const int LinearLayoutCompat_android_orientation = 1;
			
			public const int LinearLayoutCompat_android_weightSum = 4;
			
			public const int LinearLayoutCompat_divider = 5;
			
			public const int LinearLayoutCompat_dividerPadding = 8;
			
			public const int LinearLayoutCompat_measureWithLargestChild = 6;
			
			public const int LinearLayoutCompat_showDividers = 7;
			
			
			public const int LinearLayoutCompat_Layout_android_layout_gravity = 0;
			
			public const int LinearLayoutCompat_Layout_android_layout_height = 2;
			
			public const int LinearLayoutCompat_Layout_android_layout_weight = 3;
			
			public const int LinearLayoutCompat_Layout_android_layout_width = 1;
			
			
			public const int ListPopupWindow_android_dropDownHorizontalOffset = 0;
			
			public const int ListPopupWindow_android_dropDownVerticalOffset = 1;
			
			
			public const int LoadingImageView_circleCrop = 2;
			
			public const int LoadingImageView_imageAspectRatio = 1;
			
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
			
			
			public const int MapAttrs_ambientEnabled = 16;
			
			public const int MapAttrs_cameraBearing = 1;
			
			public const int MapAttrs_cameraTargetLat = 2;
			
			public const int MapAttrs_cameraTargetLng = 3;
			
			public const int MapAttrs_cameraTilt = 4;
			
			public const int MapAttrs_cameraZoom = 5;
			
			public const int MapAttrs_liteMode = 6;
			
			public const int MapAttrs_mapType = 0;
			
			public const int MapAttrs_uiCompass = 7;
			
			public const int MapAttrs_uiMapToolbar = 15;
			
			public const int MapAttrs_uiRotateGestures = 8;
			
			public const int MapAttrs_uiScrollGestures = 9;
			
			public const int MapAttrs_uiTiltGestures = 10;
			
			public const int MapAttrs_uiZoomControls = 11;
			
			public const int MapAttrs_uiZoomGestures = 12;
			
			public const int MapAttrs_useViewLifecycle = 13;
			
			public const int MapAttrs_zOrderOnTop = 14;
			
			
			public const int MenuGroup_android_checkableBehavior = 5;
			
			public const int MenuGroup_android_enabled = 0;
			
			public const int MenuGroup_android_id = 1;
			
			public const int MenuGroup_android_menuCategory = 3;
			
			public const int MenuGroup_android_orderInCategory = 4;
			
			public const int MenuGroup_android_visible = 2;
			
			
			public const int MenuItem_actionLayout = 14;
			
			public const int MenuItem_actionProviderClass = 16;
			
			public const int MenuItem_actionViewClass = 15;
			
			public const int MenuItem_android_alphabeticShortcut = 9;
			
			public const int MenuItem_android_checkable = 11;
			
			public const int MenuItem_android_checked = 3;
			
			public const int MenuItem_android_enabled = 1;
			
			public const int MenuItem_android_icon = 0;
			
			public const int MenuItem_android_id = 2;
			
			public const int MenuItem_android_menuCategory = 5;
			
			public const int MenuItem_android_numericShortcut = 10;
			
			public const int MenuItem_android_onClick = 12;
			
			public const int MenuItem_android_orderInCategory = 6;
			
			public const int MenuItem_android_title = 7;
			
			public const int MenuItem_android_titleCondensed = 8;
			
			public const int MenuItem_android_visible = 4;
			
			public const int MenuItem_showAsAction = 13;
			
			
			public const int MenuView_android_headerBackground = 4;
			
			public const int MenuView_android_horizontalDivider = 2;
			
			public const int MenuView_android_itemBackground = 5;
			
			public const int MenuView_android_itemIconDisabledAlpha = 6;
			
			public const int MenuView_android_itemTextAppearance = 1;
			
			public const int MenuView_android_verticalDivider = 3;
			
			public const int MenuView_android_windowAnimationStyle = 0;
			
			public const int MenuView_preserveIconSpacing = 7;
			
			
			public const int NavigationView_android_background = 0;
			
			public const int NavigationView_android_fitsSystemWindows = 1;
			
			public const int NavigationView_android_maxWidth = 2;
			
			public const int NavigationView_elevation = 9;
			
			public const int NavigationView_headerLayout = 8;
			
			public const int NavigationView_itemBackground = 6;
			
			public const int NavigationView_itemIconTint = 4;
			
			public const int NavigationView_itemTextAppearance = 7;
			
			public const int NavigationView_itemTextColor = 5;
			
			public const int NavigationView_menu = 3;
			
			
			public const int PopupWindow_android_popupBackground = 0;
			
			public const int PopupWindow_overlapAnchor = 1;
			
			
			public const int PopupWindowBackgroundState_state_above_anchor = 0;
			
			
			public const int ProgressButton_android_clickable = 1;
			
			public const int ProgressButton_android_focusable = 0;
			
			public const int ProgressButton_android_selectableItemBackground = 2;
			
			public const int ProgressButton_circleColor = 5;
			
			public const int ProgressButton_indeterminate = 12;
			
			public const int ProgressButton_indeterminate_interval = 13;
			
			public const int ProgressButton_innerSize = 10;
			
			public const int ProgressButton_max = 4;
			
			public const int ProgressButton_pinned = 11;
			
			public const int ProgressButton_pinnedDrawable = 7;
			
			public const int ProgressButton_progress = 3;
			
			public const int ProgressButton_progressColor = 6;
			
			public const int ProgressButton_shadowDrawable = 9;
			
			public const int ProgressButton_unpinnedDrawable = 8;
			
			
			public const int RecyclerView_android_orientation = 0;
			
			public const int RecyclerView_layoutManager = 1;
			
			public const int RecyclerView_reverseLayout = 3;
			
			public const int RecyclerView_spanCount = 2;
			
			public const int RecyclerView_stackFromEnd = 4;
			
			
			public const int ScrimInsetsFrameLayout_insetForeground = 0;
			
			
			public const int ScrollingViewBehavior_Params_behavior_overlapTop = 0;
			
			
			public const int SearchView_android_focusable = 0;
			
			public const int SearchView_android_imeOptions = 3;
			
			public const int SearchView_android_inputType = 2;
			
			public const int SearchView_android_maxWidth = 1;
			
			public const int SearchView_closeIcon = 8;
			
			public const int SearchView_commitIcon = 13;
			
			public const int SearchView_defaultQueryHint = 7;
			
			public const int SearchView_goIcon = 9;
			
			public const int SearchView_iconifiedByDefault = 5;
			
			public const int SearchView_layout = 4;
			
			public const int SearchView_queryBackground = 15;
			
			public const int SearchView_queryHint = 6;
			
			public const int SearchView_searchHintIcon = 11;
			
			public const int SearchView_searchIcon = 10;
			
			public const int SearchView_submitBackground = 16;
			
			public const int SearchView_suggestionRowLayout = 14;
			
			public const int SearchView_voiceIcon = 12;
			
			
			public const int SignInButton_buttonSize = 0;
			
			public const int SignInButton_colorScheme = 1;
			
			public const int SignInButton_scopeUris = 2;
			
			
			public const int SnackbarLayout_android_maxWidth = 0;
			
			public const int SnackbarLayout_elevation = 2;
			
			public const int SnackbarLayout_maxActionInlineWidth = 1;
			
			
			public const int Spinner_android_dropDownWidth = 3;
			
			public const int Spinner_android_entries = 0;
			
			public const int Spinner_android_popupBackground = 1;
			
			public const int Spinner_android_prompt = 2;
			
			public const int Spinner_popupTheme = 4;
			
			
			public const int SwitchCompat_android_textOff = 1;
			
			public const int SwitchCompat_android_textOn = 0;
			
			public const int SwitchCompat_android_thumb = 2;
			
			public const int SwitchCompat_showText = 9;
			
			public const int SwitchCompat_splitTrack = 8;
			
			public const int SwitchCompat_switchMinWidth = 6;
			
			public const int SwitchCompat_switchPadding = 7;
			
			public const int SwitchCompat_switchTextAppearance = 5;
			
			public const int SwitchCompat_thumbTextPadding = 4;
			
			public const int SwitchCompat_track = 3;
			
			
			public const int TabItem_android_icon = 0;
			
			public const int TabItem_android_layout = 1;
			
			public const int TabItem_android_text = 2;
			
			
			public const int TabLayout_tabBackground = 3;
			
			public const int TabLayout_tabContentStart = 2;
			
			public const int TabLayout_tabGravity = 5;
			
			public const int TabLayout_tabIndicatorColor = 0;
			
			public const int TabLayout_tabIndicatorHeight = 1;
			
			public const int TabLayout_tabMaxWidth = 7;
			
			public const int TabLayout_tabMinWidth = 6;
			
			public const int TabLayout_tabMode = 4;
			
			public const int TabLayout_tabPadding = 15;
			
			public const int TabLayout_tabPaddingBottom = 14;
			
			public const int TabLayout_tabPaddingEnd = 13;
			
			public const int TabLayout_tabPaddingStart = 11;
			
			public const int TabLayout_tabPaddingTop = 12;
			
			public const int TabLayout_tabSelectedTextColor = 10;
			
			public const int TabLayout_tabTextAppearance = 8;
			
			public const int TabLayout_tabTextColor = 9;
			
			
			public const int TextAppearance_android_shadowColor = 4;
			
			public const int TextAppearance_android_shadowDx = 5;
			
			public const int TextAppearance_android_shadowDy = 6;
			
			public const int TextAppearance_android_shadowRadius = 7;
			
			public const int TextAppearance_android_textColor = 3;
			
			public const int TextAppearance_android_textSize = 0;
			
			public const int TextAppearance_android_textStyle = 2;
			
			public const int TextAppearance_android_typeface = 1;
			
			public const int TextAppearance_textAllCaps = 8;
			
			
			public const int TextInputLayout_android_hint = 1;
			
			public const int TextInputLayout_android_textColorHint = 0;
			
			public const int TextInputLayout_counterEnabled = 6;
			
			public const int TextInputLayout_counterMaxLength = 7;
			
			public const int TextInputLayout_counterOverflowTextAppearance = 9;
			
			public const int TextInputLayout_counterTextAppearance = 8;
			
			public const int TextInputLayout_errorEnabled = 4;
			
			public const int TextInputLayout_errorTextAppearance = 5;
			
			public const int TextInputLayout_hintAnimationEnabled = 10;
			
			public const int TextInputLayout_hintEnabled = 3;
			
			public const int TextInputLayout_hintTextAppearance = 2;
			
			
			public const int Theme_circularProgressBarStyle = 0;
			
			
			public const int Toolbar_android_gravity = 0;
			
			public const int Toolbar_android_minHeight = 1;
			
			public const int Toolbar_collapseContentDescription = 19;
			
			public const int Toolbar_collapseIcon = 18;
			
			public const int Toolbar_contentInsetEnd = 6;
			
			public const int Toolbar_contentInsetLeft = 7;
			
			public const int Toolbar_contentInsetRight = 8;
			
			public const int Toolbar_contentInsetStart = 5;
			
			public const int Toolbar_logo = 4;
			
			public const int Toolbar_logoDescription = 22;
			
			public const int Toolbar_maxButtonHeight = 17;
			
			public const int Toolbar_navigationContentDescription = 21;
			
			public const int Toolbar_navigationIcon = 20;
			
			public const int Toolbar_popupTheme = 9;
			
			public const int Toolbar_subtitle = 3;
			
			public const int Toolbar_subtitleTextAppearance = 11;
			
			public const int Toolbar_subtitleTextColor = 24;
			
			public const int Toolbar_title = 2;
			
			public const int Toolbar_titleMarginBottom = 16;
			
			public const int Toolbar_titleMarginEnd = 14;
			
			public const int Toolbar_titleMarginStart = 13;
			
			public const int Toolbar_titleMarginTop = 15;
			
			public const int Toolbar_titleMargins = 12;
			
			public const int Toolbar_titleTextAppearance = 10;
			
			public const int Toolbar_titleTextColor = 23;
			
			
			public const int View_android_focusable = 1;
			
			public const int View_android_theme = 0;
			
			public const int View_paddingEnd = 3;
			
			public const int View_paddingStart = 2;
			
			public const int View_theme = 4;
			
			
			public const int ViewBackgroundHelper_android_background = 0;
			
			public const int ViewBackgroundHelper_backgroundTint = 1;
			
			public const int ViewBackgroundHelper_backgroundTintMode = 2;
			
			
			public const int ViewStubCompat_android_id = 0;
			
			public const int ViewStubCompat_android_inflatedId = 2;
			
			public const int ViewStubCompat_android_layout = 1;
			
			
			public const int com_facebook_friend_picker_fragment_multi_select = 0;
			
			
			public const int com_facebook_login_view_confirm_logout = 0;
			
			public const int com_facebook_login_view_fetch_user_info = 1;
			
			public const int com_facebook_login_view_login_text = 2;
			
			public const int com_facebook_login_view_logout_text = 3;
			
			
			public const int com_facebook_picker_fragment_done_button_background = 6;
			
			public const int com_facebook_picker_fragment_done_button_text = 4;
			
			public const int com_facebook_picker_fragment_extra_fields = 1;
			
			public const int com_facebook_picker_fragment_show_pictures = 0;
			
			public const int com_facebook_picker_fragment_show_title_bar = 2;
			
			public const int com_facebook_picker_fragment_title_bar_background = 5;
			
			public const int com_facebook_picker_fragment_title_text = 3;
			
			
			public const int com_facebook_place_picker_fragment_radius_in_meters = 0;
			
			public const int com_facebook_place_picker_fragment_results_limit = 1;
			
			public const int com_facebook_place_picker_fragment_search_text = 2;
			
			public const int com_facebook_place_picker_fragment_show_search_box = 3;
			
			
			public const int com_facebook_profile_picture_view_is_cropped = 1;
			
			public const int com_facebook_profile_picture_view_preset_size = 0;
		}
	}
}
#pragma warning restore 1591
