#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("CMSApp.Resource", IsApplication=true)]

namespace CMSApp
{
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		private Resource()
		{
		}
		
		public partial class Dimension
		{
			
			public const int abc_action_bar_content_inset_material = 2131361840;
			
			public const int abc_action_bar_default_height_material = 2131361828;
			
			public const int abc_action_bar_default_padding_end_material = 2131361841;
			
			public const int abc_action_bar_default_padding_start_material = 2131361842;
			
			public const int abc_action_bar_icon_vertical_padding_material = 2131361844;
			
			public const int abc_action_bar_overflow_padding_end_material = 2131361845;
			
			public const int abc_action_bar_overflow_padding_start_material = 2131361846;
			
			public const int abc_action_bar_progress_bar_size = 2131361829;
			
			public const int abc_action_bar_stacked_max_height = 2131361847;
			
			public const int abc_action_bar_stacked_tab_max_width = 2131361848;
			
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131361849;
			
			public const int abc_action_bar_subtitle_top_margin_material = 2131361850;
			
			public const int abc_action_button_min_height_material = 2131361851;
			
			public const int abc_action_button_min_width_material = 2131361852;
			
			public const int abc_action_button_min_width_overflow_material = 2131361853;
			
			public const int abc_alert_dialog_button_bar_height = 2131361827;
			
			public const int abc_button_inset_horizontal_material = 2131361854;
			
			public const int abc_button_inset_vertical_material = 2131361855;
			
			public const int abc_button_padding_horizontal_material = 2131361856;
			
			public const int abc_button_padding_vertical_material = 2131361857;
			
			public const int abc_config_prefDialogWidth = 2131361832;
			
			public const int abc_control_corner_material = 2131361858;
			
			public const int abc_control_inset_material = 2131361859;
			
			public const int abc_control_padding_material = 2131361860;
			
			public const int abc_dialog_fixed_height_major = 2131361833;
			
			public const int abc_dialog_fixed_height_minor = 2131361834;
			
			public const int abc_dialog_fixed_width_major = 2131361835;
			
			public const int abc_dialog_fixed_width_minor = 2131361836;
			
			public const int abc_dialog_list_padding_vertical_material = 2131361861;
			
			public const int abc_dialog_min_width_major = 2131361837;
			
			public const int abc_dialog_min_width_minor = 2131361838;
			
			public const int abc_dialog_padding_material = 2131361862;
			
			public const int abc_dialog_padding_top_material = 2131361863;
			
			public const int abc_disabled_alpha_material_dark = 2131361864;
			
			public const int abc_disabled_alpha_material_light = 2131361865;
			
			public const int abc_dropdownitem_icon_width = 2131361866;
			
			public const int abc_dropdownitem_text_padding_left = 2131361867;
			
			public const int abc_dropdownitem_text_padding_right = 2131361868;
			
			public const int abc_edit_text_inset_bottom_material = 2131361869;
			
			public const int abc_edit_text_inset_horizontal_material = 2131361870;
			
			public const int abc_edit_text_inset_top_material = 2131361871;
			
			public const int abc_floating_window_z = 2131361872;
			
			public const int abc_list_item_padding_horizontal_material = 2131361873;
			
			public const int abc_panel_menu_list_width = 2131361874;
			
			public const int abc_search_view_preferred_width = 2131361875;
			
			public const int abc_search_view_text_min_width = 2131361839;
			
			public const int abc_seekbar_track_background_height_material = 2131361876;
			
			public const int abc_seekbar_track_progress_height_material = 2131361877;
			
			public const int abc_select_dialog_padding_start_material = 2131361878;
			
			public const int abc_switch_padding = 2131361843;
			
			public const int abc_text_size_body_1_material = 2131361879;
			
			public const int abc_text_size_body_2_material = 2131361880;
			
			public const int abc_text_size_button_material = 2131361881;
			
			public const int abc_text_size_caption_material = 2131361882;
			
			public const int abc_text_size_display_1_material = 2131361883;
			
			public const int abc_text_size_display_2_material = 2131361884;
			
			public const int abc_text_size_display_3_material = 2131361885;
			
			public const int abc_text_size_display_4_material = 2131361886;
			
			public const int abc_text_size_headline_material = 2131361887;
			
			public const int abc_text_size_large_material = 2131361888;
			
			public const int abc_text_size_medium_material = 2131361889;
			
