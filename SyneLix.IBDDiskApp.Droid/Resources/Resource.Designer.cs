#pragma warning disable 1591

namespace SyneLix.IBDDiskApp.Droid
{
	public partial class Resource
	{
		public partial class Id
		{
			
			// aapt resource value: 0x7f090040
			public const int ALT = 2131296320;
			
			// aapt resource value: 0x7f0901e4
			public const int SyneLixAgreementSwitch = 2131296740;
			
			// aapt resource value: 0x7f09013b
			public const int BlueLine = 2131296571;
			
			// aapt resource value: 0x7f090041
			public const int CTRL = 2131296321;
			
			// aapt resource value: 0x7f090134
			public const int ChartView = 2131296564;
			
			// aapt resource value: 0x7f090174
			public const int ConfirmFingerPrint = 2131296628;
			
			// aapt resource value: 0x7f0901c4
			public const int ContentScrollView = 2131296708;
			
			// aapt resource value: 0x7f0901eb
			public const int EntrylinearLayout = 2131296747;
			
			// aapt resource value: 0x7f090042
			public const int FUNCTION = 2131296322;
			
			// aapt resource value: 0x7f0901e5
			public const int FingerprintSwitch = 2131296741;
			
			// aapt resource value: 0x7f09019b
			public const int FromLayout = 2131296667;
			
			// aapt resource value: 0x7f0901d2
			public const int GradientView = 2131296722;
			
			// aapt resource value: 0x7f090183
			public const int Layout = 2131296643;
			
			// aapt resource value: 0x7f0900da
			public const int LayoutProgressBar = 2131296474;
			
			// aapt resource value: 0x7f09012d
			public const int Line = 2131296557;
			
			// aapt resource value: 0x7f090152
			public const int Line1 = 2131296594;
			
			// aapt resource value: 0x7f090156
			public const int Line2 = 2131296598;
			
			// aapt resource value: 0x7f09015a
			public const int Line3 = 2131296602;
			
			// aapt resource value: 0x7f090125
			public const int Line4 = 2131296549;
			
			// aapt resource value: 0x7f0901fe
			public const int Line5 = 2131296766;
			
			// aapt resource value: 0x7f090203
			public const int Line6 = 2131296771;
			
			// aapt resource value: 0x7f090043
			public const int META = 2131296323;
			
			// aapt resource value: 0x7f090029
			public const int MvvmCrossTagId = 2131296297;
			
			// aapt resource value: 0x7f09002a
			public const int MvxBindingTagUnique = 2131296298;
			
			// aapt resource value: 0x7f0901f0
			public const int ParentDOB = 2131296752;
			
			// aapt resource value: 0x7f0901ef
			public const int ParentDOBLayout = 2131296751;
			
			// aapt resource value: 0x7f0901c3
			public const int PatientID = 2131296707;
			
			// aapt resource value: 0x7f0900db
			public const int ProgressBar = 2131296475;
			
			// aapt resource value: 0x7f090044
			public const int SHIFT = 2131296324;
			
			// aapt resource value: 0x7f090045
			public const int SYM = 2131296325;
			
			// aapt resource value: 0x7f09014f
			public const int Score = 2131296591;
			
			// aapt resource value: 0x7f0901f9
			public const int SpinnerRepeatValue = 2131296761;
			
			// aapt resource value: 0x7f090201
			public const int SpinnerSnoozeTimeValue = 2131296769;
			
			// aapt resource value: 0x7f0901f2
			public const int Step1button_Finish = 2131296754;
			
			// aapt resource value: 0x7f0900ba
			public const int Step2buttonLayout = 2131296442;
			
			// aapt resource value: 0x7f09019e
			public const int ToLayout = 2131296670;
			
			// aapt resource value: 0x7f0900e6
			public const int VerticalLine = 2131296486;
			
			// aapt resource value: 0x7f0901a6
			public const int ViewPager = 2131296678;
			
			// aapt resource value: 0x7f09017c
			public const int WelcomeMessage = 2131296636;
			
			// aapt resource value: 0x7f0901cf
			public const int aboutheader = 2131296719;
			
			// aapt resource value: 0x7f0901b3
			public const int action0 = 2131296691;
			
			// aapt resource value: 0x7f0900a6
			public const int action_bar = 2131296422;
			
			// aapt resource value: 0x7f090006
			public const int action_bar_activity_content = 2131296262;
			
			// aapt resource value: 0x7f0900a5
			public const int action_bar_container = 2131296421;
			
			// aapt resource value: 0x7f0900a1
			public const int action_bar_root = 2131296417;
			
			// aapt resource value: 0x7f090007
			public const int action_bar_spinner = 2131296263;
			
			// aapt resource value: 0x7f090083
			public const int action_bar_subtitle = 2131296387;
			
			// aapt resource value: 0x7f090082
			public const int action_bar_title = 2131296386;
			
			// aapt resource value: 0x7f0901b0
			public const int action_container = 2131296688;
			
			// aapt resource value: 0x7f0900a7
			public const int action_context_bar = 2131296423;
			
			// aapt resource value: 0x7f0901b7
			public const int action_divider = 2131296695;
			
			// aapt resource value: 0x7f0901b1
			public const int action_image = 2131296689;
			
			// aapt resource value: 0x7f090008
			public const int action_menu_divider = 2131296264;
			
			// aapt resource value: 0x7f090009
			public const int action_menu_presenter = 2131296265;
			
			// aapt resource value: 0x7f0900a3
			public const int action_mode_bar = 2131296419;
			
			// aapt resource value: 0x7f0900a2
			public const int action_mode_bar_stub = 2131296418;
			
			// aapt resource value: 0x7f090084
			public const int action_mode_close_button = 2131296388;
			
			// aapt resource value: 0x7f0901b2
			public const int action_text = 2131296690;
			
			// aapt resource value: 0x7f0901c0
			public const int actions = 2131296704;
			
			// aapt resource value: 0x7f090085
			public const int activity_chooser_view_content = 2131296389;
			
			// aapt resource value: 0x7f090035
			public const int @add = 2131296309;
			
			// aapt resource value: 0x7f0900dd
			public const int alertText = 2131296477;
			
			// aapt resource value: 0x7f090098
			public const int alertTitle = 2131296408;
			
			// aapt resource value: 0x7f09006b
			public const int all = 2131296363;
			
			// aapt resource value: 0x7f090046
			public const int always = 2131296326;
			
			// aapt resource value: 0x7f0900b7
			public const int app_bar_layout = 2131296439;
			
			// aapt resource value: 0x7f090192
			public const int arrow = 2131296658;
			
			// aapt resource value: 0x7f09006c
			public const int @async = 2131296364;
			
			// aapt resource value: 0x7f090054
			public const int auto = 2131296340;
			
			// aapt resource value: 0x7f09003d
			public const int beginning = 2131296317;
			
			// aapt resource value: 0x7f09006d
			public const int blocking = 2131296365;
			
			// aapt resource value: 0x7f09004b
			public const int bottom = 2131296331;
			
			// aapt resource value: 0x7f090148
			public const int browser_actions_header_text = 2131296584;
			
			// aapt resource value: 0x7f09014a
			public const int browser_actions_menu_item_icon = 2131296586;
			
			// aapt resource value: 0x7f09014b
			public const int browser_actions_menu_item_text = 2131296587;
			
			// aapt resource value: 0x7f090149
			public const int browser_actions_menu_items = 2131296585;
			
			// aapt resource value: 0x7f090147
			public const int browser_actions_menu_view = 2131296583;
			
			// aapt resource value: 0x7f0901d5
			public const int btnAddPatient = 2131296725;
			
			// aapt resource value: 0x7f0901a5
			public const int btnCompare = 2131296677;
			
			// aapt resource value: 0x7f090146
			public const int btnExport = 2131296582;
			
			// aapt resource value: 0x7f09020f
			public const int btnNo = 2131296783;
			
			// aapt resource value: 0x7f090204
			public const int btnSave = 2131296772;
			
