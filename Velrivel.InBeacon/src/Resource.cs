#pragma warning disable 1591

namespace Velrivel.InBeacon
{
	public partial class Resource
	{
		/// <summary>
		/// Holds one integer ID per color resource name. Its private constructor means it is used
		/// only through its static fields, read as Resource.Color.name.
		/// </summary>
		public class Color
		{
			/// <summary>
			/// Each field is static and writable rather than const. A const would be copied into
			/// every calling assembly at build time, so a value later changed by UpdateIdValues
			/// would never reach those callers, while a static field is read at run time and every
			/// reader sees the current value.
			/// </summary>
			public static int abc_background_cache_hint_selector_material_dark = 2131361912;
			public static int abc_background_cache_hint_selector_material_light = 2131361913;
			public static int abc_color_highlight_material = 2131361914;
			/// <summary>
			/// The values are neither in name order nor contiguous: this field holds 2131361823,
			/// while the fields just before and after it hold 2131361914 and 2131361915. Code must
			/// always read an ID by its field name and never derive one ID from a neighbour by
			/// adding or subtracting.
			/// </summary>
			public static int abc_input_method_navigation_guard = 2131361823;
			public static int abc_primary_text_disable_only_material_dark = 2131361915;
			public static int abc_primary_text_disable_only_material_light = 2131361916;
			public static int abc_primary_text_material_dark = 2131361917;
			public static int abc_primary_text_material_light = 2131361918;
			public static int abc_search_url_text = 2131361919;
			public static int abc_search_url_text_normal = 2131361824;
			public static int abc_search_url_text_pressed = 2131361825;
			public static int abc_search_url_text_selected = 2131361826;
			public static int abc_secondary_text_material_dark = 2131361920;
			public static int abc_secondary_text_material_light = 2131361921;
			public static int accent_material_dark = 2131361827;
			public static int accent_material_light = 2131361828;
			public static int background_floating_material_dark = 2131361829;
			public static int background_floating_material_light = 2131361830;
			public static int background_material_dark = 2131361831;
			public static int background_material_light = 2131361832;
			public static int bright_foreground_disabled_material_dark = 2131361833;
			public static int bright_foreground_disabled_material_light = 2131361834;
			public static int bright_foreground_inverse_material_dark = 2131361835;
			public static int bright_foreground_inverse_material_light = 2131361836;
			public static int bright_foreground_material_dark = 2131361837;
			public static int bright_foreground_material_light = 2131361838;
			public static int button_material_dark = 2131361839;
			public static int button_material_light = 2131361840;
			public static int cardview_dark_background = 2131361819;
			public static int cardview_light_background = 2131361820;
			public static int cardview_shadow_end_color = 2131361821;
			public static int cardview_shadow_start_color = 2131361822;
			public static int common_action_bar_splitter = 2131361800;
			/// <summary>
			/// Drawable also declares fields named common_google_signin_btn_text_dark and
			/// common_plus_signin_btn_text_dark. Those are separate fields in a separate nested
			/// class, so Resource.Color.common_google_signin_btn_text_dark and
			/// Resource.Drawable.common_google_signin_btn_text_dark can hold different values, and
			/// picking the wrong holder class gives the wrong kind of ID.
			/// </summary>
			public static int common_google_signin_btn_text_dark = 2131361922;
			public static int common_google_signin_btn_text_dark_default = 2131361801;
			public static int common_google_signin_btn_text_dark_disabled = 2131361803;
			public static int common_google_signin_btn_text_dark_focused = 2131361804;
			public static int common_google_signin_btn_text_dark_pressed = 2131361802;
			public static int common_google_signin_btn_text_light = 2131361923;
			public static int common_google_signin_btn_text_light_default = 2131361805;
			public static int common_google_signin_btn_text_light_disabled = 2131361807;
			public static int common_google_signin_btn_text_light_focused = 2131361808;
			public static int common_google_signin_btn_text_light_pressed = 2131361806;
			public static int common_plus_signin_btn_text_dark = 2131361924;
			public static int common_plus_signin_btn_text_dark_default = 2131361792;
			public static int common_plus_signin_btn_text_dark_disabled = 2131361794;
			public static int common_plus_signin_btn_text_dark_focused = 2131361795;
			public static int common_plus_signin_btn_text_dark_pressed = 2131361793;
			public static int common_plus_signin_btn_text_light = 2131361925;
			public static int common_plus_signin_btn_text_light_default = 2131361796;
			public static int common_plus_signin_btn_text_light_disabled = 2131361798;
			public static int common_plus_signin_btn_text_light_focused = 2131361799;
			public static int common_plus_signin_btn_text_light_pressed = 2131361797;
			public static int design_fab_shadow_end_color = 2131361809;
			public static int design_fab_shadow_mid_color = 2131361810;
			public static int design_fab_shadow_start_color = 2131361811;
			public static int design_fab_stroke_end_inner_color = 2131361812;
			public static int design_fab_stroke_end_outer_color = 2131361813;
			public static int design_fab_stroke_top_inner_color = 2131361814;
			public static int design_fab_stroke_top_outer_color = 2131361815;
			public static int design_snackbar_background_color = 2131361816;
			public static int design_textinput_error_color_dark = 2131361817;
			public static int design_textinput_error_color_light = 2131361818;
			public static int dim_foreground_disabled_material_dark = 2131361841;
			public static int dim_foreground_disabled_material_light = 2131361842;
			public static int dim_foreground_material_dark = 2131361843;
			public static int dim_foreground_material_light = 2131361844;
			public static int foreground_material_dark = 2131361845;
			public static int foreground_material_light = 2131361846;
			public static int highlighted_text_material_dark = 2131361847;
			public static int highlighted_text_material_light = 2131361848;
			public static int hint_foreground_material_dark = 2131361849;
			public static int hint_foreground_material_light = 2131361850;
			public static int material_blue_grey_800 = 2131361851;
			public static int material_blue_grey_900 = 2131361852;
			public static int material_blue_grey_950 = 2131361853;
			public static int material_deep_teal_200 = 2131361854;
			public static int material_deep_teal_500 = 2131361855;
			public static int material_grey_100 = 2131361856;
			public static int material_grey_300 = 2131361857;
			public static int material_grey_50 = 2131361858;
			public static int material_grey_600 = 2131361859;
			public static int material_grey_800 = 2131361860;
			public static int material_grey_850 = 2131361861;
			public static int material_grey_900 = 2131361862;
			public static int primary_dark_material_dark = 2131361863;
			public static int primary_dark_material_light = 2131361864;
			public static int primary_material_dark = 2131361865;
			public static int primary_material_light = 2131361866;
			public static int primary_text_default_material_dark = 2131361867;
			public static int primary_text_default_material_light = 2131361868;
			public static int primary_text_disabled_material_dark = 2131361869;
			public static int primary_text_disabled_material_light = 2131361870;
			public static int progress_default_circle_color = 2131361881;
			public static int progress_default_progress_color = 2131361882;
			/// <summary>
			/// The refractored_ fields follow the same unordered pattern.
			/// refractored_holo_blue_bright holds 2131361911, the largest value in this run, even
			/// though it sits in the middle of the run by name.
			/// </summary>
			public static int refractored_background_dark = 2131361883;
			public static int refractored_background_holo_dark = 2131361888;
			public static int refractored_background_holo_light = 2131361889;
			public static int refractored_background_light = 2131361884;
			public static int refractored_bright_foreground_dark = 2131361885;
			public static int refractored_bright_foreground_dark_disabled = 2131361887;
			public static int refractored_bright_foreground_disabled_holo_dark = 2131361892;
			public static int refractored_bright_foreground_disabled_holo_light = 2131361893;
			public static int refractored_bright_foreground_holo_dark = 2131361890;
			public static int refractored_bright_foreground_holo_light = 2131361891;
			public static int refractored_bright_foreground_light = 2131361886;
			public static int refractored_dim_foreground_disabled_holo_dark = 2131361895;
			public static int refractored_dim_foreground_disabled_holo_light = 2131361898;
			public static int refractored_dim_foreground_holo_dark = 2131361894;
			public static int refractored_dim_foreground_holo_light = 2131361897;
			public static int refractored_highlighted_text_holo_dark = 2131361900;
			public static int refractored_highlighted_text_holo_light = 2131361901;
			public static int refractored_hint_foreground_holo_dark = 2131361896;
			public static int refractored_hint_foreground_holo_light = 2131361899;
			public static int refractored_holo_blue_bright = 2131361911;
			public static int refractored_holo_blue_dark = 2131361905;
			public static int refractored_holo_blue_light = 2131361902;
			public static int refractored_holo_green_dark = 2131361906;
			public static int refractored_holo_green_light = 2131361903;
			public static int refractored_holo_orange_dark = 2131361910;
			public static int refractored_holo_orange_light = 2131361909;
			public static int refractored_holo_purple = 2131361908;
			public static int refractored_holo_red_dark = 2131361907;
			public static int refractored_holo_red_light = 2131361904;
			public static int ripple_material_dark = 2131361871;
			public static int ripple_material_light = 2131361872;
			public static int secondary_text_default_material_dark = 2131361873;
			public static int secondary_text_default_material_light = 2131361874;
			public static int secondary_text_disabled_material_dark = 2131361875;
			public static int secondary_text_disabled_material_light = 2131361876;
			public static int switch_thumb_disabled_material_dark = 2131361877;
			public static int switch_thumb_disabled_material_light = 2131361878;
			public static int switch_thumb_material_dark = 2131361926;
			public static int switch_thumb_material_light = 2131361927;
			public static int switch_thumb_normal_material_dark = 2131361879;
			public static int switch_thumb_normal_material_light = 2131361880;
			