			public const int abc_text_size_menu_material = 2131361890;
			
			public const int abc_text_size_small_material = 2131361891;
			
			public const int abc_text_size_subhead_material = 2131361892;
			
			public const int abc_text_size_subtitle_material_toolbar = 2131361830;
			
			public const int abc_text_size_title_material = 2131361893;
			
			public const int abc_text_size_title_material_toolbar = 2131361831;
			
			public const int cardview_compat_inset_shadow = 2131361824;
			
			public const int cardview_default_elevation = 2131361825;
			
			public const int cardview_default_radius = 2131361826;
			
			public const int com_facebook_loginview_compound_drawable_padding = 2131361911;
			
			public const int com_facebook_loginview_padding_bottom = 2131361910;
			
			public const int com_facebook_loginview_padding_left = 2131361907;
			
			public const int com_facebook_loginview_padding_right = 2131361908;
			
			public const int com_facebook_loginview_padding_top = 2131361909;
			
			public const int com_facebook_loginview_text_size = 2131361912;
			
			public const int com_facebook_picker_divider_width = 2131361904;
			
			public const int com_facebook_picker_place_image_size = 2131361903;
			
			public const int com_facebook_profilepictureview_preset_size_large = 2131361915;
			
			public const int com_facebook_profilepictureview_preset_size_normal = 2131361914;
			
			public const int com_facebook_profilepictureview_preset_size_small = 2131361913;
			
			public const int com_facebook_tooltip_horizontal_padding = 2131361916;
			
			public const int com_facebook_usersettingsfragment_profile_picture_height = 2131361906;
			
			public const int com_facebook_usersettingsfragment_profile_picture_width = 2131361905;
			
			public const int design_appbar_elevation = 2131361800;
			
			public const int design_bottom_sheet_modal_elevation = 2131361801;
			
			public const int design_bottom_sheet_modal_peek_height = 2131361802;
			
			public const int design_fab_border_width = 2131361803;
			
			public const int design_fab_elevation = 2131361804;
			
			public const int design_fab_image_size = 2131361805;
			
			public const int design_fab_size_mini = 2131361806;
			
			public const int design_fab_size_normal = 2131361807;
			
			public const int design_fab_translation_z_pressed = 2131361808;
			
			public const int design_navigation_elevation = 2131361809;
			
			public const int design_navigation_icon_padding = 2131361810;
			
			public const int design_navigation_icon_size = 2131361811;
			
			public const int design_navigation_max_width = 2131361792;
			
			public const int design_navigation_padding_bottom = 2131361812;
			
			public const int design_navigation_separator_vertical_padding = 2131361813;
			
			public const int design_snackbar_action_inline_max_width = 2131361793;
			
			public const int design_snackbar_background_corner_radius = 2131361794;
			
			public const int design_snackbar_elevation = 2131361814;
			
			public const int design_snackbar_extra_spacing_horizontal = 2131361795;
			
			public const int design_snackbar_max_width = 2131361796;
			
			public const int design_snackbar_min_width = 2131361797;
			
			public const int design_snackbar_padding_horizontal = 2131361815;
			
			public const int design_snackbar_padding_vertical = 2131361816;
			
			public const int design_snackbar_padding_vertical_2lines = 2131361798;
			
			public const int design_snackbar_text_size = 2131361817;
			
			public const int design_tab_max_width = 2131361818;
			
			public const int design_tab_scrollable_min_width = 2131361799;
			
			public const int design_tab_text_size = 2131361819;
			
			public const int design_tab_text_size_2line = 2131361820;
			
			public const int disabled_alpha_material_dark = 2131361894;
			
			public const int disabled_alpha_material_light = 2131361895;
			
			public const int highlight_alpha_material_colored = 2131361896;
			
			public const int highlight_alpha_material_dark = 2131361897;
			
			public const int highlight_alpha_material_light = 2131361898;
			
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131361821;
			
			public const int item_touch_helper_swipe_escape_max_velocity = 2131361822;
			
			public const int item_touch_helper_swipe_escape_velocity = 2131361823;
			
			public const int notification_large_icon_height = 2131361899;
			
			public const int notification_large_icon_width = 2131361900;
			
			public const int notification_subtext_size = 2131361901;
			
			public const int progress_inner_size = 2131361902;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
	}
}
#pragma warning restore 1591