			// aapt resource value: 0x7f090182
			public const int btnStartAssessment = 2131296642;
			
			// aapt resource value: 0x7f090210
			public const int btnYes = 2131296784;
			
			// aapt resource value: 0x7f0901ab
			public const int btn_continue = 2131296683;
			
			// aapt resource value: 0x7f0900d9
			public const int buttonAdd = 2131296473;
			
			// aapt resource value: 0x7f0900ce
			public const int buttonCancel = 2131296462;
			
			// aapt resource value: 0x7f09014e
			public const int buttonCompare = 2131296590;
			
			// aapt resource value: 0x7f09017b
			public const int buttonContinue = 2131296635;
			
			// aapt resource value: 0x7f0901e6
			public const int buttonDeleteAppData = 2131296742;
			
			// aapt resource value: 0x7f0900c5
			public const int buttonLayout = 2131296453;
			
			// aapt resource value: 0x7f09008b
			public const int buttonPanel = 2131296395;
			
			// aapt resource value: 0x7f0900cf
			public const int buttonSave = 2131296463;
			
			// aapt resource value: 0x7f0901e0
			public const int button_next = 2131296736;
			
			// aapt resource value: 0x7f0901b4
			public const int cancel_action = 2131296692;
			
			// aapt resource value: 0x7f090179
			public const int cancel_button = 2131296633;
			
			// aapt resource value: 0x7f090053
			public const int center = 2131296339;
			
			// aapt resource value: 0x7f090058
			public const int center_horizontal = 2131296344;
			
			// aapt resource value: 0x7f090059
			public const int center_vertical = 2131296345;
			
			// aapt resource value: 0x7f09009f
			public const int checkbox = 2131296415;
			
			// aapt resource value: 0x7f0901bc
			public const int chronometer = 2131296700;
			
			// aapt resource value: 0x7f0900d7
			public const int clickView = 2131296471;
			
			// aapt resource value: 0x7f090187
			public const int clinic = 2131296647;
			
			// aapt resource value: 0x7f090068
			public const int clip_horizontal = 2131296360;
			
			// aapt resource value: 0x7f090069
			public const int clip_vertical = 2131296361;
			
			// aapt resource value: 0x7f090047
			public const int collapseActionView = 2131296327;
			
			// aapt resource value: 0x7f090168
			public const int container = 2131296616;
			
			// aapt resource value: 0x7f09009b
			public const int content = 2131296411;
			
			// aapt resource value: 0x7f0901e7
			public const int contentFrame = 2131296743;
			
			// aapt resource value: 0x7f09008e
			public const int contentPanel = 2131296398;
			
			// aapt resource value: 0x7f090169
			public const int coordinator = 2131296617;
			
			// aapt resource value: 0x7f090095
			public const int custom = 2131296405;
			
			// aapt resource value: 0x7f090094
			public const int customPanel = 2131296404;
			
			// aapt resource value: 0x7f0900a4
			public const int decor_content_parent = 2131296420;
			
			// aapt resource value: 0x7f090088
			public const int default_activity_button = 2131296392;
			
			// aapt resource value: 0x7f09016b
			public const int design_bottom_sheet = 2131296619;
			
			// aapt resource value: 0x7f090170
			public const int design_menu_item_action_area = 2131296624;
			
			// aapt resource value: 0x7f09016f
			public const int design_menu_item_action_area_stub = 2131296623;
			
			// aapt resource value: 0x7f09016e
			public const int design_menu_item_text = 2131296622;
			
			// aapt resource value: 0x7f09016d
			public const int design_navigation_view = 2131296621;
			
			// aapt resource value: 0x7f09002e
			public const int disableHome = 2131296302;
			
			// aapt resource value: 0x7f0900de
			public const int drawer_layout = 2131296478;
			
			// aapt resource value: 0x7f0901d9
			public const int edit_pin_1 = 2131296729;
			
			// aapt resource value: 0x7f0901da
			public const int edit_pin_2 = 2131296730;
			
			// aapt resource value: 0x7f0901db
			public const int edit_pin_3 = 2131296731;
			
			// aapt resource value: 0x7f0901dc
			public const int edit_pin_4 = 2131296732;
			
			// aapt resource value: 0x7f0900a8
			public const int edit_query = 2131296424;
			
			// aapt resource value: 0x7f09017a
			public const int edit_text_placeholder = 2131296634;
			
			// aapt resource value: 0x7f09003e
			public const int end = 2131296318;
			
			// aapt resource value: 0x7f0901c2
			public const int end_padder = 2131296706;
			
			// aapt resource value: 0x7f09004d
			public const int enterAlways = 2131296333;
			
			// aapt resource value: 0x7f09004e
			public const int enterAlwaysCollapsed = 2131296334;
			
			// aapt resource value: 0x7f09004f
			public const int exitUntilCollapsed = 2131296335;
			
			// aapt resource value: 0x7f090086
			public const int expand_activities_button = 2131296390;
			
			// aapt resource value: 0x7f0901d0
			public const int expandableView = 2131296720;
			
			// aapt resource value: 0x7f09009e
			public const int expanded_menu = 2131296414;
			
			// aapt resource value: 0x7f090065
			public const int fill = 2131296357;
			
			// aapt resource value: 0x7f09006a
			public const int fill_horizontal = 2131296362;
			
			// aapt resource value: 0x7f09005a
			public const int fill_vertical = 2131296346;
			
			// aapt resource value: 0x7f090066
			public const int filled = 2131296358;
			
			// aapt resource value: 0x7f090172
			public const int fingerprint_container = 2131296626;
			
			// aapt resource value: 0x7f090173
			public const int fingerprint_description = 2131296627;
			
			// aapt resource value: 0x7f090176
			public const int fingerprint_icon = 2131296630;
			
			// aapt resource value: 0x7f090178
			public const int fingerprint_status = 2131296632;
			
			// aapt resource value: 0x7f090063
			public const int @fixed = 2131296355;
			
			// aapt resource value: 0x7f09006e
			public const int forever = 2131296366;
			
			// aapt resource value: 0x7f0900c1
			public const int fragment_contaner = 2131296449;
			
			// aapt resource value: 0x7f090108
			public const int geryline = 2131296520;
			
			// aapt resource value: 0x7f09000f
			public const int ghost_view = 2131296271;
			
			// aapt resource value: 0x7f09009a
			public const int group_divider = 2131296410;
			
			// aapt resource value: 0x7f090186
			public const int hcpname = 2131296646;
			
			// aapt resource value: 0x7f09000a
			public const int home = 2131296266;
			
			// aapt resource value: 0x7f09002f
			public const int homeAsUp = 2131296303;
			
			// aapt resource value: 0x7f090070
			public const int horizontal = 2131296368;
			
			// aapt resource value: 0x7f09008a
			public const int icon = 2131296394;
			
			// aapt resource value: 0x7f0901c1
			public const int icon_group = 2131296705;
			
			// aapt resource value: 0x7f090048
			public const int ifRoom = 2131296328;
			
			// aapt resource value: 0x7f090087
			public const int image = 2131296391;
			
			// aapt resource value: 0x7f0901af
			public const int imageArrow = 2131296687;
			
			// aapt resource value: 0x7f090128
			public const int image_back = 2131296552;
			
			// aapt resource value: 0x7f0900df
			public const int image_drawer = 2131296479;
			
			// aapt resource value: 0x7f0901cc
			public const int image_profile = 2131296716;
			
			// aapt resource value: 0x7f0900cb
			public const int imgCamera = 2131296459;
			
			// aapt resource value: 0x7f0901de
			public const int imgFingerPrint = 2131296734;
			
			// aapt resource value: 0x7f0900cd
			public const int imgGallery = 2131296461;
			
			// aapt resource value: 0x7f0901a1
			public const int imgHighScore = 2131296673;
			
			// aapt resource value: 0x7f09010e
			public const int imgInfo = 2131296526;
			
			// aapt resource value: 0x7f090121
			public const int imgLeft = 2131296545;
			