			/// <summary>
			/// Color declares an explicit static constructor, so the runtime runs it once, just
			/// before the first access to any static member of Color, and only after every field
			/// initializer above has run. Trace: the first read of
			/// Resource.Color.accent_material_dark sets each field to its literal, for example
			/// 2131361827 for that field. It then calls UpdateIdValues and only afterwards returns
			/// whatever accent_material_dark holds at that moment.
			/// </summary>
			static Color()
			{
				// Making this call from the static constructor ensures it runs before any Color
				// field can be read. If it were moved elsewhere, a caller could read the literal
				// values before the update ran. If the call throws, the runtime reports a
				// TypeInitializationException, and Color cannot be used for the rest of the
				// process.
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The empty private constructor stops code outside Color from creating instances.
			/// </summary>
			private Color()
			{
			}
		}
		
		/// <summary>
		/// Holds IDs for dimension resource names and follows the same pattern as Color: a literal
		/// starting value for every field, writable static fields rather than constants, and a
		/// one-time update on first access. Reading a Color field does not initialize Dimension,
		/// and reading a Dimension field does not initialize Color, because each class has its own
		/// static constructor.
		/// </summary>
		public class Dimension
		{
			/// <summary>
			/// Like Color's fields, this field is writable. An assignment anywhere in the process
			/// changes the value that every later reader of Resource.Dimension sees.
			/// </summary>
			public static int abc_action_bar_content_inset_material = 2131230768;
			public static int abc_action_bar_default_height_material = 2131230756;
			public static int abc_action_bar_default_padding_end_material = 2131230769;
			public static int abc_action_bar_default_padding_start_material = 2131230770;
			public static int abc_action_bar_icon_vertical_padding_material = 2131230772;
			public static int abc_action_bar_overflow_padding_end_material = 2131230773;
			public static int abc_action_bar_overflow_padding_start_material = 2131230774;
			public static int abc_action_bar_progress_bar_size = 2131230757;
			public static int abc_action_bar_stacked_max_height = 2131230775;
			public static int abc_action_bar_stacked_tab_max_width = 2131230776;
			public static int abc_action_bar_subtitle_bottom_margin_material = 2131230777;
			public static int abc_action_bar_subtitle_top_margin_material = 2131230778;
			public static int abc_action_button_min_height_material = 2131230779;
			public static int abc_action_button_min_width_material = 2131230780;
			public static int abc_action_button_min_width_overflow_material = 2131230781;
			public static int abc_alert_dialog_button_bar_height = 2131230755;
			public static int abc_button_inset_horizontal_material = 2131230782;
			public static int abc_button_inset_vertical_material = 2131230783;
			public static int abc_button_padding_horizontal_material = 2131230784;
			public static int abc_button_padding_vertical_material = 2131230785;
			public static int abc_config_prefDialogWidth = 2131230760;
			public static int abc_control_corner_material = 2131230786;
			public static int abc_control_inset_material = 2131230787;
			public static int abc_control_padding_material = 2131230788;
			public static int abc_dialog_fixed_height_major = 2131230761;
			public static int abc_dialog_fixed_height_minor = 2131230762;
			public static int abc_dialog_fixed_width_major = 2131230763;
			public static int abc_dialog_fixed_width_minor = 2131230764;
			public static int abc_dialog_list_padding_vertical_material = 2131230789;
			public static int abc_dialog_min_width_major = 2131230765;
			public static int abc_dialog_min_width_minor = 2131230766;
			public static int abc_dialog_padding_material = 2131230790;
			public static int abc_dialog_padding_top_material = 2131230791;
			public static int abc_disabled_alpha_material_dark = 2131230792;
			public static int abc_disabled_alpha_material_light = 2131230793;
			public static int abc_dropdownitem_icon_width = 2131230794;
			public static int abc_dropdownitem_text_padding_left = 2131230795;
			public static int abc_dropdownitem_text_padding_right = 2131230796;
			public static int abc_edit_text_inset_bottom_material = 2131230797;
			public static int abc_edit_text_inset_horizontal_material = 2131230798;
			public static int abc_edit_text_inset_top_material = 2131230799;
			public static int abc_floating_window_z = 2131230800;
			public static int abc_list_item_padding_horizontal_material = 2131230801;
			public static int abc_panel_menu_list_width = 2131230802;
			public static int abc_search_view_preferred_width = 2131230803;
			public static int abc_search_view_text_min_width = 2131230767;
			public static int abc_seekbar_track_background_height_material = 2131230804;
			public static int abc_seekbar_track_progress_height_material = 2131230805;
			public static int abc_select_dialog_padding_start_material = 2131230806;
			public static int abc_switch_padding = 2131230771;
			public static int abc_text_size_body_1_material = 2131230807;
			public static int abc_text_size_body_2_material = 2131230808;
			public static int abc_text_size_button_material = 2131230809;
			public static int abc_text_size_caption_material = 2131230810;
			public static int abc_text_size_display_1_material = 2131230811;
			public static int abc_text_size_display_2_material = 2131230812;
			public static int abc_text_size_display_3_material = 2131230813;
			public static int abc_text_size_display_4_material = 2131230814;
			public static int abc_text_size_headline_material = 2131230815;
			public static int abc_text_size_large_material = 2131230816;
			public static int abc_text_size_medium_material = 2131230817;
			public static int abc_text_size_menu_material = 2131230818;
			public static int abc_text_size_small_material = 2131230819;
			public static int abc_text_size_subhead_material = 2131230820;
			public static int abc_text_size_subtitle_material_toolbar = 2131230758;
			public static int abc_text_size_title_material = 2131230821;
			public static int abc_text_size_title_material_toolbar = 2131230759;
			public static int cardview_compat_inset_shadow = 2131230752;
			public static int cardview_default_elevation = 2131230753;
			public static int cardview_default_radius = 2131230754;
			public static int design_appbar_elevation = 2131230731;
			public static int design_bottom_sheet_modal_elevation = 2131230732;
			public static int design_bottom_sheet_modal_peek_height = 2131230733;
			public static int design_fab_border_width = 2131230734;
			public static int design_fab_elevation = 2131230735;
			public static int design_fab_image_size = 2131230736;
			public static int design_fab_size_mini = 2131230737;
			public static int design_fab_size_normal = 2131230738;
			public static int design_fab_translation_z_pressed = 2131230739;
			public static int design_navigation_elevation = 2131230740;
			public static int design_navigation_icon_padding = 2131230741;
			public static int design_navigation_icon_size = 2131230742;
			public static int design_navigation_max_width = 2131230723;
			public static int design_navigation_padding_bottom = 2131230743;
			public static int design_navigation_separator_vertical_padding = 2131230744;
			public static int design_snackbar_action_inline_max_width = 2131230724;
			public static int design_snackbar_background_corner_radius = 2131230725;
			public static int design_snackbar_elevation = 2131230745;
			public static int design_snackbar_extra_spacing_horizontal = 2131230726;
			public static int design_snackbar_max_width = 2131230727;
			public static int design_snackbar_min_width = 2131230728;
			public static int design_snackbar_padding_horizontal = 2131230746;
			public static int design_snackbar_padding_vertical = 2131230747;
			public static int design_snackbar_padding_vertical_2lines = 2131230729;
			public static int design_snackbar_text_size = 2131230748;
			public static int design_tab_max_width = 2131230749;
			public static int design_tab_scrollable_min_width = 2131230730;
			public static int design_tab_text_size = 2131230750;
			public static int design_tab_text_size_2line = 2131230751;
			public static int disabled_alpha_material_dark = 2131230822;
			public static int disabled_alpha_material_light = 2131230823;
			public static int highlight_alpha_material_colored = 2131230824;
			public static int highlight_alpha_material_dark = 2131230825;
			public static int highlight_alpha_material_light = 2131230826;
			/// <summary>
			/// Dimension values are unordered too. This field holds 2131230720, the lowest in the
			/// class, yet it appears near the end, while the first field,
			/// abc_action_bar_content_inset_material, holds 2131230768. Look IDs up by name only.
			/// </summary>
			public static int item_touch_helper_max_drag_scroll_per_frame = 2131230720;
			public static int item_touch_helper_swipe_escape_max_velocity = 2131230721;
			public static int item_touch_helper_swipe_escape_velocity = 2131230722;
			public static int notification_large_icon_height = 2131230827;
			public static int notification_large_icon_width = 2131230828;
			public static int notification_subtext_size = 2131230829;
			public static int progress_inner_size = 2131230830;
			
