#pragma warning disable 1591

namespace SyneLix.IBDDiskApp.Droid
{
	public partial class Resource
	{
		
		public partial class Drawable
		{
			public const int abc_ab_share_pack_mtrl_alpha = 2130837504;
			
			public const int abc_action_bar_item_background_material = 2130837505;
			
			public const int abc_btn_borderless_material = 2130837506;
			
			public const int abc_btn_check_material = 2130837507;
			
			public const int abc_btn_check_to_on_mtrl_000 = 2130837508;
			
			public const int abc_btn_check_to_on_mtrl_015 = 2130837509;
			
			public const int abc_btn_colored_material = 2130837510;
			
			public const int abc_btn_default_mtrl_shape = 2130837511;
			
			public const int abc_btn_radio_material = 2130837512;
			
			public const int abc_btn_radio_to_on_mtrl_000 = 2130837513;
			
			public const int abc_btn_radio_to_on_mtrl_015 = 2130837514;
			
			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837515;
			
			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837516;
			
			public const int abc_cab_background_internal_bg = 2130837517;
			
			public const int abc_cab_background_top_material = 2130837518;
			
			public const int abc_cab_background_top_mtrl_alpha = 2130837519;
			
			public const int abc_control_background_material = 2130837520;
			
			public const int abc_dialog_material_background = 2130837521;
			
			public const int abc_edit_text_material = 2130837522;
			
			public const int abc_ic_ab_back_material = 2130837523;
			
			public const int abc_ic_arrow_drop_right_black_24dp = 2130837524;
			
			public const int abc_ic_clear_material = 2130837525;
			
			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837526;
			
			public const int abc_ic_go_search_api_material = 2130837527;
			
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837528;
			
			public const int abc_ic_menu_cut_mtrl_alpha = 2130837529;
			
			public const int abc_ic_menu_overflow_material = 2130837530;
			
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837531;
			
			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837532;
			
			public const int abc_ic_menu_share_mtrl_alpha = 2130837533;
			
			public const int abc_ic_search_api_material = 2130837534;
			
			public const int abc_ic_star_black_16dp = 2130837535;
			
			public const int abc_ic_star_black_36dp = 2130837536;
			
			public const int abc_ic_star_black_48dp = 2130837537;
			
			public const int abc_ic_star_half_black_16dp = 2130837538;
			
			public const int abc_ic_star_half_black_36dp = 2130837539;
			
			public const int abc_ic_star_half_black_48dp = 2130837540;
			
			public const int abc_ic_voice_search_api_material = 2130837541;
			
			public const int abc_item_background_holo_dark = 2130837542;
			
			public const int abc_item_background_holo_light = 2130837543;
			
			public const int abc_list_divider_material = 2130837544;
			
			public const int abc_list_divider_mtrl_alpha = 2130837545;
			
			public const int abc_list_focused_holo = 2130837546;
			
			public const int abc_list_longpressed_holo = 2130837547;
			
			public const int abc_list_pressed_holo_dark = 2130837548;
			
			public const int abc_list_pressed_holo_light = 2130837549;
			
			public const int abc_list_selector_background_transition_holo_dark = 2130837550;
			
			public const int abc_list_selector_background_transition_holo_light = 2130837551;
			
			public const int abc_list_selector_disabled_holo_dark = 2130837552;
			
			public const int abc_list_selector_disabled_holo_light = 2130837553;
			
			public const int abc_list_selector_holo_dark = 2130837554;
			
			public const int abc_list_selector_holo_light = 2130837555;
			
			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837556;
			
			public const int abc_popup_background_mtrl_mult = 2130837557;
			
			public const int abc_ratingbar_indicator_material = 2130837558;
			
			public const int abc_ratingbar_material = 2130837559;
			
			public const int abc_ratingbar_small_material = 2130837560;
			
			public const int abc_scrubber_control_off_mtrl_alpha = 2130837561;
			
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2130837562;
			
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2130837563;
			
			public const int abc_scrubber_primary_mtrl_alpha = 2130837564;
			
			public const int abc_scrubber_track_mtrl_alpha = 2130837565;
			
			public const int abc_seekbar_thumb_material = 2130837566;
			