			// aapt resource value: 0x7f0901a3
			public const int imgLowScore = 2131296675;
			
			// aapt resource value: 0x7f090138
			public const int imgMail = 2131296568;
			
			// aapt resource value: 0x7f0900ee
			public const int imgNext = 2131296494;
			
			// aapt resource value: 0x7f090162
			public const int imgOldDate = 2131296610;
			
			// aapt resource value: 0x7f090160
			public const int imgPastDate = 2131296608;
			
			// aapt resource value: 0x7f0900f0
			public const int imgPrev = 2131296496;
			
			// aapt resource value: 0x7f09013a
			public const int imgPrint = 2131296570;
			
			// aapt resource value: 0x7f0900c7
			public const int imgProfile = 2131296455;
			
			// aapt resource value: 0x7f09015e
			public const int imgRecentDate = 2131296606;
			
			// aapt resource value: 0x7f090136
			public const int imgRemove = 2131296566;
			
			// aapt resource value: 0x7f090120
			public const int imgRight = 2131296544;
			
			// aapt resource value: 0x7f09018b
			public const int imgSelect = 2131296651;
			
			// aapt resource value: 0x7f0900ec
			public const int imgSlice = 2131296492;
			
			// aapt resource value: 0x7f090177
			public const int imgStatus = 2131296631;
			
			// aapt resource value: 0x7f0900ef
			public const int imgSubmit = 2131296495;
			
			// aapt resource value: 0x7f0900f1
			public const int imgView0 = 2131296497;
			
			// aapt resource value: 0x7f0900f2
			public const int imgView1 = 2131296498;
			
			// aapt resource value: 0x7f0900fb
			public const int imgView10 = 2131296507;
			
			// aapt resource value: 0x7f0900f3
			public const int imgView2 = 2131296499;
			
			// aapt resource value: 0x7f0900f4
			public const int imgView3 = 2131296500;
			
			// aapt resource value: 0x7f0900f5
			public const int imgView4 = 2131296501;
			
			// aapt resource value: 0x7f0900f6
			public const int imgView5 = 2131296502;
			
			// aapt resource value: 0x7f0900f7
			public const int imgView6 = 2131296503;
			
			// aapt resource value: 0x7f0900f8
			public const int imgView7 = 2131296504;
			
			// aapt resource value: 0x7f0900f9
			public const int imgView8 = 2131296505;
			
			// aapt resource value: 0x7f0900fa
			public const int imgView9 = 2131296506;
			
			// aapt resource value: 0x7f0900ed
			public const int imgWheel = 2131296493;
			
			// aapt resource value: 0x7f09010d
			public const int imgWheelCenter = 2131296525;
			
			// aapt resource value: 0x7f09011f
			public const int indicator = 2131296543;
			
			// aapt resource value: 0x7f0901bd
			public const int info = 2131296701;
			
			// aapt resource value: 0x7f0900bf
			public const int infoText = 2131296447;
			
			// aapt resource value: 0x7f09006f
			public const int italic = 2131296367;
			
			// aapt resource value: 0x7f090005
			public const int item_touch_helper_previous_elevation = 2131296261;
			
			// aapt resource value: 0x7f090055
			public const int labeled = 2131296341;
			
			// aapt resource value: 0x7f090167
			public const int largeLabel = 2131296615;
			
			// aapt resource value: 0x7f0901dd
			public const int layoutFingerPrint = 2131296733;
			
			// aapt resource value: 0x7f0901ac
			public const int layoutfooterimage = 2131296684;
			
			// aapt resource value: 0x7f09005b
			public const int left = 2131296347;
			
			// aapt resource value: 0x7f0900bc
			public const int line = 2131296444;
			
			// aapt resource value: 0x7f090021
			public const int line1 = 2131296289;
			
			// aapt resource value: 0x7f090022
			public const int line3 = 2131296290;
			
			// aapt resource value: 0x7f0900d8
			public const int linear_bottom = 2131296472;
			
			// aapt resource value: 0x7f090144
			public const int linear_bottomlayout = 2131296580;
			
			// aapt resource value: 0x7f0901a7
			public const int linear_overwitecheckbox = 2131296679;
			
			// aapt resource value: 0x7f0901e1
			public const int linear_switch = 2131296737;
			
			// aapt resource value: 0x7f09002b
			public const int listMode = 2131296299;
			
			// aapt resource value: 0x7f0901e3
			public const int listProfileSettings = 2131296739;
			
			// aapt resource value: 0x7f090089
			public const int list_item = 2131296393;
			
			// aapt resource value: 0x7f090184
			public const int list_layout = 2131296644;
			
			// aapt resource value: 0x7f0900c8
			public const int llChooseButtons = 2131296456;
			
			// aapt resource value: 0x7f0900c4
			public const int llContent = 2131296452;
			
			// aapt resource value: 0x7f0901e9
			public const int loginaslayout = 2131296745;
			
			// aapt resource value: 0x7f0901aa
			public const int lv_languages = 2131296682;
			
			// aapt resource value: 0x7f0900c0
			public const int main_frame = 2131296448;
			
			// aapt resource value: 0x7f090212
			public const int masked = 2131296786;
			
			// aapt resource value: 0x7f0901b6
			public const int media_actions = 2131296694;
			
			// aapt resource value: 0x7f0900b5
			public const int message = 2131296437;
			
			// aapt resource value: 0x7f09003f
			public const int middle = 2131296319;
			
			// aapt resource value: 0x7f090060
			public const int mini = 2131296352;
			
			// aapt resource value: 0x7f090019
			public const int mtrl_child_content_container = 2131296281;
			
			// aapt resource value: 0x7f09001a
			public const int mtrl_internal_children_alpha_tag = 2131296282;
			
			// aapt resource value: 0x7f090036
			public const int multiply = 2131296310;
			
			// aapt resource value: 0x7f0900e2
			public const int navigation_frame = 2131296482;
			
			// aapt resource value: 0x7f09016c
			public const int navigation_header_container = 2131296620;
			
			// aapt resource value: 0x7f090049
			public const int never = 2131296329;
			
			// aapt resource value: 0x7f090030
			public const int none = 2131296304;
			
			// aapt resource value: 0x7f09002c
			public const int normal = 2131296300;
			
			// aapt resource value: 0x7f0901bf
			public const int notification_background = 2131296703;
			
			// aapt resource value: 0x7f0901b9
			public const int notification_main_column = 2131296697;
			
			// aapt resource value: 0x7f0901b8
			public const int notification_main_column_container = 2131296696;
			
			// aapt resource value: 0x7f090067
			public const int outline = 2131296359;
			
			// aapt resource value: 0x7f0901a8
			public const int overwitecheckbox = 2131296680;
			
			// aapt resource value: 0x7f09011e
			public const int pager = 2131296542;
			
			// aapt resource value: 0x7f09005e
			public const int parallax = 2131296350;
			
			// aapt resource value: 0x7f09008d
			public const int parentPanel = 2131296397;
			
			// aapt resource value: 0x7f090010
			public const int parent_matrix = 2131296272;
			
			// aapt resource value: 0x7f0900d6
			public const int patientDOB = 2131296470;
			
			// aapt resource value: 0x7f0900d4
			public const int patientFirstNameEditText = 2131296468;
			
			// aapt resource value: 0x7f0900d3
			public const int patientID = 2131296467;
			
			// aapt resource value: 0x7f0900d5
			public const int patientLastNameEditText = 2131296469;
			
			// aapt resource value: 0x7f0901cd
			public const int patientname = 2131296717;
			
			// aapt resource value: 0x7f09005f
			public const int pin = 2131296351;
			
			// aapt resource value: 0x7f0901f1
			public const int profileEmailAddressEditText = 2131296753;
			
			// aapt resource value: 0x7f0901ec
			public const int profileFirstNameEditText = 2131296748;
			
			// aapt resource value: 0x7f0901ee
			public const int profileLastNameEditText = 2131296750;
			
			// aapt resource value: 0x7f09000b
			public const int progress_circular = 2131296267;
			