			/// <summary>
			/// The same timing rule as Color's static constructor applies: the field initializers
			/// run first, then this body runs once, at the first access to any static member of
			/// Dimension.
			/// </summary>
			static Dimension()
			{
				// Both Color and Dimension call UpdateIdValues from their static constructors. The
				// method can therefore run twice from this file, once for each class, in whichever
				// order the two classes are first used.
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The empty private constructor keeps Dimension from being instantiated, as with
			/// Color.
			/// </summary>
			private Dimension()
			{
			}
		}
		
		public partial class Drawable
		{
			/// <summary>
			/// Unlike Color and Dimension, the fields from here on have no initializer. By C# rules
			/// each starts at zero and keeps that value until some code assigns it, so a read that
			/// happens before any assignment returns zero.
			/// </summary>
			public static int abc_ab_share_pack_mtrl_alpha;
			
			public static int abc_action_bar_item_background_material;
			
			public static int abc_btn_borderless_material;
			
			public static int abc_btn_check_material;
			
			/// <summary>
			/// The fields ending in numeric suffixes, such as _000 and _015, are independent fields
			/// like all the others. Each has its own value once assigned, and the suffix digits
			/// play no part in any value here.
			/// </summary>
			public static int abc_btn_check_to_on_mtrl_000;
			