			public const int abc_seekbar_tick_mark_material = 2130837567;
			
			public const int abc_seekbar_track_material = 2130837568;
			
			public const int abc_spinner_mtrl_am_alpha = 2130837569;
			
			public const int abc_spinner_textfield_background_material = 2130837570;
			
			public const int abc_switch_thumb_material = 2130837571;
			
			public const int abc_switch_track_mtrl_alpha = 2130837572;
			
			public const int abc_tab_indicator_material = 2130837573;
			
			public const int abc_tab_indicator_mtrl_alpha = 2130837574;
			
			public const int abc_text_cursor_material = 2130837575;
			
			public const int abc_text_select_handle_left_mtrl_dark = 2130837576;
			
			public const int abc_text_select_handle_left_mtrl_light = 2130837577;
			
			public const int abc_text_select_handle_middle_mtrl_dark = 2130837578;
			
			public const int abc_text_select_handle_middle_mtrl_light = 2130837579;
			
			public const int abc_text_select_handle_right_mtrl_dark = 2130837580;
			
			public const int abc_text_select_handle_right_mtrl_light = 2130837581;
			
			public const int abc_textfield_activated_mtrl_alpha = 2130837582;
			
			public const int abc_textfield_default_mtrl_alpha = 2130837583;
			
			public const int abc_textfield_search_activated_mtrl_alpha = 2130837584;
			
			public const int abc_textfield_search_default_mtrl_alpha = 2130837585;
			
			public const int abc_textfield_search_material = 2130837586;
			
			public const int abc_vector_test = 2130837587;
			
			public const int abdominal_fill_circle = 2130837588;
			
			public const int abdominal_regulating_line = 2130837589;
			
			public const int abdominal_stroke_circle = 2130837590;
			
			public const int arrow_down = 2130837591;
			
			public const int arrow_down_white = 2130837592;
			
			public const int Arrow_Left = 2130837593;
			
			public const int Arrow_List_View = 2130837594;
			
			public const int arrow_right = 2130837595;
			
			public const int Arrow_White = 2130837596;
			
			public const int Arrow_White_ = 2130837597;
			
			public const int ArrowDown = 2130837598;
			
			public const int ArrowIBD = 2130837599;
			
			public const int arrowProfile = 2130837600;
			
			public const int ArrowUp = 2130837601;
			
			public const int Assessment = 2130837602;
			
			public const int Assessment_Finished = 2130837603;
			
			public const int Assessment_Left_Arrow = 2130837604;
			
			public const int Assessment_Left_Arrow_Disabled = 2130837605;
			
			public const int Assessment_Right_Arrow = 2130837606;
			
			public const int avd_hide_password = 2130837607;
			
			public const int avd_hide_password_1 = 2130837990;
			
			public const int avd_hide_password_2 = 2130837991;
			
			public const int avd_hide_password_3 = 2130837992;
			
			public const int avd_show_password = 2130837608;
			
			public const int avd_show_password_1 = 2130837993;
			
			public const int avd_show_password_2 = 2130837994;
			
			public const int avd_show_password_3 = 2130837995;
			
			public const int bg_abdomin = 2130837609;
			
			public const int bg_body = 2130837610;
			
			public const int bg_education = 2130837611;
			
			public const int bg_emotions = 2130837612;
			
			public const int bg_energy = 2130837613;
			
			public const int bg_interpersonal = 2130837614;
			
			public const int bg_joint = 2130837615;
			
			public const int bg_regulating = 2130837616;
			
			public const int bg_rewards = 2130837617;
			
			public const int bg_sexual = 2130837618;
			
			public const int bg_sleep = 2130837619;
			
			public const int BG_Splash = 2130837620;
			
			public const int Blue_roundcorner_button = 2130837621;
			
			public const int blueroundcornerbutton = 2130837622;
			
			public const int BlueRoundEdgedButton = 2130837623;
			
			public const int body_fill_circle = 2130837624;
			
			public const int body_sexual_line = 2130837625;
			
			public const int body_stroke_circle = 2130837626;
			
			public const int Btn_Add = 2130837627;
			
			public const int btn_compare = 2130837628;
			
			public const int btn_Next = 2130837629;
			