			// aapt resource value: 0x7f09000c
			public const int progress_horizontal = 2131296268;
			
			// aapt resource value: 0x7f09017e
			public const int quantumheader = 2131296638;
			
			// aapt resource value: 0x7f0900a0
			public const int radio = 2131296416;
			
			// aapt resource value: 0x7f090185
			public const int radioHCP = 2131296645;
			
			// aapt resource value: 0x7f090197
			public const int recyclerHistory = 2131296663;
			
			// aapt resource value: 0x7f090126
			public const int recyclerPatient = 2131296550;
			
			// aapt resource value: 0x7f0900b9
			public const int relative_progress_header = 2131296441;
			
			// aapt resource value: 0x7f0900b6
			public const int relative_scroll = 2131296438;
			
			// aapt resource value: 0x7f09005c
			public const int right = 2131296348;
			
			// aapt resource value: 0x7f0901be
			public const int right_icon = 2131296702;
			
			// aapt resource value: 0x7f0901ba
			public const int right_side = 2131296698;
			
			// aapt resource value: 0x7f0901ce
			public const int rlAboutIBDDisk = 2131296718;
			
			// aapt resource value: 0x7f0901fb
			public const int rlAlarmLabel = 2131296763;
			
			// aapt resource value: 0x7f090181
			public const int rlAssessment = 2131296641;
			
			// aapt resource value: 0x7f09012e
			public const int rlAssessmentDetails = 2131296558;
			
			// aapt resource value: 0x7f09013e
			public const int rlAssessmentScoreBoard = 2131296574;
			
			// aapt resource value: 0x7f0900ca
			public const int rlCamera = 2131296458;
			
			// aapt resource value: 0x7f0901a9
			public const int rlCenter = 2131296681;
			
			// aapt resource value: 0x7f090110
			public const int rlClose = 2131296528;
			
			// aapt resource value: 0x7f09018a
			public const int rlComparisonCheck = 2131296650;
			
			// aapt resource value: 0x7f090196
			public const int rlContentHistory = 2131296662;
			
			// aapt resource value: 0x7f090198
			public const int rlContentTrend = 2131296664;
			
			// aapt resource value: 0x7f0901f3
			public const int rlDate = 2131296755;
			
			// aapt resource value: 0x7f09019a
			public const int rlDateSelection = 2131296666;
			
			// aapt resource value: 0x7f090143
			public const int rlFifth = 2131296579;
			
			// aapt resource value: 0x7f090193
			public const int rlFilter = 2131296659;
			
			// aapt resource value: 0x7f090175
			public const int rlFinger = 2131296629;
			
			// aapt resource value: 0x7f09013f
			public const int rlFirst = 2131296575;
			
			// aapt resource value: 0x7f090142
			public const int rlFourth = 2131296578;
			
			// aapt resource value: 0x7f0900cc
			public const int rlGallery = 2131296460;
			
			// aapt resource value: 0x7f090189
			public const int rlHeaderLayout = 2131296649;
			
			// aapt resource value: 0x7f090107
			public const int rlHelpText = 2131296519;
			
			// aapt resource value: 0x7f090164
			public const int rlHint = 2131296612;
			
			// aapt resource value: 0x7f0901ad
			public const int rlItem = 2131296685;
			
			// aapt resource value: 0x7f0900d1
			public const int rlItems = 2131296465;
			
			// aapt resource value: 0x7f0900b8
			public const int rlJobCodeDetails = 2131296440;
			
			// aapt resource value: 0x7f090111
			public const int rlLeft = 2131296529;
			
			// aapt resource value: 0x7f090137
			public const int rlMail = 2131296567;
			
			// aapt resource value: 0x7f0900e3
			public const int rlPatientDetails = 2131296483;
			
			// aapt resource value: 0x7f090139
			public const int rlPrint = 2131296569;
			
			// aapt resource value: 0x7f0901cb
			public const int rlProfile = 2131296715;
			
			// aapt resource value: 0x7f0901c6
			public const int rlReminderAlert = 2131296710;
			
			// aapt resource value: 0x7f090135
			public const int rlRemove = 2131296565;
			
			// aapt resource value: 0x7f0901f7
			public const int rlRepeat = 2131296759;
			
			// aapt resource value: 0x7f09018e
			public const int rlScore = 2131296654;
			
			// aapt resource value: 0x7f090180
			public const int rlSearch = 2131296640;
			
			// aapt resource value: 0x7f090140
			public const int rlSecond = 2131296576;
			
			// aapt resource value: 0x7f09015c
			public const int rlSelectedDates = 2131296604;
			
			// aapt resource value: 0x7f090133
			public const int rlShareOptions = 2131296563;
			
			// aapt resource value: 0x7f0901ff
			public const int rlSnoozeTime = 2131296767;
			
			// aapt resource value: 0x7f090190
			public const int rlStartAssessment = 2131296656;
			
			// aapt resource value: 0x7f090141
			public const int rlThird = 2131296577;
			
			// aapt resource value: 0x7f090158
			public const int rlThirdScore = 2131296600;
			
			// aapt resource value: 0x7f0901f5
			public const int rlTime = 2131296757;
			
			// aapt resource value: 0x7f0901ca
			public const int rlUserDetails = 2131296714;
			
			// aapt resource value: 0x7f0901c9
			public const int rlUserSection = 2131296713;
			
			// aapt resource value: 0x7f0900fc
			public const int rlView0 = 2131296508;
			
			// aapt resource value: 0x7f0900fd
			public const int rlView1 = 2131296509;
			
			// aapt resource value: 0x7f090106
			public const int rlView10 = 2131296518;
			
			// aapt resource value: 0x7f0900fe
			public const int rlView2 = 2131296510;
			
			// aapt resource value: 0x7f0900ff
			public const int rlView3 = 2131296511;
			
			// aapt resource value: 0x7f090100
			public const int rlView4 = 2131296512;
			
			// aapt resource value: 0x7f090101
			public const int rlView5 = 2131296513;
			
			// aapt resource value: 0x7f090102
			public const int rlView6 = 2131296514;
			
			// aapt resource value: 0x7f090103
			public const int rlView7 = 2131296515;
			
			// aapt resource value: 0x7f090104
			public const int rlView8 = 2131296516;
			
			// aapt resource value: 0x7f090105
			public const int rlView9 = 2131296517;
			
			// aapt resource value: 0x7f0901c5
			public const int rlstartassessment = 2131296709;
			
			// aapt resource value: 0x7f090072
			public const int roboto_black = 2131296370;
			
			// aapt resource value: 0x7f090073
			public const int roboto_black_italic = 2131296371;
			
			// aapt resource value: 0x7f090074
			public const int roboto_bold = 2131296372;
			
			// aapt resource value: 0x7f090075
			public const int roboto_bold_italic = 2131296373;
			
			// aapt resource value: 0x7f090076
			public const int roboto_condensed = 2131296374;
			
			// aapt resource value: 0x7f090077
			public const int roboto_condensed_bold = 2131296375;
			
			// aapt resource value: 0x7f090078
			public const int roboto_condensed_bold_italic = 2131296376;
			
			// aapt resource value: 0x7f090079
			public const int roboto_condensed_italic = 2131296377;
			
			// aapt resource value: 0x7f09007a
			public const int roboto_italic = 2131296378;
			
			// aapt resource value: 0x7f09007b
			public const int roboto_light = 2131296379;
			
			// aapt resource value: 0x7f09007c
			public const int roboto_light_italic = 2131296380;
			
			// aapt resource value: 0x7f09007d
			public const int roboto_medium = 2131296381;
			
			// aapt resource value: 0x7f09007e
			public const int roboto_medium_italic = 2131296382;
			
			// aapt resource value: 0x7f09007f
			public const int roboto_regular = 2131296383;
			
			// aapt resource value: 0x7f090080
			public const int roboto_thin = 2131296384;
			
			// aapt resource value: 0x7f090081
			public const int roboto_thin_italic = 2131296385;
			