			public static int abc_btn_check_to_on_mtrl_015;
			
			public static int abc_btn_colored_material;
			
			public static int abc_btn_default_mtrl_shape;
			
			public static int abc_btn_radio_material;
			
			public static int abc_btn_radio_to_on_mtrl_000;
			
			public static int abc_btn_radio_to_on_mtrl_015;
			
			public static int abc_btn_rating_star_off_mtrl_alpha;
			
			public static int abc_btn_rating_star_on_mtrl_alpha;
			
			public static int abc_btn_switch_to_on_mtrl_00001;
			
			public static int abc_btn_switch_to_on_mtrl_00012;
			
			public static int abc_cab_background_internal_bg;
			
			public static int abc_cab_background_top_material;
			
			public static int abc_cab_background_top_mtrl_alpha;
			
			public static int abc_control_background_material;
			
			public static int abc_dialog_material_background_dark;
			
			public static int abc_dialog_material_background_light;
			
			public static int abc_edit_text_material;
			
			public static int abc_ic_ab_back_mtrl_am_alpha;
			
			public static int abc_ic_clear_mtrl_alpha;
			
			public static int abc_ic_commit_search_api_mtrl_alpha;
			
			public static int abc_ic_go_search_api_mtrl_alpha;
			
			public static int abc_ic_menu_copy_mtrl_am_alpha;
			