			public const int btnGo = 2130837630;
			
			public const int btnPrev = 2130837631;
			
			public const int btnView = 2130837632;
			
			public const int calendar_black_icon = 2130837633;
			
			public const int calender_icon = 2130837634;
			
			public const int camera = 2130837635;
			
			public const int Change_Profile_Pic = 2130837636;
			
			public const int checkbox = 2130837637;
			
			public const int Checkbox_Normal = 2130837638;
			
			public const int Checkbox_off = 2130837639;
			
			public const int Checkbox_on = 2130837640;
			
			public const int Checkbox_Selected = 2130837641;
			
			public const int Checkbox_Selected_Orange = 2130837642;
			
			public const int circle = 2130837643;
			
			public const int cursor_drawable = 2130837644;
			
			public const int CustomRadio = 2130837645;
			
			public const int datebuttonselector = 2130837646;
			
			public const int daybuttonselected = 2130837647;
			
			public const int daybuttonunselected = 2130837648;
			
			public const int design_bottom_navigation_item_background = 2130837649;
			
			public const int design_fab_background = 2130837650;
			
			public const int design_ic_visibility = 2130837651;
			
			public const int design_ic_visibility_off = 2130837652;
			
			public const int design_password_eye = 2130837653;
			
			public const int design_snackbar_background = 2130837654;
			
			public const int Done = 2130837655;
			
			public const int dropDown = 2130837656;
			
			public const int dutchProgress = 2130837657;
			
			public const int edittext_bg = 2130837658;
			
			public const int EditTextBackground = 2130837659;
			
			public const int education_fill_circle = 2130837660;
			
			public const int education_sleep_line = 2130837661;
			
			public const int education_stroke_circle = 2130837662;
			
			public const int emotions_body_line = 2130837663;
			
			public const int emotions_fill_circle = 2130837664;
			
			public const int emotions_stroke_circle = 2130837665;
			
			public const int energy_emotions_line = 2130837666;
			
			public const int energy_fill_circle = 2130837667;
			
			public const int energy_stroke_circle = 2130837668;
			
			public const int facebook_button = 2130837669;
			
			public const int Finish = 2130837670;
			
			public const int FollowRequestBg = 2130837671;
			
			public const int footer_ = 2130837672;
			
			public const int frenchProgress = 2130837673;
			
			public const int gallery = 2130837674;
			
			public const int googleplus_button = 2130837675;
			
			public const int greendot = 2130837676;
			
			public const int Grey_roundcornerbutton = 2130837677;
			
			public const int grey_stroke_circle = 2130837678;
			
			public const int greyDot = 2130837679;
			
			public const int hcp_assessment_info = 2130837680;
			
			public const int hcp_assessment_info_AR_MA = 2130837681;
			
			public const int hcp_assessment_info_AU_NZ = 2130837682;
			
			public const int hcp_assessment_info_CZ = 2130837683;
			
			public const int hcp_assessment_info_FR = 2130837684;
			
			public const int hcp_assessment_info_FR_CA = 2130837685;
			
			public const int hcp_assessment_info_FR_MA = 2130837686;
			
			public const int hcp_assessment_info_IL = 2130837687;
			
			public const int hcp_assessment_info_JE_JP = 2130837688;
			
			public const int hcp_assessment_info_NL = 2130837689;
			
			public const int hcp_assessment_info_PL = 2130837690;
			
			public const int hcp_assessment_info_SK = 2130837691;
			
			public const int hcp_compare_info = 2130837692;
			
			public const int hcp_compare_info_AR_MA = 2130837693;
			
			public const int hcp_compare_info_AU_NZ = 2130837694;
			
			public const int hcp_compare_info_CZ = 2130837695;
			
			public const int hcp_compare_info_FR = 2130837696;
			
			public const int hcp_compare_info_FR_CA = 2130837697;
			
			public const int hcp_compare_info_FR_MA = 2130837698;
			
			public const int hcp_compare_info_IL = 2130837699;
			
			public const int hcp_compare_info_JE_JP = 2130837700;
			
			public const int hcp_compare_info_NL = 2130837701;
			
			public const int hcp_compare_info_PL = 2130837702;
			