			// aapt resource value: 0x7f090011
			public const int save_image_matrix = 2131296273;
			
			// aapt resource value: 0x7f090012
			public const int save_non_transition_alpha = 2131296274;
			
			// aapt resource value: 0x7f090013
			public const int save_scale_type = 2131296275;
			
			// aapt resource value: 0x7f090037
			public const int screen = 2131296311;
			
			// aapt resource value: 0x7f090050
			public const int scroll = 2131296336;
			
			// aapt resource value: 0x7f090093
			public const int scrollIndicatorDown = 2131296403;
			
			// aapt resource value: 0x7f09008f
			public const int scrollIndicatorUp = 2131296399;
			
			// aapt resource value: 0x7f090090
			public const int scrollView = 2131296400;
			
			// aapt resource value: 0x7f090064
			public const int scrollable = 2131296356;
			
			// aapt resource value: 0x7f0900aa
			public const int search_badge = 2131296426;
			
			// aapt resource value: 0x7f0900a9
			public const int search_bar = 2131296425;
			
			// aapt resource value: 0x7f0900ab
			public const int search_button = 2131296427;
			
			// aapt resource value: 0x7f0900b0
			public const int search_close_btn = 2131296432;
			
			// aapt resource value: 0x7f0900ac
			public const int search_edit_frame = 2131296428;
			
			// aapt resource value: 0x7f0900b2
			public const int search_go_btn = 2131296434;
			
			// aapt resource value: 0x7f0900ad
			public const int search_mag_icon = 2131296429;
			
			// aapt resource value: 0x7f0900ae
			public const int search_plate = 2131296430;
			
			// aapt resource value: 0x7f0900af
			public const int search_src_text = 2131296431;
			
			// aapt resource value: 0x7f0900b3
			public const int search_voice_btn = 2131296435;
			
			// aapt resource value: 0x7f090124
			public const int searchfield = 2131296548;
			
			// aapt resource value: 0x7f090123
			public const int searchfieldlayout = 2131296547;
			
			// aapt resource value: 0x7f0900b4
			public const int select_dialog_listview = 2131296436;
			
			// aapt resource value: 0x7f090056
			public const int selected = 2131296342;
			
			// aapt resource value: 0x7f09009c
			public const int shortcut = 2131296412;
			
			// aapt resource value: 0x7f090031
			public const int showCustom = 2131296305;
			
			// aapt resource value: 0x7f090032
			public const int showHome = 2131296306;
			
			// aapt resource value: 0x7f090033
			public const int showTitle = 2131296307;
			
			// aapt resource value: 0x7f090000
			public const int smContentView = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int smMenuViewBottom = 2131296257;
			
			// aapt resource value: 0x7f090002
			public const int smMenuViewLeft = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int smMenuViewRight = 2131296259;
			
			// aapt resource value: 0x7f090004
			public const int smMenuViewTop = 2131296260;
			
			// aapt resource value: 0x7f090166
			public const int smallLabel = 2131296614;
			
			// aapt resource value: 0x7f09001b
			public const int snackbar_action = 2131296283;
			
			// aapt resource value: 0x7f09001c
			public const int snackbar_text = 2131296284;
			
			// aapt resource value: 0x7f090051
			public const int snap = 2131296337;
			
			// aapt resource value: 0x7f090052
			public const int snapMargins = 2131296338;
			
			// aapt resource value: 0x7f09008c
			public const int spacer = 2131296396;
			
			// aapt resource value: 0x7f09000d
			public const int split_action_bar = 2131296269;
			
			// aapt resource value: 0x7f090038
			public const int src_atop = 2131296312;
			
			// aapt resource value: 0x7f090039
			public const int src_in = 2131296313;
			
			// aapt resource value: 0x7f09003a
			public const int src_over = 2131296314;
			
			// aapt resource value: 0x7f09005d
			public const int start = 2131296349;
			
			// aapt resource value: 0x7f0901b5
			public const int status_bar_latest_event_content = 2131296693;
			
			// aapt resource value: 0x7f090062
			public const int stretch = 2131296354;
			
			// aapt resource value: 0x7f09009d
			public const int submenuarrow = 2131296413;
			
			// aapt resource value: 0x7f0900b1
			public const int submit_area = 2131296433;
			
			// aapt resource value: 0x7f090188
			public const int swipe_menu_list_item = 2131296648;
			
			// aapt resource value: 0x7f090206
			public const int tabBG = 2131296774;
			
			// aapt resource value: 0x7f09002d
			public const int tabMode = 2131296301;
			
			// aapt resource value: 0x7f090208
			public const int tabText = 2131296776;
			
			// aapt resource value: 0x7f090207
			public const int tab_icon = 2131296775;
			
			// aapt resource value: 0x7f0900c3
			public const int tab_layout = 2131296451;
			
			// aapt resource value: 0x7f090023
			public const int tag_transition_group = 2131296291;
			
			// aapt resource value: 0x7f090024
			public const int tag_unhandled_key_event_manager = 2131296292;
			
			// aapt resource value: 0x7f090025
			public const int tag_unhandled_key_listeners = 2131296293;
			
			// aapt resource value: 0x7f090026
			public const int text = 2131296294;
			
			// aapt resource value: 0x7f090027
			public const int text2 = 2131296295;
			
			// aapt resource value: 0x7f090092
			public const int textSpacerNoButtons = 2131296402;
			
			// aapt resource value: 0x7f090091
			public const int textSpacerNoTitle = 2131296401;
			
			// aapt resource value: 0x7f090061
			public const int textStart = 2131296353;
			
			// aapt resource value: 0x7f090171
			public const int text_input_password_toggle = 2131296625;
			
			// aapt resource value: 0x7f09001d
			public const int textinput_counter = 2131296285;
			
			// aapt resource value: 0x7f09001e
			public const int textinput_error = 2131296286;
			
			// aapt resource value: 0x7f09001f
			public const int textinput_helper_text = 2131296287;
			
			// aapt resource value: 0x7f0901bb
			public const int time = 2131296699;
			
			// aapt resource value: 0x7f090028
			public const int title = 2131296296;
			
			// aapt resource value: 0x7f090099
			public const int titleDividerNoCustom = 2131296409;
			
			// aapt resource value: 0x7f090097
			public const int title_template = 2131296407;
			
			// aapt resource value: 0x7f0901d6
			public const int toolbar = 2131296726;
			
			// aapt resource value: 0x7f09004c
			public const int top = 2131296332;
			
			// aapt resource value: 0x7f090096
			public const int topPanel = 2131296406;
			
			// aapt resource value: 0x7f09016a
			public const int touch_outside = 2131296618;
			
			// aapt resource value: 0x7f090014
			public const int transition_current_scene = 2131296276;
			
			// aapt resource value: 0x7f090015
			public const int transition_layout_save = 2131296277;
			
			// aapt resource value: 0x7f090016
			public const int transition_position = 2131296278;
			
			// aapt resource value: 0x7f090017
			public const int transition_scene_layoutid_cache = 2131296279;
			
			// aapt resource value: 0x7f090018
			public const int transition_transform = 2131296280;
			
			// aapt resource value: 0x7f09010b
			public const int transparentview = 2131296523;
			
			// aapt resource value: 0x7f090112
			public const int tvAbdominal = 2131296530;
			
			// aapt resource value: 0x7f0900bd
			public const int tvAddress = 2131296445;
			
			// aapt resource value: 0x7f0901fc
			public const int tvAlarmLabel = 2131296764;
			
			// aapt resource value: 0x7f0901fd
			public const int tvAlarmLabelValue = 2131296765;
			
			// aapt resource value: 0x7f090119
			public const int tvBodyImage = 2131296537;
			
			// aapt resource value: 0x7f09014d
			public const int tvCompareMessage = 2131296589;
			
			// aapt resource value: 0x7f09014c
			public const int tvCompareTitle = 2131296588;
			
			// aapt resource value: 0x7f0900c9
			public const int tvCreateBackground = 2131296457;
			