			public static int abc_ic_menu_cut_mtrl_alpha;
			
			public static int abc_ic_menu_moreoverflow_mtrl_alpha;
			
			public static int abc_ic_menu_paste_mtrl_am_alpha;
			
			public static int abc_ic_menu_selectall_mtrl_alpha;
			
			public static int abc_ic_menu_share_mtrl_alpha;
			
			public static int abc_ic_search_api_mtrl_alpha;
			
			public static int abc_ic_star_black_16dp;
			
			public static int abc_ic_star_black_36dp;
			
			public static int abc_ic_star_half_black_16dp;
			
			public static int abc_ic_star_half_black_36dp;
			
			public static int abc_ic_voice_search_api_mtrl_alpha;
			
			public static int abc_item_background_holo_dark;
			
			public static int abc_item_background_holo_light;
			
			public static int abc_list_divider_mtrl_alpha;
			
			public static int abc_list_focused_holo;
			
			public static int abc_list_longpressed_holo;
			
			public static int abc_list_pressed_holo_dark;
			
			public static int abc_list_pressed_holo_light;
			
			public static int abc_list_selector_background_transition_holo_dark;
			
			public static int abc_list_selector_background_transition_holo_light;
			
			public static int abc_list_selector_disabled_holo_dark;
			
			public static int abc_list_selector_disabled_holo_light;
			
