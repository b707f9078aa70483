#pragma warning disable 1591

namespace SyneLix.IBDDiskApp.Droid
{
	public partial class Resource
	{
		public partial class Array
		{
			
			// aapt resource value: 0x7f0b0000
			public const int repeat_list = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int snooze_time_list = 2131427329;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public partial class Color
		{
			
			// aapt resource value: 0x7f050000
			public const int AustraliaBackColor = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int bellaza_blue_text = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int bellaza_chart_high = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int bellaza_chart_low = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int bellaza_highlight_blue_text_blue = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int bellaza_section1 = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int bellaza_section10 = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int bellaza_section2 = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int bellaza_section3 = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int bellaza_section4 = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int bellaza_section5 = 2131034122;
			
			// aapt resource value: 0x7f05000b
			public const int bellaza_section6 = 2131034123;
			
			// aapt resource value: 0x7f05000c
			public const int bellaza_section7 = 2131034124;
			
			// aapt resource value: 0x7f05000d
			public const int bellaza_section8 = 2131034125;
			
			// aapt resource value: 0x7f05000e
			public const int bellaza_section9 = 2131034126;
			
			// aapt resource value: 0x7f05000f
			public const int chartLineColor = 2131034127;
			
			// aapt resource value: 0x7f050010
			public const int colorAbdominal_pain = 2131034128;
			
			// aapt resource value: 0x7f050011
			public const int colorBodyImage = 2131034129;
			
			// aapt resource value: 0x7f050012
			public const int colorChartPast = 2131034130;
			
			// aapt resource value: 0x7f050013
			public const int colorChartrecent = 2131034131;
			
			// aapt resource value: 0x7f050014
			public const int colorEducation = 2131034132;
			
			// aapt resource value: 0x7f050015
			public const int colorEnergy = 2131034133;
			
			// aapt resource value: 0x7f050016
			public const int colorInter_interation = 2131034134;
			
			// aapt resource value: 0x7f050017
			public const int colorJointPain = 2131034135;
			
			// aapt resource value: 0x7f050018
			public const int colorRegulatory_Defeacation = 2131034136;
			
			// aapt resource value: 0x7f050019
			public const int colorSexual_Function = 2131034137;
			
			// aapt resource value: 0x7f05001a
			public const int colorSleep = 2131034138;
			
			// aapt resource value: 0x7f05001b
			public const int colorWell_being = 2131034139;
			
			// aapt resource value: 0x7f05001c
			public const int colorWhite = 2131034140;
			
			// aapt resource value: 0x7f05001d
			public const int dark_orange_status = 2131034141;
			
			// aapt resource value: 0x7f05001e
			public const int light_grey = 2131034142;
			
			// aapt resource value: 0x7f05001f
			public const int option_eight = 2131034143;
			
			// aapt resource value: 0x7f050020
			public const int option_five = 2131034144;
			
			// aapt resource value: 0x7f050021
			public const int option_four = 2131034145;
			
			// aapt resource value: 0x7f050022
			public const int option_nine = 2131034146;
			
			// aapt resource value: 0x7f050023
			public const int option_one = 2131034147;
			
			// aapt resource value: 0x7f050024
			public const int option_seven = 2131034148;
			
			// aapt resource value: 0x7f050025
			public const int option_six = 2131034149;
			
			// aapt resource value: 0x7f050026
			public const int option_ten = 2131034150;
			
			// aapt resource value: 0x7f050027
			public const int option_three = 2131034151;
			
			// aapt resource value: 0x7f050028
			public const int option_two = 2131034152;
			
			// aapt resource value: 0x7f050029
			public const int primary = 2131034153;
			
			// aapt resource value: 0x7f05002a
			public const int sectionAbdominal = 2131034154;
			
			// aapt resource value: 0x7f05002b
			public const int sectionBodyImage = 2131034155;
			
			// aapt resource value: 0x7f05002c
			public const int sectionEarningsFare = 2131034156;
			
			// aapt resource value: 0x7f05002d
			public const int sectionEnergyFatigue = 2131034157;
			
			// aapt resource value: 0x7f05002e
			public const int sectionInterpersonal = 2131034158;
			
			// aapt resource value: 0x7f05002f
			public const int sectionJoint = 2131034159;
			
			// aapt resource value: 0x7f050030
			public const int sectionPhysicadEmotionalWell = 2131034160;
			
			// aapt resource value: 0x7f050031
			public const int sectionRegulationDeficit = 2131034161;
			
			// aapt resource value: 0x7f050032
			public const int sectionSexualFuntion = 2131034162;
			
			// aapt resource value: 0x7f050033
			public const int sectionSleep = 2131034163;
			
			// aapt resource value: 0x7f050034
			public const int SyneLixDarkGreenColor = 2131034164;
			
			// aapt resource value: 0x7f050035
			public const int text_accent = 2131034165;
			
			// aapt resource value: 0x7f050036
			public const int white = 2131034166;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020300
			public const int arrow_left_disabled = 2130838272;
			
			// aapt resource value: 0x7f020301
			public const int arrow_left_enabled = 2130838273;
			
			// aapt resource value: 0x7f020302
			public const int bg_oval_eight = 2130838274;
			
			// aapt resource value: 0x7f020303
			public const int bg_oval_five = 2130838275;
			
			// aapt resource value: 0x7f020304
			public const int bg_oval_four = 2130838276;
			
			// aapt resource value: 0x7f020305
			public const int bg_oval_nine = 2130838277;
			
			// aapt resource value: 0x7f020306
			public const int bg_oval_one = 2130838278;
			
			// aapt resource value: 0x7f020307
			public const int bg_oval_seven = 2130838279;
			
			// aapt resource value: 0x7f020308
			public const int bg_oval_six = 2130838280;
			
			// aapt resource value: 0x7f020309
			public const int bg_oval_ten = 2130838281;
			
			// aapt resource value: 0x7f02030a
			public const int bg_oval_three = 2130838282;
			
			// aapt resource value: 0x7f02030b
			public const int bg_oval_two = 2130838283;
			
			// aapt resource value: 0x7f02030c
			public const int BtnUnderlineLeft = 2130838284;
			
			// aapt resource value: 0x7f02030d
			public const int BtnUnderlineRight = 2130838285;
			
			// aapt resource value: 0x7f02030e
			public const int card1 = 2130838286;
			
			// aapt resource value: 0x7f02030f
			public const int card1_arab = 2130838287;
			
			// aapt resource value: 0x7f020310
			public const int card1BENL = 2130838288;
			
			// aapt resource value: 0x7f020311
			public const int card1CA = 2130838289;
			
			// aapt resource value: 0x7f020312
			public const int card1CAFR = 2130838290;
			
			// aapt resource value: 0x7f020313
			public const int card1CZ = 2130838291;
			
			// aapt resource value: 0x7f020314
			public const int card1EN = 2130838292;
			
			// aapt resource value: 0x7f020315
			public const int card1JP = 2130838293;
			
			// aapt resource value: 0x7f020316
			public const int card1MAFRANCAIS = 2130838294;
			
			// aapt resource value: 0x7f020317
			public const int card1PLP = 2130838295;
			
			// aapt resource value: 0x7f020318
			public const int card1SK = 2130838296;
			
			// aapt resource value: 0x7f020319
			public const int card2 = 2130838297;
			
			// aapt resource value: 0x7f02031a
			public const int card2_arab = 2130838298;
			
			// aapt resource value: 0x7f02031b
			public const int card2BENL = 2130838299;
			
			// aapt resource value: 0x7f02031c
			public const int card2CA = 2130838300;
			
			// aapt resource value: 0x7f02031d
			public const int card2CAFR = 2130838301;
			
			// aapt resource value: 0x7f02031e
			public const int card2CZ = 2130838302;
			
			// aapt resource value: 0x7f02031f
			public const int card2EN = 2130838303;
			
			// aapt resource value: 0x7f020320
			public const int card2JP = 2130838304;
			
			// aapt resource value: 0x7f020321
			public const int card2MAFRANCAIS = 2130838305;
			
			// aapt resource value: 0x7f020322
			public const int card2PLP = 2130838306;
			
			// aapt resource value: 0x7f020323
			public const int card2SK = 2130838307;
			
			// aapt resource value: 0x7f020324
			public const int card3 = 2130838308;
			
			// aapt resource value: 0x7f020325
			public const int card3_arab = 2130838309;
			
			// aapt resource value: 0x7f020326
			public const int card3BENL = 2130838310;
			
			// aapt resource value: 0x7f020327
			public const int card3CA = 2130838311;
			
			// aapt resource value: 0x7f020328
			public const int card3CAFR = 2130838312;
			
			// aapt resource value: 0x7f020329
			public const int card3CZ = 2130838313;
			
			// aapt resource value: 0x7f02032a
			public const int card3EN = 2130838314;
			
			// aapt resource value: 0x7f02032b
			public const int card3JP = 2130838315;
			
			// aapt resource value: 0x7f02032c
			public const int card3MAFRANCAIS = 2130838316;
			
			// aapt resource value: 0x7f02032d
			public const int card3PLP = 2130838317;
			
			// aapt resource value: 0x7f02032e
			public const int card3SK = 2130838318;
			
			// aapt resource value: 0x7f02032f
			public const int checkmark = 2130838319;
			
			// aapt resource value: 0x7f020330
			public const int error_icon = 2130838320;
			
			// aapt resource value: 0x7f020331
			public const int helper_card_center2BENL = 2130838321;
			
			// aapt resource value: 0x7f020332
			public const int helper_card_center2CA = 2130838322;
			
			// aapt resource value: 0x7f020333
			public const int helper_card_center2CAFR = 2130838323;
			
			// aapt resource value: 0x7f020334
			public const int helper_card_center2CARAB = 2130838324;
			
			// aapt resource value: 0x7f020335
			public const int helper_card_center2CZ = 2130838325;
			
			// aapt resource value: 0x7f020336
			public const int helper_card_center2EN = 2130838326;
			
			// aapt resource value: 0x7f020337
			public const int helper_card_center2JP = 2130838327;
			
			// aapt resource value: 0x7f020338
			public const int helper_card_center2MAFRANCAIS = 2130838328;
			
			// aapt resource value: 0x7f020339
			public const int helper_card_center2PLP = 2130838329;
			
			// aapt resource value: 0x7f02033a
			public const int helper_card_center2SK = 2130838330;
			
			// aapt resource value: 0x7f02033b
			public const int HelperCardBottomUK = 2130838331;
			
			// aapt resource value: 0x7f02033c
			public const int HelperCardCenter1BENL = 2130838332;
			
			// aapt resource value: 0x7f02033d
			public const int HelperCardCenter1CA = 2130838333;
			
			// aapt resource value: 0x7f02033e
			public const int HelperCardCenter1CAFR = 2130838334;
			
			// aapt resource value: 0x7f02033f
			public const int HelperCardCenter1CARAB = 2130838335;
			
			// aapt resource value: 0x7f020340
			public const int HelperCardCenter1CZ = 2130838336;
			
			// aapt resource value: 0x7f020341
			public const int HelperCardCenter1EN = 2130838337;
			
			// aapt resource value: 0x7f020342
			public const int HelperCardCenter1JP = 2130838338;
			
			// aapt resource value: 0x7f020343
			public const int HelperCardCenter1MAFRANCAIS = 2130838339;
			
			// aapt resource value: 0x7f020344
			public const int HelperCardCenter1PLP = 2130838340;
			
			// aapt resource value: 0x7f020345
			public const int HelperCardCenter1SK = 2130838341;
			
			// aapt resource value: 0x7f020346
			public const int HelperCardTopBEFR = 2130838342;
			
			// aapt resource value: 0x7f020347
			public const int HelperCardTopCESKY = 2130838343;
			
			// aapt resource value: 0x7f020348
			public const int HelperCardTopPLPOLSKI = 2130838344;
			
			// aapt resource value: 0x7f020349
			public const int HelperCardTopSKSLOVENCINA = 2130838345;
			
			// aapt resource value: 0x7f02034a
			public const int option_eight = 2130838346;
			
			// aapt resource value: 0x7f02034b
			public const int option_five = 2130838347;
			
			// aapt resource value: 0x7f02034c
			public const int option_four = 2130838348;
			
			// aapt resource value: 0x7f02034d
			public const int option_nine = 2130838349;
			
			// aapt resource value: 0x7f02034e
			public const int option_one = 2130838350;
			
			// aapt resource value: 0x7f02034f
			public const int option_seven = 2130838351;
			
			// aapt resource value: 0x7f020350
			public const int option_six = 2130838352;
			
			// aapt resource value: 0x7f020351
			public const int option_ten = 2130838353;
			
			// aapt resource value: 0x7f020352
			public const int option_three = 2130838354;
			
			// aapt resource value: 0x7f020353
			public const int option_two = 2130838355;
			
			// aapt resource value: 0x7f020354
			public const int oval_eight = 2130838356;
			
			// aapt resource value: 0x7f020355
			public const int oval_five = 2130838357;
			
			// aapt resource value: 0x7f020356
			public const int oval_four = 2130838358;
			
			// aapt resource value: 0x7f020357
			public const int oval_ninth = 2130838359;
			
			// aapt resource value: 0x7f020358
			public const int oval_one = 2130838360;
			
			// aapt resource value: 0x7f020359
			public const int oval_second = 2130838361;
			
			// aapt resource value: 0x7f02035a
			public const int oval_seven = 2130838362;
			
			// aapt resource value: 0x7f02035b
			public const int oval_six = 2130838363;
			
			// aapt resource value: 0x7f02035c
			public const int oval_tenth = 2130838364;
			
			// aapt resource value: 0x7f02035d
			public const int oval_three = 2130838365;
			
			// aapt resource value: 0x7f02035e
			public const int press = 2130838366;
			
			// aapt resource value: 0x7f02035f
			public const int profilepic = 2130838367;
			
			// aapt resource value: 0x7f020360
			public const int track_switch_shape_checked = 2130838368;
			
			// aapt resource value: 0x7f020361
			public const int track_switch_shape_unchecked = 2130838369;
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f090300
			public const int backArrow = 2131297024;
			
			// aapt resource value: 0x7f090301
			public const int bottomLayout = 2131297025;
			
			// aapt resource value: 0x7f090302
			public const int btnCanceProfileImage = 2131297026;
			
			// aapt resource value: 0x7f090303
			public const int btnRegister = 2131297027;
			
			// aapt resource value: 0x7f090304
			public const int btnSaveProfileImage = 2131297028;
			
			// aapt resource value: 0x7f090305
			public const int buttonAddReminder = 2131297029;
			
			// aapt resource value: 0x7f090306
			public const int buttonStartAssessment = 2131297030;
			
			// aapt resource value: 0x7f090307
			public const int cb_confirmation_overwrite = 2131297031;
			
			// aapt resource value: 0x7f090308
			public const int chart = 2131297032;
			
			// aapt resource value: 0x7f090309
			public const int Close = 2131297033;
			
			// aapt resource value: 0x7f09030a
			public const int content_frameLayout = 2131297034;
			
			// aapt resource value: 0x7f09030b
			public const int drawer = 2131297035;
			
			// aapt resource value: 0x7f09030c
			public const int edittext_pin1 = 2131297036;
			
			// aapt resource value: 0x7f09030d
			public const int edittext_pin2 = 2131297037;
			
			// aapt resource value: 0x7f09030e
			public const int edittext_pin3 = 2131297038;
			
			// aapt resource value: 0x7f09030f
			public const int edittext_pin4 = 2131297039;
			
			// aapt resource value: 0x7f090310
			public const int eight = 2131297040;
			
			// aapt resource value: 0x7f090311
			public const int eleven = 2131297041;
			
			// aapt resource value: 0x7f090312
			public const int fingerPrintSwitch = 2131297042;
			
			// aapt resource value: 0x7f090313
			public const int five = 2131297043;
			
			// aapt resource value: 0x7f090314
			public const int four = 2131297044;
			
			// aapt resource value: 0x7f090315
			public const int fragment_chart = 2131297045;
			
			// aapt resource value: 0x7f090316
			public const int fragment_container = 2131297046;
			
			// aapt resource value: 0x7f090317
			public const int frameAssessment = 2131297047;
			
			// aapt resource value: 0x7f090318
			public const int ImageProfile = 2131297048;
			
			// aapt resource value: 0x7f090319
			public const int imgClose = 2131297049;
			
			// aapt resource value: 0x7f09031a
			public const int imgClosePopUP = 2131297050;
			
			// aapt resource value: 0x7f09031b
			public const int imgEight = 2131297051;
			
			// aapt resource value: 0x7f09031c
			public const int imgEleven = 2131297052;
			
			// aapt resource value: 0x7f09031d
			public const int imgFingerprintStatus = 2131297053;
			
			// aapt resource value: 0x7f09031e
			public const int imgFive = 2131297054;
			
			// aapt resource value: 0x7f09031f
			public const int imgFour = 2131297055;
			
			// aapt resource value: 0x7f090320
			public const int imgGrayRound = 2131297056;
			
			// aapt resource value: 0x7f090321
			public const int imgHamburger = 2131297057;
			
			// aapt resource value: 0x7f090322
			public const int imgNine = 2131297058;
			
			// aapt resource value: 0x7f090323
			public const int imgOne = 2131297059;
			
			// aapt resource value: 0x7f090324
			public const int imgPrevious = 2131297060;
			
			// aapt resource value: 0x7f090325
			public const int imgSeven = 2131297061;
			
			// aapt resource value: 0x7f090326
			public const int imgSix = 2131297062;
			
			// aapt resource value: 0x7f090327
			public const int imgTen = 2131297063;
			
			// aapt resource value: 0x7f090328
			public const int imgThree = 2131297064;
			
			// aapt resource value: 0x7f090329
			public const int imgTwo = 2131297065;
			
			// aapt resource value: 0x7f09032a
			public const int iv_slice = 2131297066;
			
			// aapt resource value: 0x7f09032b
			public const int iv_wheel = 2131297067;
			
			// aapt resource value: 0x7f09032c
			public const int layoutOption = 2131297068;
			
			// aapt resource value: 0x7f09032d
			public const int lbl3 = 2131297069;
			
			// aapt resource value: 0x7f09032e
			public const int lbl4 = 2131297070;
			
			// aapt resource value: 0x7f09032f
			public const int lblChangeImage = 2131297071;
			
			// aapt resource value: 0x7f090330
			public const int lblRemove = 2131297072;
			
			// aapt resource value: 0x7f090331
			public const int listbox = 2131297073;
			
			// aapt resource value: 0x7f090332
			public const int loadingFragmentLayout = 2131297074;
			
			// aapt resource value: 0x7f090333
			public const int low_score_date = 2131297075;
			
			// aapt resource value: 0x7f090334
			public const int mChart = 2131297076;
			
			// aapt resource value: 0x7f090335
			public const int middle_score_date = 2131297077;
			
			// aapt resource value: 0x7f090336
			public const int msrvSwipeMenu = 2131297078;
			
			// aapt resource value: 0x7f090337
			public const int mtv_view_more = 2131297079;
			
			// aapt resource value: 0x7f090338
			public const int myChart = 2131297080;
			
			// aapt resource value: 0x7f090339
			public const int nine = 2131297081;
			
			// aapt resource value: 0x7f09033a
			public const int one = 2131297082;
			
			// aapt resource value: 0x7f09033b
			public const int profile_image = 2131297083;
			
			// aapt resource value: 0x7f09033c
			public const int progressBarLayout = 2131297084;
			
			// aapt resource value: 0x7f09033d
			public const int question_reason = 2131297085;
			
			// aapt resource value: 0x7f09033e
			public const int recyclerPatients = 2131297086;
			
			// aapt resource value: 0x7f09033f
			public const int redioError_ok = 2131297087;
			
			// aapt resource value: 0x7f090340
			public const int rlEmail = 2131297088;
			
			// aapt resource value: 0x7f090341
			public const int rlEmailPDF = 2131297089;
			
			// aapt resource value: 0x7f090342
			public const int rlHighDate = 2131297090;
			
			// aapt resource value: 0x7f090343
			public const int rlHistoryView = 2131297091;
			
			// aapt resource value: 0x7f090344
			public const int rlSelectPatientItem = 2131297092;
			
			// aapt resource value: 0x7f090345
			public const int rlThreeScore = 2131297093;
			
			// aapt resource value: 0x7f090346
			public const int rlTrendView = 2131297094;
			
			// aapt resource value: 0x7f090347
			public const int scllMain = 2131297095;
			
			// aapt resource value: 0x7f090348
			public const int searchEditText = 2131297096;
			
			// aapt resource value: 0x7f090349
			public const int sectionTitle = 2131297097;
			
			// aapt resource value: 0x7f09034a
			public const int seven = 2131297098;
			
			// aapt resource value: 0x7f09034b
			public const int six = 2131297099;
			
			// aapt resource value: 0x7f09034c
			public const int spinnerRepeatValue = 2131297100;
			
			// aapt resource value: 0x7f09034d
			public const int spinnerSnoozeTimeValue = 2131297101;
			
			// aapt resource value: 0x7f09034e
			public const int ten = 2131297102;
			
			// aapt resource value: 0x7f09034f
			public const int textOption = 2131297103;
			
			// aapt resource value: 0x7f090350
			public const int textview_title = 2131297104;
			
			// aapt resource value: 0x7f090351
			public const int three = 2131297105;
			
			// aapt resource value: 0x7f090352
			public const int tv_question_message = 2131297106;
			
			// aapt resource value: 0x7f090353
			public const int tv_question_title = 2131297107;
			
			// aapt resource value: 0x7f090354
			public const int tv_recent_date = 2131297108;
			
			// aapt resource value: 0x7f090355
			public const int tvAbdominalPain = 2131297109;
			
			// aapt resource value: 0x7f090356
			public const int tvAssessmentDate = 2131297110;
			
			// aapt resource value: 0x7f090357
			public const int tvAssessmentScore = 2131297111;
			
			// aapt resource value: 0x7f090358
			public const int tvDOBHeader = 2131297112;
			
			// aapt resource value: 0x7f090359
			public const int tvEducationAndWork = 2131297113;
			
			// aapt resource value: 0x7f09035a
			public const int tvHighDate = 2131297114;
			
			// aapt resource value: 0x7f09035b
			public const int tvHighNumber = 2131297115;
			
			// aapt resource value: 0x7f09035c
			public const int tvInterpersonelInteractions = 2131297116;
			
			// aapt resource value: 0x7f09035d
			public const int tvJointPain = 2131297117;
			
			// aapt resource value: 0x7f09035e
			public const int tvLowDate = 2131297118;
			
			// aapt resource value: 0x7f09035f
			public const int tvLowNumber = 2131297119;
			
			// aapt resource value: 0x7f090360
			public const int tvLowValue = 2131297120;
			
			// aapt resource value: 0x7f090361
			public const int tvMiddle = 2131297121;
			
			// aapt resource value: 0x7f090362
			public const int tvMiddleValue = 2131297122;
			
			// aapt resource value: 0x7f090363
			public const int tvMiddleValue1 = 2131297123;
			
			// aapt resource value: 0x7f090364
			public const int tvPatientDOB = 2131297124;
			
			// aapt resource value: 0x7f090365
			public const int tvPatientFN = 2131297125;
			
			// aapt resource value: 0x7f090366
			public const int tvPatientID = 2131297126;
			
			// aapt resource value: 0x7f090367
			public const int tvRecentValue = 2131297127;
			
			// aapt resource value: 0x7f090368
			public const int tvRegulatinDefecaion = 2131297128;
			
			// aapt resource value: 0x7f090369
			public const int tvSectionName = 2131297129;
			
			// aapt resource value: 0x7f09036a
			public const int tvSexualFunction = 2131297130;
			
			// aapt resource value: 0x7f09036b
			public const int tvTipsLine3 = 2131297131;
			
			// aapt resource value: 0x7f09036c
			public const int tvVersion = 2131297132;
			
			// aapt resource value: 0x7f09036d
			public const int two = 2131297133;
			
			// aapt resource value: 0x7f09036e
			public const int txtSearch = 2131297134;
			
			// aapt resource value: 0x7f09036f
			public const int txtvRemove = 2131297135;
			
			// aapt resource value: 0x7f090370
			public const int vhMainView = 2131297136;
			
			// aapt resource value: 0x7f090371
			public const int view_line = 2131297137;
			
			// aapt resource value: 0x7f090372
			public const int view_verticline = 2131297138;
			
			// --- BaseMvxAppCompatActivity: bottom tab bar ---
			
			// aapt resource value: 0x7f090500
			public const int tab_0 = 2131297536;
			
			// aapt resource value: 0x7f090501
			public const int tab_1 = 2131297537;
			
			// aapt resource value: 0x7f090502
			public const int tab_2 = 2131297538;
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f0a0200
			public const int abbvieaddress = 2131362304;
			
			// aapt resource value: 0x7f0a0201
			public const int Abdominal_pain = 2131362305;
			
			// aapt resource value: 0x7f0a0202
			public const int abdominal_pain = 2131362306;
			
			// aapt resource value: 0x7f0a0203
			public const int add_new = 2131362307;
			
			// aapt resource value: 0x7f0a0204
			public const int added_successfully_before = 2131362308;
			
			// aapt resource value: 0x7f0a0205
			public const int addreminder_title = 2131362309;
			
			// aapt resource value: 0x7f0a0206
			public const int alert_all_questions = 2131362310;
			
			// aapt resource value: 0x7f0a0207
			public const int alert_assmessage = 2131362311;
			
			// aapt resource value: 0x7f0a0208
			public const int alert_close_title = 2131362312;
			
			// aapt resource value: 0x7f0a0209
			public const int alert_delete_confirm = 2131362313;
			
			// aapt resource value: 0x7f0a020a
			public const int alert_dsicard = 2131362314;
			
			// aapt resource value: 0x7f0a020b
			public const int alert_ok = 2131362315;
			
			// aapt resource value: 0x7f0a020c
			public const int alert_save = 2131362316;
			
			// aapt resource value: 0x7f0a020d
			public const int are_you_sure_delete_participants = 2131362317;
			
			// aapt resource value: 0x7f0a020e
			public const int assess_now = 2131362318;
			
			// aapt resource value: 0x7f0a020f
			public const int assessment_delete_button = 2131362319;
			
			// aapt resource value: 0x7f0a0210
			public const int assessment_delete_message = 2131362320;
			
			// aapt resource value: 0x7f0a0211
			public const int assessment_delete_title = 2131362321;
			
			// aapt resource value: 0x7f0a0212
			public const int authentication_success_message = 2131362322;
			
			// aapt resource value: 0x7f0a0213
			public const int Blue = 2131362323;
			
			// aapt resource value: 0x7f0a0214
			public const int body_image = 2131362324;
			
			// aapt resource value: 0x7f0a0215
			public const int Bodyimage = 2131362325;
			
			// aapt resource value: 0x7f0a0216
			public const int btn_no_cancel = 2131362326;
			
			// aapt resource value: 0x7f0a0217
			public const int btn_yes_remove = 2131362327;
			
			// aapt resource value: 0x7f0a0218
			public const int cancel = 2131362328;
			
			// aapt resource value: 0x7f0a0219
			public const int cancelWorkflow_ = 2131362329;
			
			// aapt resource value: 0x7f0a021a
			public const int channel_name = 2131362330;
			
			// aapt resource value: 0x7f0a021b
			public const int click_ok = 2131362331;
			
			// aapt resource value: 0x7f0a021c
			public const int Common_Notification_Title = 2131362332;
			
			// aapt resource value: 0x7f0a021d
			public const int Common_PrivacyText = 2131362333;
			
			// aapt resource value: 0x7f0a021e
			public const int Common_PrivacyTitle = 2131362334;
			
			// aapt resource value: 0x7f0a021f
			public const int Common_Registration_TermsOfUse_Text = 2131362335;
			
			// aapt resource value: 0x7f0a0220
			public const int Common_Registration_TermsOfUse_Text_INT = 2131362336;
			
			// aapt resource value: 0x7f0a0221
			public const int Common_TermsofUse = 2131362337;
			
			// aapt resource value: 0x7f0a0222
			public const int ConfirmOverWrite = 2131362338;
			
			// aapt resource value: 0x7f0a0223
			public const int continue_or_back_ = 2131362339;
			
			// aapt resource value: 0x7f0a0224
			public const int continue_with_ = 2131362340;
			
			// aapt resource value: 0x7f0a0225
			public const int Create_Pincode_Screen_Create_Pin_Title = 2131362341;
			
			// aapt resource value: 0x7f0a0226
			public const int DataPrivacy = 2131362342;
			
			// aapt resource value: 0x7f0a0227
			public const int Defaecation = 2131362343;
			
			// aapt resource value: 0x7f0a0228
			public const int dialog_cancel = 2131362344;
			
			// aapt resource value: 0x7f0a0229
			public const int dialog_ok = 2131362345;
			
			// aapt resource value: 0x7f0a022a
			public const int discard = 2131362346;
			
			// aapt resource value: 0x7f0a022b
			public const int educ_work = 2131362347;
			
			// aapt resource value: 0x7f0a022c
			public const int Education = 2131362348;
			
			// aapt resource value: 0x7f0a022d
			public const int emotions = 2131362349;
			
			// aapt resource value: 0x7f0a022e
			public const int Energy = 2131362350;
			
			// aapt resource value: 0x7f0a022f
			public const int energy = 2131362351;
			
			// aapt resource value: 0x7f0a0230
			public const int fingerprintSuccessful = 2131362352;
			
			// aapt resource value: 0x7f0a0231
			public const int fingerprintUnrecognized = 2131362353;
			
			// aapt resource value: 0x7f0a0232
			public const int graph_body = 2131362354;
			
			// aapt resource value: 0x7f0a0233
			public const int graph_body_1 = 2131362355;
			
			// aapt resource value: 0x7f0a0234
			public const int graph_title = 2131362356;
			
			// aapt resource value: 0x7f0a0235
			public const int Green = 2131362357;
			
			// aapt resource value: 0x7f0a0236
			public const int how_to_use = 2131362358;
			
			// aapt resource value: 0x7f0a0237
			public const int ibd_disc = 2131362359;
			
			// aapt resource value: 0x7f0a0238
			public const int imAPatient = 2131362360;
			
			// aapt resource value: 0x7f0a0239
			public const int imDoctor = 2131362361;
			
			// aapt resource value: 0x7f0a023a
			public const int instraction_content_1_2 = 2131362362;
			
			// aapt resource value: 0x7f0a023b
			public const int instraction_content_2_6 = 2131362363;
			
			// aapt resource value: 0x7f0a023c
			public const int instraction_content_6_1_a = 2131362364;
			
			// aapt resource value: 0x7f0a023d
			public const int instraction_content_6_1_b = 2131362365;
			
			// aapt resource value: 0x7f0a023e
			public const int instraction_content_6_2_a = 2131362366;
			
			// aapt resource value: 0x7f0a023f
			public const int instraction_content_6_2_b = 2131362367;
			
			// aapt resource value: 0x7f0a0240
			public const int instraction_content_6_3_a = 2131362368;
			
			// aapt resource value: 0x7f0a0241
			public const int instraction_content_6_3_b = 2131362369;
			
			// aapt resource value: 0x7f0a0242
			public const int interaction_with_others = 2131362370;
			
			// aapt resource value: 0x7f0a0243
			public const int Joint_pain = 2131362371;
			
			// aapt resource value: 0x7f0a0244
			public const int joint_pains = 2131362372;
			
			// aapt resource value: 0x7f0a0245
			public const int lbl_assessment_result = 2131362373;
			
			// aapt resource value: 0x7f0a0246
			public const int lbl_change_profile_pic = 2131362374;
			
			// aapt resource value: 0x7f0a0247
			public const int lbl_date_of_assessment = 2131362375;
			
			// aapt resource value: 0x7f0a0248
			public const int lbl_date_time_result = 2131362376;
			
			// aapt resource value: 0x7f0a0249
			public const int lbl_ok_conf = 2131362377;
			
			// aapt resource value: 0x7f0a024a
			public const int lbl_patient_score = 2131362378;
			
			// aapt resource value: 0x7f0a024b
			public const int lbl_profile_updated = 2131362379;
			
			// aapt resource value: 0x7f0a024c
			public const int lbl_score = 2131362380;
			
			// aapt resource value: 0x7f0a024d
			public const int lbl_subject_email = 2131362381;
			
			// aapt resource value: 0x7f0a024e
			public const int lbl_subject_email_body = 2131362382;
			
			// aapt resource value: 0x7f0a024f
			public const int load_profile_alert = 2131362383;
			
			// aapt resource value: 0x7f0a0250
			public const int login_createacount = 2131362384;
			
			// aapt resource value: 0x7f0a0251
			public const int message = 2131362385;
			
			// aapt resource value: 0x7f0a0252
			public const int messageafter = 2131362386;
			
			// aapt resource value: 0x7f0a0253
			public const int messages_ok = 2131362387;
			
			// aapt resource value: 0x7f0a0254
			public const int mtv_view_less = 2131362388;
			
			// aapt resource value: 0x7f0a0255
			public const int mtv_view_more = 2131362389;
			
			// aapt resource value: 0x7f0a0256
			public const int nearby_pb_stem_title = 2131362390;
			
			// aapt resource value: 0x7f0a0257
			public const int NO = 2131362391;
			
			// aapt resource value: 0x7f0a0258
			public const int no_internet_desc_1 = 2131362392;
			
			// aapt resource value: 0x7f0a0259
			public const int not_yetCAPS = 2131362393;
			
			// aapt resource value: 0x7f0a025a
			public const int ok = 2131362394;
			
			// aapt resource value: 0x7f0a025b
			public const int patientsearchactivity_subtitle = 2131362395;
			
			// aapt resource value: 0x7f0a025c
			public const int patientsearchactivity_title = 2131362396;
			
			// aapt resource value: 0x7f0a025d
			public const int Pincode_Screen_ConfirmPIN_Title = 2131362397;
			
			// aapt resource value: 0x7f0a025e
			public const int Pincode_Screen_Enter_PIN_Title = 2131362398;
			
			// aapt resource value: 0x7f0a025f
			public const int ProfileSettings_Header = 2131362399;
			
			// aapt resource value: 0x7f0a0260
			public const int question_eight = 2131362400;
			
			// aapt resource value: 0x7f0a0261
			public const int question_five = 2131362401;
			
			// aapt resource value: 0x7f0a0262
			public const int question_four = 2131362402;
			
			// aapt resource value: 0x7f0a0263
			public const int question_nine = 2131362403;
			
			// aapt resource value: 0x7f0a0264
			public const int question_one = 2131362404;
			
			// aapt resource value: 0x7f0a0265
			public const int question_seven = 2131362405;
			
			// aapt resource value: 0x7f0a0266
			public const int question_six = 2131362406;
			
			// aapt resource value: 0x7f0a0267
			public const int question_ten = 2131362407;
			
			// aapt resource value: 0x7f0a0268
			public const int question_three = 2131362408;
			
			// aapt resource value: 0x7f0a0269
			public const int question_two = 2131362409;
			
			// aapt resource value: 0x7f0a026a
			public const int reason_eight = 2131362410;
			
			// aapt resource value: 0x7f0a026b
			public const int reason_five = 2131362411;
			
			// aapt resource value: 0x7f0a026c
			public const int reason_four = 2131362412;
			
			// aapt resource value: 0x7f0a026d
			public const int reason_nine = 2131362413;
			
			// aapt resource value: 0x7f0a026e
			public const int reason_one = 2131362414;
			
			// aapt resource value: 0x7f0a026f
			public const int reason_seven = 2131362415;
			
			// aapt resource value: 0x7f0a0270
			public const int reason_six = 2131362416;
			
			// aapt resource value: 0x7f0a0271
			public const int reason_ten = 2131362417;
			
			// aapt resource value: 0x7f0a0272
			public const int reason_three = 2131362418;
			
			// aapt resource value: 0x7f0a0273
			public const int reason_two = 2131362419;
			
			// aapt resource value: 0x7f0a0274
			public const int Red = 2131362420;
			
			// aapt resource value: 0x7f0a0275
			public const int regulating_defecation = 2131362421;
			
			// aapt resource value: 0x7f0a0276
			public const int reminder_save_message = 2131362422;
			
			// aapt resource value: 0x7f0a0277
			public const int sec_abdominal = 2131362423;
			
			// aapt resource value: 0x7f0a0278
			public const int sec_body = 2131362424;
			
			// aapt resource value: 0x7f0a0279
			public const int sec_earning = 2131362425;
			
			// aapt resource value: 0x7f0a027a
			public const int sec_emotion = 2131362426;
			
			// aapt resource value: 0x7f0a027b
			public const int sec_energy = 2131362427;
			
			// aapt resource value: 0x7f0a027c
			public const int sec_interpersonal = 2131362428;
			
			// aapt resource value: 0x7f0a027d
			public const int sec_joint = 2131362429;
			
			// aapt resource value: 0x7f0a027e
			public const int sec_regulation = 2131362430;
			
			// aapt resource value: 0x7f0a027f
			public const int sec_sexual = 2131362431;
			
			// aapt resource value: 0x7f0a0280
			public const int sec_sleep = 2131362432;
			
			// aapt resource value: 0x7f0a0281
			public const int set = 2131362433;
			
			// aapt resource value: 0x7f0a0282
			public const int settings_about_the_app = 2131362434;
			
			// aapt resource value: 0x7f0a0283
			public const int settings_add_reminder = 2131362435;
			
			// aapt resource value: 0x7f0a0284
			public const int settings_Backup_data = 2131362436;
			
			// aapt resource value: 0x7f0a0285
			public const int settings_delete = 2131362437;
			
			// aapt resource value: 0x7f0a0286
			public const int settings_delete_app_data_alert = 2131362438;
			
			// aapt resource value: 0x7f0a0287
			public const int settings_Export_csv = 2131362439;
			
			// aapt resource value: 0x7f0a0288
			public const int settings_how_to_share = 2131362440;
			
			// aapt resource value: 0x7f0a0289
			public const int settings_how_to_use = 2131362441;
			
			// aapt resource value: 0x7f0a028a
			public const int settings_privacy = 2131362442;
			
			// aapt resource value: 0x7f0a028b
			public const int settings_privacy_policy = 2131362443;
			
			// aapt resource value: 0x7f0a028c
			public const int settings_terms_of_use = 2131362444;
			
			// aapt resource value: 0x7f0a028d
			public const int Sexual_function = 2131362445;
			
			// aapt resource value: 0x7f0a028e
			public const int sexual_function = 2131362446;
			
			// aapt resource value: 0x7f0a028f
			public const int Sleep = 2131362447;
			
			// aapt resource value: 0x7f0a0290
			public const int sleep = 2131362448;
			
			// aapt resource value: 0x7f0a0291
			public const int Social_Function = 2131362449;
			
			// aapt resource value: 0x7f0a0292
			public const int started_survey = 2131362450;
			
			// aapt resource value: 0x7f0a0293
			public const int str_activity_home = 2131362451;
			
			// aapt resource value: 0x7f0a0294
			public const int txt_select_image = 2131362452;
			
			// aapt resource value: 0x7f0a0295
			public const int versionno = 2131362453;
			
			// aapt resource value: 0x7f0a0296
			public const int welcome_alert_title = 2131362454;
			
			// aapt resource value: 0x7f0a0297
			public const int welcome_guidance = 2131362455;
			
			// aapt resource value: 0x7f0a0298
			public const int Wellbeing = 2131362456;
			
			// aapt resource value: 0x7f0a0299
			public const int YES = 2131362457;
			
			// aapt resource value: 0x7f0a029a
			public const int yes = 2131362458;
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f0c0000
			public const int AnimationForDialog = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int mydialog = 2131492865;
		}
		