			public const int hcp_compare_info_SK = 2130837703;
			
			public const int hcp_result_info = 2130837704;
			
			public const int hcp_result_info_AR_MA = 2130837705;
			
			public const int hcp_result_info_AU_NZ = 2130837706;
			
			public const int hcp_result_info_CZ = 2130837707;
			
			public const int hcp_result_info_FR = 2130837708;
			
			public const int hcp_result_info_FR_CA = 2130837709;
			
			public const int hcp_result_info_FR_MA = 2130837710;
			
			public const int hcp_result_info_IL = 2130837711;
			
			public const int hcp_result_info_JE_JP = 2130837712;
			
			public const int hcp_result_info_NL = 2130837713;
			
			public const int hcp_result_info_PL = 2130837714;
			
			public const int hcp_result_info_SK = 2130837715;
			
			public const int hcp_share_info1 = 2130837716;
			
			public const int hcp_share_info1_AR_MA = 2130837717;
			
			public const int hcp_share_info1_AU_NZ = 2130837718;
			
			public const int hcp_share_info1_CZ = 2130837719;
			
			public const int hcp_share_info1_FR = 2130837720;
			
			public const int hcp_share_info1_FR_CA = 2130837721;
			
			public const int hcp_share_info1_FR_MA = 2130837722;
			
			public const int hcp_share_info1_IL = 2130837723;
			
			public const int hcp_share_info1_JE_JP = 2130837724;
			
			public const int hcp_share_info1_NL = 2130837725;
			
			public const int hcp_share_info1_PL = 2130837726;
			
			public const int hcp_share_info1_SK = 2130837727;
			
			public const int hcp_share_info1_US = 2130837728;
			
			public const int hcp_share_info4 = 2130837729;
			
			public const int hcp_share_info4_AR_MA = 2130837730;
			
			public const int hcp_share_info4_CZ = 2130837731;
			
			public const int hcp_share_info4_FR = 2130837732;
			
			public const int hcp_share_info4_FR_CA = 2130837733;
			
			public const int hcp_share_info4_FR_MA = 2130837734;
			
			public const int hcp_share_info4_IL = 2130837735;
			
			public const int hcp_share_info4_JE_JP = 2130837736;
			
			public const int hcp_share_info4_NL = 2130837737;
			
			public const int hcp_share_info4_PL = 2130837738;
			
			public const int hcp_share_info4_SK = 2130837739;
			
			public const int hcp_trend_info = 2130837740;
			
			public const int hcp_trend_info_AR_MA = 2130837741;
			
			public const int hcp_trend_info_AU_NZ = 2130837742;
			
			public const int hcp_trend_info_CZ = 2130837743;
			
			public const int hcp_trend_info_FR = 2130837744;
			
			public const int hcp_trend_info_FR_CA = 2130837745;
			
			public const int hcp_trend_info_FR_MA = 2130837746;
			
			public const int hcp_trend_info_IL = 2130837747;
			
			public const int hcp_trend_info_JE_JP = 2130837748;
			
			public const int hcp_trend_info_NL = 2130837749;
			
			public const int hcp_trend_info_PL = 2130837750;
			
			public const int hcp_trend_info_SK = 2130837751;
			
			public const int hcphome_bg = 2130837752;
			
			public const int HcpHometransparentBg = 2130837753;
			
			public const int History = 2130837754;
			
			public const int History_Selected = 2130837755;
			
			public const int Home = 2130837756;
			
			public const int Home_Selected = 2130837757;
			
			public const int ic_add = 2130837758;
			
			public const int ic_add_white_24dp = 2130837759;
			
			public const int ic_arrow_back = 2130837760;
			
			public const int ic_arrow_down = 2130837761;
			
			public const int ic_arrow_left = 2130837762;
			
			public const int ic_arrow_right = 2130837763;
			
			public const int ic_arrow_top_back = 2130837764;
			
			public const int ic_arrow_up = 2130837765;
			
			public const int ic_mtrl_chip_checked_black = 2130837766;
			
			public const int ic_mtrl_chip_checked_circle = 2130837767;
			
			public const int ic_mtrl_chip_close_circle = 2130837768;
			