			public static int abc_list_selector_holo_dark;
			
			public static int abc_list_selector_holo_light;
			
			public static int abc_menu_hardkey_panel_mtrl_mult;
			
			public static int abc_popup_background_mtrl_mult;
			
			public static int abc_ratingbar_full_material;
			
			public static int abc_ratingbar_indicator_material;
			
			public static int abc_ratingbar_small_material;
			
			public static int abc_scrubber_control_off_mtrl_alpha;
			
			public static int abc_scrubber_control_to_pressed_mtrl_000;
			
			public static int abc_scrubber_control_to_pressed_mtrl_005;
			
			public static int abc_scrubber_primary_mtrl_alpha;
			
			public static int abc_scrubber_track_mtrl_alpha;
			
			public static int abc_seekbar_thumb_material;
			
			public static int abc_seekbar_track_material;
			
			public static int abc_spinner_mtrl_am_alpha;
			
			public static int abc_spinner_textfield_background_material;
			
			public static int abc_switch_thumb_material;
			
			public static int abc_switch_track_mtrl_alpha;
			
			public static int abc_tab_indicator_material;
			
			public static int abc_tab_indicator_mtrl_alpha;
			
			public static int abc_text_cursor_material;
			
			public static int abc_textfield_activated_mtrl_alpha;
			
			public static int abc_textfield_default_mtrl_alpha;
			
			public static int abc_textfield_search_activated_mtrl_alpha;
			
			public static int abc_textfield_search_default_mtrl_alpha;
			
			public static int abc_textfield_search_material;
			
			/// <summary>
			/// The b_-prefixed fields and the plain-named fields further down, such as b_car and
			/// car, are distinct static fields. Sharing a suffix does not tie their values
			/// together, and assigning one leaves the other unchanged.
			/// </summary>
			public static int b_car;
			
			public static int b_compass;
			
			public static int b_directions;
			
			public static int b_envelope;
			
			public static int b_flag;
			
			public static int b_food;
			
			public static int b_heart;
			
			public static int b_idea;
			
			public static int b_plane;
			
			public static int b_planet;
			
			public static int b_present;
			
			public static int b_radar;
			
			public static int b_sailingship;
			
			public static int b_star;
			
			public static int b_talk;
			
			public static int b_walkin;
			
			public static int car;
			
			public static int common_full_open_on_phone;
			
			public static int common_google_signin_btn_icon_dark;
			
			public static int common_google_signin_btn_icon_dark_disabled;
			
			public static int common_google_signin_btn_icon_dark_focused;
			