			// aapt resource value: 0x7f0900e7
			public const int tvDOB = 2131296487;
			
			// aapt resource value: 0x7f0900e8
			public const int tvDOBValue = 2131296488;
			
			// aapt resource value: 0x7f09018c
			public const int tvDate = 2131296652;
			
			// aapt resource value: 0x7f090153
			public const int tvDate1 = 2131296595;
			
			// aapt resource value: 0x7f090157
			public const int tvDate2 = 2131296599;
			
			// aapt resource value: 0x7f09015b
			public const int tvDate3 = 2131296603;
			
			// aapt resource value: 0x7f09012f
			public const int tvDateTimeAssessment = 2131296559;
			
			// aapt resource value: 0x7f0901f4
			public const int tvDateValue = 2131296756;
			
			// aapt resource value: 0x7f09012c
			public const int tvDateofBirth = 2131296556;
			
			// aapt resource value: 0x7f09012b
			public const int tvDateofBirthHeader = 2131296555;
			
			// aapt resource value: 0x7f0900bb
			public const int tvDesc = 2131296443;
			
			// aapt resource value: 0x7f090145
			public const int tvDescription = 2131296581;
			
			// aapt resource value: 0x7f09020e
			public const int tvDoctor = 2131296782;
			
			// aapt resource value: 0x7f090115
			public const int tvEducation = 2131296533;
			
			// aapt resource value: 0x7f090118
			public const int tvEmotions = 2131296536;
			
			// aapt resource value: 0x7f090117
			public const int tvEnergy = 2131296535;
			
			// aapt resource value: 0x7f09019c
			public const int tvFrom = 2131296668;
			
			// aapt resource value: 0x7f09019d
			public const int tvFromdate = 2131296669;
			
			// aapt resource value: 0x7f09010a
			public const int tvHelper0 = 2131296522;
			
			// aapt resource value: 0x7f09010c
			public const int tvHelper10 = 2131296524;
			
			// aapt resource value: 0x7f0901a2
			public const int tvHighScore = 2131296674;
			
			// aapt resource value: 0x7f090150
			public const int tvHighest = 2131296592;
			
			// aapt resource value: 0x7f090194
			public const int tvHistory = 2131296660;
			
			// aapt resource value: 0x7f09010f
			public const int tvInfo = 2131296527;
			
			// aapt resource value: 0x7f090114
			public const int tvInterpersonal = 2131296532;
			
			// aapt resource value: 0x7f09011b
			public const int tvJoint = 2131296539;
			
			// aapt resource value: 0x7f090130
			public const int tvLastAssessmentDate = 2131296560;
			
			// aapt resource value: 0x7f0900c2
			public const int tvLine = 2131296450;
			
			// aapt resource value: 0x7f0900dc
			public const int tvLoading = 2131296476;
			
			// aapt resource value: 0x7f0901a4
			public const int tvLowScore = 2131296676;
			
			// aapt resource value: 0x7f090154
			public const int tvLowest = 2131296596;
			
			// aapt resource value: 0x7f0901e8
			public const int tvMadatoryHint = 2131296744;
			
			// aapt resource value: 0x7f09011d
			public const int tvMessage = 2131296541;
			
			// aapt resource value: 0x7f090163
			public const int tvOldDate = 2131296611;
			
			// aapt resource value: 0x7f090161
			public const int tvPastDate = 2131296609;
			
			// aapt resource value: 0x7f090165
			public const int tvPatient = 2131296613;
			
			// aapt resource value: 0x7f09012a
			public const int tvPatientHeader = 2131296554;
			
			// aapt resource value: 0x7f0900e5
			public const int tvPatientName = 2131296485;
			
			// aapt resource value: 0x7f0900e4
			public const int tvPatientTitle = 2131296484;
			
			// aapt resource value: 0x7f0901e2
			public const int tvPrivacyNotice = 2131296738;
			
			// aapt resource value: 0x7f09020c
			public const int tvPrvacy = 2131296780;
			
			// aapt resource value: 0x7f09020b
			public const int tvPrvacyHeader = 2131296779;
			
			// aapt resource value: 0x7f0900eb
			public const int tvQuestionMessage = 2131296491;
			
			// aapt resource value: 0x7f0900e9
			public const int tvQuestionReason = 2131296489;
			
			// aapt resource value: 0x7f0900ea
			public const int tvQuestionTitle = 2131296490;
			
			// aapt resource value: 0x7f09015f
			public const int tvRecentDate = 2131296607;
			
			// aapt resource value: 0x7f090113
			public const int tvRegulating = 2131296531;
			
			// aapt resource value: 0x7f0901c8
			public const int tvReminderDate = 2131296712;
			
			// aapt resource value: 0x7f0901c7
			public const int tvReminderText = 2131296711;
			
			// aapt resource value: 0x7f0901f8
			public const int tvRepeat = 2131296760;
			
			// aapt resource value: 0x7f0901fa
			public const int tvRepeatValue = 2131296762;
			
			// aapt resource value: 0x7f090132
			public const int tvScore = 2131296562;
			
			// aapt resource value: 0x7f090151
			public const int tvScore1 = 2131296593;
			
			// aapt resource value: 0x7f090155
			public const int tvScore2 = 2131296597;
			
			// aapt resource value: 0x7f090159
			public const int tvScore3 = 2131296601;
			
			// aapt resource value: 0x7f090131
			public const int tvScoreHeader = 2131296561;
			
			// aapt resource value: 0x7f0900c6
			public const int tvSelectBackground = 2131296454;
			
			// aapt resource value: 0x7f090199
			public const int tvSelectDateRange = 2131296665;
			
			// aapt resource value: 0x7f09015d
			public const int tvSelectedDates = 2131296605;
			
			// aapt resource value: 0x7f09011a
			public const int tvSexual = 2131296538;
			
			// aapt resource value: 0x7f090122
			public const int tvSkip = 2131296546;
			
			// aapt resource value: 0x7f090116
			public const int tvSleep = 2131296534;
			
			// aapt resource value: 0x7f090200
			public const int tvSnoozeTime = 2131296768;
			
			// aapt resource value: 0x7f090202
			public const int tvSnoozeTimeValue = 2131296770;
			
			// aapt resource value: 0x7f090191
			public const int tvStartAssessment = 2131296657;
			
			// aapt resource value: 0x7f0901ed
			public const int tvTellAboutYourSelf = 2131296749;
			
			// aapt resource value: 0x7f09020a
			public const int tvTermsOfUse = 2131296778;
			
			// aapt resource value: 0x7f090209
			public const int tvTermsOfUseHeader = 2131296777;
			
			// aapt resource value: 0x7f09018d
			public const int tvTime = 2131296653;
			
			// aapt resource value: 0x7f0901f6
			public const int tvTimeValue = 2131296758;
			
			// aapt resource value: 0x7f09011c
			public const int tvTitle = 2131296540;
			
			// aapt resource value: 0x7f09019f
			public const int tvTo = 2131296671;
			
			// aapt resource value: 0x7f0901a0
			public const int tvTodate = 2131296672;
			
			// aapt resource value: 0x7f090195
			public const int tvTrend = 2131296661;
			
			// aapt resource value: 0x7f09013c
			public const int tvYourLastAssessment = 2131296572;
			
			// aapt resource value: 0x7f09013d
			public const int tvYourScore = 2131296573;
			
			// aapt resource value: 0x7f0901ae
			public const int txtName = 2131296686;
			
			// aapt resource value: 0x7f090205
			public const int txt_DevolopBy = 2131296773;
			
			// aapt resource value: 0x7f0901d7
			public const int txt_disclaimer = 2131296727;
			
			// aapt resource value: 0x7f0901d8
			public const int txt_pin_title = 2131296728;
			
			// aapt resource value: 0x7f09017f
			public const int txt_thingsset = 2131296639;
			
			// aapt resource value: 0x7f09017d
			public const int txt_welcome = 2131296637;
			
			// aapt resource value: 0x7f0900e1
			public const int txtv_Close = 2131296481;
			