			public const int ic_pop_up_window = 2130837769;
			
			public const int ic_profile = 2130837770;
			
			public const int ic_remove = 2130837771;
			
			public const int ic_spinner_triangle = 2130837772;
			
			public const int ic_tick = 2130837773;
			
			public const int Icon_Add = 2130837774;
			
			public const int Icon_Add_White = 2130837775;
			
			public const int Icon_Calendar = 2130837776;
			
			public const int icon_delete_black = 2130837777;
			
			public const int icon_delete_white = 2130837778;
			
			public const int icon_Info = 2130837779;
			
			public const int icon_notification_white = 2130837780;
			
			public const int iconAdd = 2130837781;
			
			public const int iconAlarm = 2130837782;
			
			public const int iconAlert = 2130837783;
			
			public const int iconCalendar = 2130837784;
			
			public const int iconCamera = 2130837785;
			
			public const int iconCoping = 2130837786;
			
			public const int iconEdit = 2130837787;
			
			public const int iconEdit_profile = 2130837788;
			
			public const int iconEditProfile = 2130837789;
			
			public const int iconFailure = 2130837790;
			
			public const int iconFeaturedArticle = 2130837791;
			
			public const int iconFindToilets = 2130837792;
			
			public const int iconFindToilets_selected = 2130837793;
			
			public const int iconFingerprint = 2130837794;
			
			public const int iconGallery = 2130837795;
			
			public const int iconHome = 2130837796;
			
			public const int iconHome_selected = 2130837797;
			
			public const int iconPatientSearch = 2130837798;
			
			public const int iconSuccess = 2130837799;
			
			public const int Info_icon = 2130837800;
			
			public const int interpersonel_education_line = 2130837801;
			
			public const int interpersonel_fill_circle = 2130837802;
			
			public const int interpersonel_stroke_circle = 2130837803;
			
			public const int joint_fill_circle = 2130837804;
			
			public const int joint_stroke_circle = 2130837805;
			
			public const int lightgrey_round_rect_top = 2130837806;
			
			public const int Logo_login = 2130837807;
			
			public const int Logo_Splash = 2130837808;
			
			public const int Mail = 2130837809;
			
			public const int Menu_Close = 2130837810;
			
			public const int mtrl_snackbar_background = 2130837811;
			
			public const int mtrl_tabs_default_indicator = 2130837812;
			
			public const int My_profile = 2130837813;
			
			public const int My_profile_Selected = 2130837814;
			
			public const int navigation_empty_icon = 2130837815;
			
			public const int Next = 2130837816;
			
			public const int notification_action_background = 2130837817;
			
			public const int notification_bg = 2130837818;
			
			public const int notification_bg_low = 2130837819;
			
			public const int notification_bg_low_normal = 2130837820;
			
			public const int notification_bg_low_pressed = 2130837821;
			
			public const int notification_bg_normal = 2130837822;
			
			public const int notification_bg_normal_pressed = 2130837823;
			
			public const int notification_icon_background = 2130837824;
			
			public const int notification_template_icon_bg = 2130837988;
			
			public const int notification_template_icon_low_bg = 2130837989;
			
			public const int notification_tile_bg = 2130837825;
			
			public const int notify_panel_notification_icon_bg = 2130837826;
			
			public const int p_assessment_info = 2130837827;
			
			public const int p_assessment_info_AR_MA = 2130837828;
			
			public const int p_assessment_info_CZ = 2130837829;
			
			public const int p_assessment_info_FR = 2130837830;
			
			public const int p_assessment_info_FR_CA = 2130837831;
			
			public const int p_assessment_info_FR_MA = 2130837832;
			
			public const int p_assessment_info_IL = 2130837833;
			
			public const int p_assessment_info_JE_JP = 2130837834;
			
			public const int p_assessment_info_NL = 2130837835;
			
			public const int p_assessment_info_PL = 2130837836;
			
			public const int p_assessment_info_SK = 2130837837;
			
			public const int p_compare_info = 2130837838;
			
			public const int p_compare_info_AR_MA = 2130837839;
			
			public const int p_compare_info_AU_NZ = 2130837840;
			
			public const int p_compare_info_CZ = 2130837841;
			