			public static int common_google_signin_btn_icon_dark_normal;
			
			public static int common_google_signin_btn_icon_dark_pressed;
			
			public static int common_google_signin_btn_icon_light;
			
			public static int common_google_signin_btn_icon_light_disabled;
			
			public static int common_google_signin_btn_icon_light_focused;
			
			public static int common_google_signin_btn_icon_light_normal;
			
			public static int common_google_signin_btn_icon_light_pressed;
			
			/// <summary>
			/// This drawable field shares its name with a Color field. Code that needs the drawable
			/// ID must read it through Resource.Drawable, because the Color field of the same name
			/// holds a separate color ID.
			/// </summary>
			public static int common_google_signin_btn_text_dark;
			
			public static int common_google_signin_btn_text_dark_disabled;
			
			public static int common_google_signin_btn_text_dark_focused;
			
			public static int common_google_signin_btn_text_dark_normal;
			
			public static int common_google_signin_btn_text_dark_pressed;
			
			public static int common_google_signin_btn_text_light;
			
			public static int common_google_signin_btn_text_light_disabled;
			
			public static int common_google_signin_btn_text_light_focused;
			
			public static int common_google_signin_btn_text_light_normal;
			
			public static int common_google_signin_btn_text_light_pressed;
			
			public static int common_ic_googleplayservices;
			
			public static int common_plus_signin_btn_icon_dark;
			
			public static int common_plus_signin_btn_icon_dark_disabled;
			
			public static int common_plus_signin_btn_icon_dark_focused;
			
			public static int common_plus_signin_btn_icon_dark_normal;
			
			public static int common_plus_signin_btn_icon_dark_pressed;
			
			public static int common_plus_signin_btn_icon_light;
			
			public static int common_plus_signin_btn_icon_light_disabled;
			
			public static int common_plus_signin_btn_icon_light_focused;
			
			public static int common_plus_signin_btn_icon_light_normal;
			
			public static int common_plus_signin_btn_icon_light_pressed;
			
			/// <summary>
			/// The common_plus_signin_btn_text_ fields likewise repeat names found in Color.
			/// Resource.Drawable.common_plus_signin_btn_text_dark and
			/// Resource.Color.common_plus_signin_btn_text_dark are two fields, each with its own
			/// value.
			/// </summary>
			public static int common_plus_signin_btn_text_dark;
			
			public static int common_plus_signin_btn_text_dark_disabled;
			
			public static int common_plus_signin_btn_text_dark_focused;
			
			public static int common_plus_signin_btn_text_dark_normal;
			
			public static int common_plus_signin_btn_text_dark_pressed;
			
			public static int common_plus_signin_btn_text_light;
			
			public static int common_plus_signin_btn_text_light_disabled;
			
			public static int common_plus_signin_btn_text_light_focused;
			
			public static int common_plus_signin_btn_text_light_normal;
			
			public static int common_plus_signin_btn_text_light_pressed;
			
			public static int compass;
			
			public static int design_fab_background;
			
			public static int design_snackbar_background;
			
			public static int directions;
			
			public static int envelope;
			
			public static int flag;
			
			public static int food;
			
			public static int heart;
			
			public static int idea;
			
			public static int notification_template_icon_bg;
			
			public static int pin_progress_pinned;
			
			public static int pin_progress_shadow;
			
			public static int pin_progress_unpinned;
			
			public static int plane;
			
			public static int planet;
			
			public static int present;
			
			/// <summary>
			/// Among the plain names from car to walkin, proximity is the only one with no matching
			/// b_-prefixed field. Code that pairs each plain field with a b_ field cannot assume a
			/// one-to-one match across this list.
			/// </summary>
			public static int proximity;
			
			public static int radar;
			
			public static int sailingship;
			
			public static int scrubber_control_normal_holo;
			
			public static int scrubber_control_pressed_holo;
			
			public static int star;
			
			public static int talk;
			
			/// <summary>
			/// A new drawable name would be added as another public static int field in this class.
			/// Like its neighbours, it would read as zero until some code assigns it.
			/// </summary>
			public static int walkin;
		}
	}
}
#pragma warning restore 1591