			// aapt resource value: 0x7f0901df
			public const int txtv_FingerPrint = 2131296735;
			
			// aapt resource value: 0x7f0901ea
			public const int txtv_Finish = 2131296746;
			
			// aapt resource value: 0x7f0900d2
			public const int txtv_Title = 2131296466;
			
			// aapt resource value: 0x7f0901d3
			public const int txtv_ViewMore = 2131296723;
			
			// aapt resource value: 0x7f090129
			public const int txtv_back = 2131296553;
			
			// aapt resource value: 0x7f09020d
			public const int txtv_continue = 2131296781;
			
			// aapt resource value: 0x7f0901d1
			public const int txtv_expandable_text = 2131296721;
			
			// aapt resource value: 0x7f0900e0
			public const int txtv_name = 2131296480;
			
			// aapt resource value: 0x7f090127
			public const int txtv_nav_title = 2131296551;
			
			// aapt resource value: 0x7f09018f
			public const int txtv_remove = 2131296655;
			
			// aapt resource value: 0x7f09003b
			public const int uniform = 2131296315;
			
			// aapt resource value: 0x7f090057
			public const int unlabeled = 2131296343;
			
			// aapt resource value: 0x7f09000e
			public const int up = 2131296270;
			
			// aapt resource value: 0x7f090034
			public const int useLogo = 2131296308;
			
			// aapt resource value: 0x7f0900be
			public const int version = 2131296446;
			
			// aapt resource value: 0x7f090071
			public const int vertical = 2131296369;
			
			// aapt resource value: 0x7f0901d4
			public const int videoWebView = 2131296724;
			
			// aapt resource value: 0x7f090020
			public const int view_offset_helper = 2131296288;
			
			// aapt resource value: 0x7f090211
			public const int visible = 2131296785;
			
			// aapt resource value: 0x7f0900d0
			public const int webview = 2131296464;
			
			// aapt resource value: 0x7f090109
			public const int whiteline = 2131296521;
			
			// aapt resource value: 0x7f09004a
			public const int withText = 2131296330;
			