			public const int p_compare_info_FR = 2130837842;
			
			public const int p_compare_info_FR_CA = 2130837843;
			
			public const int p_compare_info_FR_MA = 2130837844;
			
			public const int p_compare_info_IL = 2130837845;
			
			public const int p_compare_info_JE_JP = 2130837846;
			
			public const int p_compare_info_NL = 2130837847;
			
			public const int p_compare_info_PL = 2130837848;
			
			public const int p_compare_info_SK = 2130837849;
			
			public const int p_compare_info_UK = 2130837850;
			
			public const int p_reminder_info = 2130837851;
			
			public const int p_reminder_info_AR_MA = 2130837852;
			
			public const int p_reminder_info_AU_NZ = 2130837853;
			
			public const int p_reminder_info_CZ = 2130837854;
			
			public const int p_reminder_info_FR = 2130837855;
			
			public const int p_reminder_info_FR_CA = 2130837856;
			
			public const int p_reminder_info_FR_MA = 2130837857;
			
			public const int p_reminder_info_IL = 2130837858;
			
			public const int p_reminder_info_JE_JP = 2130837859;
			
			public const int p_reminder_info_NL = 2130837860;
			
			public const int p_reminder_info_PL = 2130837861;
			
			public const int p_reminder_info_SK = 2130837862;
			
			public const int p_reminder_info_UK = 2130837863;
			
			public const int p_result_info = 2130837864;
			
			public const int p_result_info_AR_MA = 2130837865;
			
			public const int p_result_info_AU_NZ = 2130837866;
			
			public const int p_result_info_CZ = 2130837867;
			
			public const int p_result_info_FR = 2130837868;
			
			public const int p_result_info_FR_CA = 2130837869;
			
			public const int p_result_info_FR_MA = 2130837870;
			
			public const int p_result_info_IL = 2130837871;
			
			public const int p_result_info_JE_JP = 2130837872;
			
			public const int p_result_info_NL = 2130837873;
			
			public const int p_result_info_PL = 2130837874;
			
			public const int p_result_info_SK = 2130837875;
			
			public const int p_result_info_UK = 2130837876;
			
			public const int p_share_info1 = 2130837877;
			
			public const int p_share_info1_AU_NZ = 2130837878;
			
			public const int p_share_info1_FR = 2130837879;
			
			public const int p_share_info1_FR_CA = 2130837880;
			
			public const int p_share_info1_FR_MA = 2130837881;
			
			public const int p_share_info1_IL = 2130837882;
			
			public const int p_share_info1_JE_JP = 2130837883;
			
			public const int p_share_info1_NL = 2130837884;
			
			public const int p_share_info1_PL = 2130837885;
			
			public const int p_share_info1_SK = 2130837886;
			
			public const int p_share_info1_US = 2130837887;
			
			public const int p_share_info1P_AR_MA = 2130837888;
			
			public const int p_share_info1P_CZ = 2130837889;
			
			public const int p_trend_info = 2130837890;
			
			public const int p_trend_info_AR_MA = 2130837891;
			
			public const int p_trend_info_AU_NZ = 2130837892;
			
			public const int p_trend_info_CZ = 2130837893;
			
			public const int p_trend_info_FR = 2130837894;
			
			public const int p_trend_info_FR_CA = 2130837895;
			
			public const int p_trend_info_FR_MA = 2130837896;
			
			public const int p_trend_info_IL = 2130837897;
			
			public const int p_trend_info_JE_JP = 2130837898;
			
			public const int p_trend_info_NL = 2130837899;
			
			public const int p_trend_info_PL = 2130837900;
			
			public const int p_trend_info_SK = 2130837901;
			
			public const int p_trend_info_UK = 2130837902;
			
			public const int Patients = 2130837903;
			
			public const int Patients_Selected = 2130837904;
			
			public const int popover = 2130837905;
			
			public const int Previous = 2130837906;
			
			public const int Previous_Arrow = 2130837907;
			
			public const int Print = 2130837908;
			
			public const int profilePlaceholder = 2130837909;
			
			public const int Progress = 2130837910;
			
			public const int Progress_AR_MA = 2130837911;
			
			public const int Progress_CA = 2130837912;
			