		public partial class Styleable
		{
			
			// aapt resource value: { 0x7F010000 }
			public static int[] RobotoTextView = new int[] {
					2130771968};
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f040100
			public const int activity_about_ibd_disc = 2130968832;
			
			// aapt resource value: 0x7f040101
			public const int activity_add_reminder = 2130968833;
			
			// aapt resource value: 0x7f040102
			public const int activity_assessment = 2130968834;
			
			// aapt resource value: 0x7f040103
			public const int activity_assessment_patient_search = 2130968835;
			
			// aapt resource value: 0x7f040104
			public const int activity_assessment_result = 2130968836;
			
			// aapt resource value: 0x7f040105
			public const int activity_date_comparision = 2130968837;
			
			// aapt resource value: 0x7f040106
			public const int activity_home = 2130968838;
			
			// aapt resource value: 0x7f040107
			public const int activity_how_to_use = 2130968839;
			
			// aapt resource value: 0x7f040108
			public const int activity_info = 2130968840;
			
			// aapt resource value: 0x7f040109
			public const int Activity_Profile_Image_Change = 2130968841;
			
			// aapt resource value: 0x7f04010a
			public const int activity_registration = 2130968842;
			
			// aapt resource value: 0x7f04010b
			public const int activity_termsofuse = 2130968843;
			