			// aapt resource value: 0x7f09003c
			public const int wrap_content = 2131296316;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Integer
		{
			
			// aapt resource value: 0x7f0f0000
			public const int abc_config_activityDefaultDur = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int abc_config_activityShortDur = 2131689473;
			
			// aapt resource value: 0x7f0f0002
			public const int cancel_button_image_alpha = 2131689474;
			
			// aapt resource value: 0x7f0f0003
			public const int config_tooltipAnimTime = 2131689475;
			
			// aapt resource value: 0x7f0f0004
			public const int design_snackbar_text_max_lines = 2131689476;
			
			// aapt resource value: 0x7f0f0005
			public const int app_bar_elevation_anim_duration = 2131689477;
			
			// aapt resource value: 0x7f0f0006
			public const int bottom_sheet_slide_duration = 2131689478;
			
			// aapt resource value: 0x7f0f0007
			public const int design_tab_indicator_anim_duration_ms = 2131689479;
			
			// aapt resource value: 0x7f0f0008
			public const int hide_password_duration = 2131689480;
			
			// aapt resource value: 0x7f0f0009
			public const int mtrl_btn_anim_delay_ms = 2131689481;
			
			// aapt resource value: 0x7f0f000a
			public const int mtrl_btn_anim_duration_ms = 2131689482;
			
			// aapt resource value: 0x7f0f000b
			public const int mtrl_chip_anim_duration = 2131689483;
			
			// aapt resource value: 0x7f0f000c
			public const int mtrl_tab_indicator_anim_duration_ms = 2131689484;
			
			// aapt resource value: 0x7f0f000d
			public const int show_password_duration = 2131689485;
			
			// aapt resource value: 0x7f0f000e
			public const int status_bar_notification_info_maxnum = 2131689486;
			
			// aapt resource value: 0x7f0f000f
			public const int locale_mirror_flip = 2131689487;
			
			// aapt resource value: 0x7f0f0010
			public const int default_circle_indicator_orientation = 2131689488;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public class Interpolator
		{
			
			// aapt resource value: 0x7f070000
			public const int mtrl_fast_out_linear_in = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int mtrl_fast_out_slow_in = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int mtrl_linear = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int mtrl_linear_out_slow_in = 2131165187;
			
			static Interpolator()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f040000
			public const int abc_action_bar_title_item = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_action_bar_up_container = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int abc_action_menu_item_layout = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int abc_action_menu_layout = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int abc_action_mode_bar = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int abc_action_mode_close_item_material = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int abc_activity_chooser_view = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int abc_activity_chooser_view_list_item = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int abc_alert_dialog_button_bar_material = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int abc_alert_dialog_material = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int abc_alert_dialog_title_material = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int abc_cascading_menu_item_layout = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int abc_dialog_title_material = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int abc_expanded_menu_layout = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int abc_list_menu_item_checkbox = 2130968590;
			
			// aapt resource value: 0x7f04000f
			public const int abc_list_menu_item_icon = 2130968591;
			
			// aapt resource value: 0x7f040010
			public const int abc_list_menu_item_layout = 2130968592;
			
			// aapt resource value: 0x7f040011
			public const int abc_list_menu_item_radio = 2130968593;
			
			// aapt resource value: 0x7f040012
			public const int abc_popup_menu_header_item_layout = 2130968594;
			
			// aapt resource value: 0x7f040013
			public const int abc_popup_menu_item_layout = 2130968595;
			
			// aapt resource value: 0x7f040014
			public const int abc_screen_content_include = 2130968596;
			
			// aapt resource value: 0x7f040015
			public const int abc_screen_simple = 2130968597;
			
			// aapt resource value: 0x7f040016
			public const int abc_screen_simple_overlay_action_mode = 2130968598;
			
			// aapt resource value: 0x7f040017
			public const int abc_screen_toolbar = 2130968599;
			
			// aapt resource value: 0x7f040018
			public const int abc_search_dropdown_item_icons_2line = 2130968600;
			
			// aapt resource value: 0x7f040019
			public const int abc_search_view = 2130968601;
			
			// aapt resource value: 0x7f04001a
			public const int abc_select_dialog_material = 2130968602;
			
			// aapt resource value: 0x7f04001b
			public const int abc_tooltip = 2130968603;
			
			// aapt resource value: 0x7f04001c
			public const int AboutIBDDiskLayout = 2130968604;
			
			// aapt resource value: 0x7f04001d
			public const int activity_patient_home = 2130968605;
			
			// aapt resource value: 0x7f04001e
			public const int activity_profile_picture_change = 2130968606;
			
			// aapt resource value: 0x7f04001f
			public const int activity_webview = 2130968607;
			
			// aapt resource value: 0x7f040020
			public const int AddPatientLayout = 2130968608;
			
			// aapt resource value: 0x7f040021
			public const int alert_dialog = 2130968609;
			
			// aapt resource value: 0x7f040022
			public const int AssessmentActivitylayout = 2130968610;
			
			// aapt resource value: 0x7f040023
			public const int AssessmentContentLayout = 2130968611;
			
			// aapt resource value: 0x7f040024
			public const int AssessmentDrawerLayout = 2130968612;
			
			// aapt resource value: 0x7f040025
			public const int AssessmentInfoItemLayout = 2130968613;
			
			// aapt resource value: 0x7f040026
			public const int AssessmentInfoLayout = 2130968614;
			
			// aapt resource value: 0x7f040027
			public const int AssessmentPatientSearchLayout = 2130968615;
			
			// aapt resource value: 0x7f040028
			public const int AssessmentResultActivityLayout = 2130968616;
			
			// aapt resource value: 0x7f040029
			public const int AssessmentResultContentLayout = 2130968617;
			
			// aapt resource value: 0x7f04002a
			public const int AssessmentScoreBoardlayout = 2130968618;
			
			// aapt resource value: 0x7f04002b
			public const int BackUpDataLayout = 2130968619;
			
			// aapt resource value: 0x7f04002c
			public const int bottom_tab_bar = 2130968620;
			
			// aapt resource value: 0x7f04002d
			public const int browser_actions_context_menu_page = 2130968621;
			
			// aapt resource value: 0x7f04002e
			public const int browser_actions_context_menu_row = 2130968622;
			
			// aapt resource value: 0x7f04002f
			public const int ComparisonDateDialoglayout = 2130968623;
			
			// aapt resource value: 0x7f040030
			public const int ComparisonResultDialogLayout = 2130968624;
			
			// aapt resource value: 0x7f040031
			public const int DateComparisonActivityLayout = 2130968625;
			
			// aapt resource value: 0x7f040032
			public const int DateComparisonGraphLayout = 2130968626;
			
			// aapt resource value: 0x7f040033
			public const int design_bottom_navigation_item = 2130968627;
			
			// aapt resource value: 0x7f040034
			public const int design_bottom_sheet_dialog = 2130968628;
			
			// aapt resource value: 0x7f040035
			public const int design_layout_snackbar = 2130968629;
			
			// aapt resource value: 0x7f040036
			public const int design_layout_snackbar_include = 2130968630;
			
			// aapt resource value: 0x7f040037
			public const int design_layout_tab_icon = 2130968631;
			
			// aapt resource value: 0x7f040038
			public const int design_layout_tab_text = 2130968632;
			
			// aapt resource value: 0x7f040039
			public const int design_menu_item_action_area = 2130968633;
			
			// aapt resource value: 0x7f04003a
			public const int design_navigation_item = 2130968634;
			
			// aapt resource value: 0x7f04003b
			public const int design_navigation_item_header = 2130968635;
			
			// aapt resource value: 0x7f04003c
			public const int design_navigation_item_separator = 2130968636;
			
			// aapt resource value: 0x7f04003d
			public const int design_navigation_item_subheader = 2130968637;
			
			// aapt resource value: 0x7f04003e
			public const int design_navigation_menu = 2130968638;
			
			// aapt resource value: 0x7f04003f
			public const int design_navigation_menu_item = 2130968639;
			
			// aapt resource value: 0x7f040040
			public const int design_text_input_password_icon = 2130968640;
			
			// aapt resource value: 0x7f040041
			public const int dialog_scanning_for_fingerprint = 2130968641;
			
			// aapt resource value: 0x7f040042
			public const int edit_text = 2130968642;
			
			// aapt resource value: 0x7f040043
			public const int ErrorAlertLayout = 2130968643;
			
			// aapt resource value: 0x7f040044
			public const int ExportCSVLayout = 2130968644;
			
			// aapt resource value: 0x7f040045
			public const int HCPHomeLayout = 2130968645;
			
			// aapt resource value: 0x7f040046
			public const int HCPListItemLayout = 2130968646;
			
			// aapt resource value: 0x7f040047
			public const int HistoryItemLayout = 2130968647;
			
			// aapt resource value: 0x7f040048
			public const int HistoryLayout = 2130968648;
			
			// aapt resource value: 0x7f040049
			public const int HowToShareInfo = 2130968649;
			
			// aapt resource value: 0x7f04004a
			public const int HowToShareLayout = 2130968650;
			
			// aapt resource value: 0x7f04004b
			public const int HowToUseInfo = 2130968651;
			
			// aapt resource value: 0x7f04004c
			public const int HowToUseLayout = 2130968652;
			
			// aapt resource value: 0x7f04004d
			public const int ImportAlert = 2130968653;
			
			// aapt resource value: 0x7f04004e
			public const int language_select_item = 2130968654;
			
			// aapt resource value: 0x7f04004f
			public const int LanguageSelectActivity = 2130968655;
			
			// aapt resource value: 0x7f040050
			public const int ListItemSelection = 2130968656;
			
			// aapt resource value: 0x7f040051
			public const int mtrl_layout_snackbar = 2130968657;
			
			// aapt resource value: 0x7f040052
			public const int mtrl_layout_snackbar_include = 2130968658;
			
			// aapt resource value: 0x7f040053
			public const int notification_action = 2130968659;
			
			// aapt resource value: 0x7f040054
			public const int notification_action_tombstone = 2130968660;
			
			// aapt resource value: 0x7f040055
			public const int notification_dialog = 2130968661;
			
			// aapt resource value: 0x7f040056
			public const int notification_media_action = 2130968662;
			
			// aapt resource value: 0x7f040057
			public const int notification_media_cancel_action = 2130968663;
			
			// aapt resource value: 0x7f040058
			public const int notification_template_big_media = 2130968664;
			
			// aapt resource value: 0x7f040059
			public const int notification_template_big_media_custom = 2130968665;
			
			// aapt resource value: 0x7f04005a
			public const int notification_template_big_media_narrow = 2130968666;
			
			// aapt resource value: 0x7f04005b
			public const int notification_template_big_media_narrow_custom = 2130968667;
			
			// aapt resource value: 0x7f04005c
			public const int notification_template_custom_big = 2130968668;
			
			// aapt resource value: 0x7f04005d
			public const int notification_template_icon_group = 2130968669;
			
			// aapt resource value: 0x7f04005e
			public const int notification_template_lines_media = 2130968670;
			
			// aapt resource value: 0x7f04005f
			public const int notification_template_media = 2130968671;
			
			// aapt resource value: 0x7f040060
			public const int notification_template_media_custom = 2130968672;
			
			// aapt resource value: 0x7f040061
			public const int notification_template_part_chronometer = 2130968673;
			
			// aapt resource value: 0x7f040062
			public const int notification_template_part_time = 2130968674;
			
			// aapt resource value: 0x7f040063
			public const int PatientFollowStatusListItem = 2130968675;
			
			// aapt resource value: 0x7f040064
			public const int PatientHomeLayout = 2130968676;
			
			// aapt resource value: 0x7f040065
			public const int PatientSearchLayout = 2130968677;
			
			// aapt resource value: 0x7f040066
			public const int PatientSearchListItem = 2130968678;
			
			// aapt resource value: 0x7f040067
			public const int PatientsProfileLayout = 2130968679;
			
			// aapt resource value: 0x7f040068
			public const int PinActivity = 2130968680;
			
			// aapt resource value: 0x7f040069
			public const int privacynoticelayout = 2130968681;
			
			// aapt resource value: 0x7f04006a
			public const int ProfileSettings = 2130968682;
			
			// aapt resource value: 0x7f04006b
			public const int Progress_indicator = 2130968683;
			
			// aapt resource value: 0x7f04006c
			public const int RegistrationMain = 2130968684;
			
			// aapt resource value: 0x7f04006d
			public const int RegistrationPart1PersonalDetails = 2130968685;
			
			// aapt resource value: 0x7f04006e
			public const int ReminderCreationLayout = 2130968686;
			
			// aapt resource value: 0x7f04006f
			public const int select_dialog_item_material = 2130968687;
			
			// aapt resource value: 0x7f040070
			public const int select_dialog_multichoice_material = 2130968688;
			
			// aapt resource value: 0x7f040071
			public const int select_dialog_singlechoice_material = 2130968689;
			
			// aapt resource value: 0x7f040072
			public const int SplashScreen = 2130968690;
			
			// aapt resource value: 0x7f040073
			public const int support_simple_spinner_dropdown_item = 2130968691;
			
			// aapt resource value: 0x7f040074
			public const int tab_bottom_custom_layout = 2130968692;
			
			// aapt resource value: 0x7f040075
			public const int TermsOfUse = 2130968693;
			
			// aapt resource value: 0x7f040076
			public const int top_bar_action_bar = 2130968694;
			
			// aapt resource value: 0x7f040077
			public const int user_confirmation_layout = 2130968695;
			
			// aapt resource value: 0x7f040078
			public const int WebviewLayout = 2130968696;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Mipmap
		{
			
			// aapt resource value: 0x7f030000
			public const int ic_arrow_left = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int ic_arrow_right = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int Icon = 2130903042;
			
			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap()
			{
			}
		}
	}
}
#pragma warning restore 1591