			public const int Progress_CZ = 2130837913;
			
			public const int Progress_FR_MA = 2130837914;
			
			public const int Progress_Indicator = 2130837915;
			
			public const int Progress_IS = 2130837916;
			
			public const int Progress_JP = 2130837917;
			
			public const int Progress_PL = 2130837918;
			
			public const int Progress_SK = 2130837919;
			
			public const int reddot = 2130837920;
			
			public const int regulating_fill_circle = 2130837921;
			
			public const int regulating_interpersonel_line = 2130837922;
			
			public const int regulating_stroke_circle = 2130837923;
			
			public const int RewardsStar = 2130837924;
			
			public const int round_rect_semitransparent = 2130837925;
			
			public const int RoundEdgedButton = 2130837926;
			
			public const int RoundEdgedButton_blue = 2130837927;
			
			public const int search = 2130837928;
			
			public const int search_icon = 2130837929;
			
			public const int SearchBackground = 2130837930;
			
			public const int Settings = 2130837931;
			
			public const int Settings_Selected = 2130837932;
			
			public const int sexual_fill_circle = 2130837933;
			
			public const int sexual_joint_line = 2130837934;
			
			public const int sexual_stroke_circle = 2130837935;
			
			public const int share_info2 = 2130837936;
			
			public const int share_info2_AR_MA = 2130837937;
			
			public const int share_info2_CZ = 2130837938;
			
			public const int share_info2_FR = 2130837939;
			
			public const int share_info2_FR_CA = 2130837940;
			
			public const int share_info2_FR_MA = 2130837941;
			
			public const int share_info2_IL = 2130837942;
			
			public const int share_info2_JE_JP = 2130837943;
			
			public const int share_info2_NL = 2130837944;
			
			public const int share_info2_PL = 2130837945;
			
			public const int share_info2_SK = 2130837946;
			
			public const int share_info3 = 2130837947;
			
			public const int share_info3_AR_MA = 2130837948;
			
			public const int share_info3_CZ = 2130837949;
			
			public const int share_info3_FR = 2130837950;
			
			public const int share_info3_FR_CA = 2130837951;
			
			public const int share_info3_FR_MA = 2130837952;
			
			public const int share_info3_IL = 2130837953;
			
			public const int share_info3_JE_JP = 2130837954;
			
			public const int share_info3_NL = 2130837955;
			
			public const int share_info3_PL = 2130837956;
			
			public const int share_info3_SA = 2130837957;
			
			public const int share_info3_SK = 2130837958;
			
			public const int SigninBG = 2130837959;
			
			public const int sleep_energy_line = 2130837960;
			
			public const int sleep_fill_circle = 2130837961;
			
			public const int sleep_stroke_circle = 2130837962;
			
			public const int spinner_background = 2130837963;
			
			public const int switch_thumb = 2130837964;
			
			public const int switch_thumb_selector = 2130837965;
			
			public const int switch_track_off = 2130837966;
			
			public const int switch_track_on = 2130837967;
			
			public const int switch_track_selector = 2130837968;
			
			public const int Toggle_OFF = 2130837969;
			
			public const int Toggle_ON = 2130837970;
			
			public const int tooltip_frame_dark = 2130837971;
			
			public const int tooltip_frame_light = 2130837972;
			
			public const int UnfollowBg = 2130837973;
			
			public const int UserPlaceholder = 2130837974;
			
			public const int UserPlaceholderMenu = 2130837975;
			
			public const int UserSelection = 2130837976;
			
			public const int wheel_bg = 2130837977;
			
			public const int WheelCenter = 2130837978;
			
			public const int white_round_rect_bottom = 2130837979;
			
			public const int White_Round_Rect_Fill = 2130837980;
			
			public const int White_Round_Rect_Stroke = 2130837981;
			
			public const int whitegradient = 2130837982;
			
			public const int WhiteRoundCornerButton = 2130837983;
			
			public const int WhiteRoundEdgedButton = 2130837984;
			
			public const int whitesemitransparentbg = 2130837985;
			
			public const int yellowdot = 2130837986;
			
			public const int YourScoreArrow = 2130837987;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
	}
}

#pragma warning restore 1591