			// aapt resource value: 0x7f04010c
			public const int activity_user_confirmation = 2130968844;
			
			// aapt resource value: 0x7f04010d
			public const int chart_alert_dialog_small = 2130968845;
			
			// aapt resource value: 0x7f04010e
			public const int FingerprintDeleteDataAlertView = 2130968846;
			
			// aapt resource value: 0x7f04010f
			public const int fragment_assessment_helper_info = 2130968847;
			
			// aapt resource value: 0x7f040110
			public const int fragment_hcphome = 2130968848;
			
			// aapt resource value: 0x7f040111
			public const int fragment_howtoshare_helper_info = 2130968849;
			
			// aapt resource value: 0x7f040112
			public const int fragment_howtouse_helper_info = 2130968850;
			
			// aapt resource value: 0x7f040113
			public const int fragment_settings = 2130968851;
			
			// aapt resource value: 0x7f040114
			public const int GenericWebViewLayout = 2130968852;
			
			// aapt resource value: 0x7f040115
			public const int HomeDrawerLayout = 2130968853;
			
			// aapt resource value: 0x7f040116
			public const int itemHistoryLayout = 2130968854;
			
			// aapt resource value: 0x7f040117
			public const int itemPatientsLayout = 2130968855;
			
			// aapt resource value: 0x7f040118
			public const int itemSelectPatientLayout = 2130968856;
			
			// aapt resource value: 0x7f040119
			public const int lay_chart_alert = 2130968857;
			
			// aapt resource value: 0x7f04011a
			public const int lay_history = 2130968858;
			
			// aapt resource value: 0x7f04011b
			public const int Layout_Fragment_AddPatient = 2130968859;
			
			// aapt resource value: 0x7f04011c
			public const int Layout_Fragment_Assessment_Score_Dialog = 2130968860;
			
			// aapt resource value: 0x7f04011d
			public const int Layout_Fragment_Fingerprint_Dialog = 2130968861;
			
			// aapt resource value: 0x7f04011e
			public const int Layout_Fragment_Patients = 2130968862;
			
			// aapt resource value: 0x7f04011f
			public const int patient_home_fragment = 2130968863;
			
			// aapt resource value: 0x7f040120
			public const int PinLayout = 2130968864;
			
			// aapt resource value: 0x7f040121
			public const int row_settings = 2130968865;
		}
	}
}
#pragma warning restore 1591
