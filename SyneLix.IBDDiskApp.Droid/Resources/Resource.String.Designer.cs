#pragma warning disable 1591
namespace SyneLix.IBDDiskApp.Droid {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		public partial class String {
			// aapt resource value: 0x7f0a0066
			public const int ABDOMINALPAIN = 2131361894;

			// aapt resource value: 0x7f0a0070
			public const int ABDOMINALPAINLower = 2131361904;

			// aapt resource value: 0x7f0a00bd
			public const int ABDOMINALPAINMessage = 2131361981;

			// aapt resource value: 0x7f0a004f
			public const int AboutIBD = 2131361871;

			// aapt resource value: 0x7f0a00fb
			public const int AboutIBDDesc = 2131362043;

			// aapt resource value: 0x7f0a00cc
			public const int AboutIBDDisk = 2131361996;

			// aapt resource value: 0x7f0a004e
			public const int AboutTitle = 2131361870;

			// aapt resource value: 0x7f0a00de
			public const int ActivateFingerprintonDevice = 2131362014;

			// aapt resource value: 0x7f0a007c
			public const int Add = 2131361916;

			// aapt resource value: 0x7f0a010c
			public const int AddPatient = 2131362060;

			// aapt resource value: 0x7f0a011d
			public const int AddressAboutIBD = 2131362077;

			// aapt resource value: 0x7f0a00e7
			public const int AlarmLabel = 2131362023;

			// aapt resource value: 0x7f0a0038
			public const int ApplicationName = 2131361848;

			// aapt resource value: 0x7f0a0042
			public const int Apply = 2131361858;

			// aapt resource value: 0x7f0a00c7
			public const int AreYouDoctor = 2131361991;

			// aapt resource value: 0x7f0a0077
			public const int Assessment = 2131361911;

			// aapt resource value: 0x7f0a00ef
			public const int AssessmentDate = 2131362031;

			// aapt resource value: 0x7f0a00aa
			public const int AssessmentMandatoryAlert = 2131361962;

			// aapt resource value: 0x7f0a00ab
			public const int AssessmentNotSubmitted = 2131361963;

			// aapt resource value: 0x7f0a010d
			public const int AssessmentReason = 2131362061;

			// aapt resource value: 0x7f0a00f0
			public const int AssessmentTime = 2131362032;

			// aapt resource value: 0x7f0a0063
			public const int BODYIMAGE = 2131361891;

			// aapt resource value: 0x7f0a006d
			public const int BODYIMAGELower = 2131361901;

			// aapt resource value: 0x7f0a00ba
			public const int BODYIMAGEMessage = 2131361978;

			// aapt resource value: 0x7f0a00e3
			public const int BackUpDataDescription = 2131362019;

			// aapt resource value: 0x7f0a00f2
			public const int BackUpDataMessageBody = 2131362034;

			// aapt resource value: 0x7f0a00f1
			public const int BackUpDataSubjectLine = 2131362033;

			// aapt resource value: 0x7f0a00cf
			public const int BackupData = 2131361999;

			// aapt resource value: 0x7f0a0076
			public const int Close = 2131361910;

			// aapt resource value: 0x7f0a0086
			public const int Compare = 2131361926;

			// aapt resource value: 0x7f0a00d8
			public const int ConfirmFingerprint = 2131362008;

			// aapt resource value: 0x7f0a00f9
			public const int CustomizeBackground = 2131362041;

			// aapt resource value: 0x7f0a00ee
			public const int DOB = 2131362030;

			// aapt resource value: 0x7f0a0081
			public const int Date = 2131361921;

			// aapt resource value: 0x7f0a007a
			public const int DateTimeAssessment = 2131361914;

			// aapt resource value: 0x7f0a0041
			public const int DateofBirth = 2131361857;

			// aapt resource value: 0x7f0a00ca
			public const int DeleteAppData = 2131361994;

			// aapt resource value: 0x7f0a00cb
			public const int DeleteConfirmation = 2131361995;

			// aapt resource value: 0x7f0a00eb
			public const int DeleteItem = 2131362027;

			// aapt resource value: 0x7f0a011c
			public const int DisclaimerInfo = 2131362076;

			// aapt resource value: 0x7f0a00f6
			public const int DoYouWantToImportData = 2131362038;

			// aapt resource value: 0x7f0a00f5
			public const int DoYouWantToOverwriteData = 2131362037;

			// aapt resource value: 0x7f0a005f
			public const int EDUCATIONANDWORK = 2131361887;

			// aapt resource value: 0x7f0a0069
			public const int EDUCATIONANDWORKLower = 2131361897;

			// aapt resource value: 0x7f0a00b6
			public const int EDUCATIONANDWORKMessage = 2131361974;

			// aapt resource value: 0x7f0a0062
			public const int EMOTIONS = 2131361890;

			// aapt resource value: 0x7f0a006c
			public const int EMOTIONSLower = 2131361900;

			// aapt resource value: 0x7f0a00b9
			public const int EMOTIONSMessage = 2131361977;

			// aapt resource value: 0x7f0a0061
			public const int ENERGY = 2131361889;

			// aapt resource value: 0x7f0a006b
			public const int ENERGYLower = 2131361899;

			// aapt resource value: 0x7f0a00b8
			public const int ENERGYMessage = 2131361976;

			// aapt resource value: 0x7f0a00c3
			public const int EmailCompareContent = 2131361987;

			// aapt resource value: 0x7f0a00c4
			public const int EmailCompareContentThree = 2131361988;

			// aapt resource value: 0x7f0a00c2
			public const int EmailCompareSubject = 2131361986;

			// aapt resource value: 0x7f0a00c1
			public const int EmailSingleContent = 2131361985;

			// aapt resource value: 0x7f0a00c0
			public const int EmailSingleSubject = 2131361984;

			// aapt resource value: 0x7f0a009a
			public const int Error = 2131361946;

			// aapt resource value: 0x7f0a00b4
			public const int ErrorInvalidFirstName = 2131361972;

			// aapt resource value: 0x7f0a00b5
			public const int ErrorInvalidLastName = 2131361973;

			// aapt resource value: 0x7f0a00d3
			public const int ErrorInvalidPatientID = 2131362003;

			// aapt resource value: 0x7f0a00d4
			public const int ErrorPatientExist = 2131362004;

			// aapt resource value: 0x7f0a009e
			public const int ErrorPinEmpty = 2131361950;

			// aapt resource value: 0x7f0a009f
			public const int ErrorPinFormat = 2131361951;

			// aapt resource value: 0x7f0a009d
			public const int ErrorPinNoMatch = 2131361949;

			// aapt resource value: 0x7f0a009c
			public const int ErrorPositiveButton = 2131361948;

			// aapt resource value: 0x7f0a00f8
			public const int ExitAlert = 2131362040;

			// aapt resource value: 0x7f0a00e5
			public const int Export = 2131362021;

			// aapt resource value: 0x7f0a00d0
			public const int ExportCSV = 2131362000;

			// aapt resource value: 0x7f0a00e4
			public const int ExportCSVDescription = 2131362020;

			// aapt resource value: 0x7f0a00f3
			public const int ExportCSVSubjectLine = 2131362035;

			// aapt resource value: 0x7f0a00f4
			public const int ExportVSVMessagreBody = 2131362036;

			// aapt resource value: 0x7f0a00d1
			public const int FingerPrintAccess = 2131362001;

			// aapt resource value: 0x7f0a00db
			public const int FingerPrintRecognized = 2131362011;

			// aapt resource value: 0x7f0a00d7
			public const int FingerprintAuthentication = 2131362007;

			// aapt resource value: 0x7f0a00df
			public const int FingerprintOptionEnabled = 2131362015;

			// aapt resource value: 0x7f0a0085
			public const int First = 2131361925;

			// aapt resource value: 0x7f0a00d5
			public const int FirstAssessment = 2131362005;

			// aapt resource value: 0x7f0a007f
			public const int From = 2131361919;

			// aapt resource value: 0x7f0a0037
			public const int Hello = 2131361847;

			// aapt resource value: 0x7f0a010f
			public const int Help = 2131362063;

			// aapt resource value: 0x7f0a0110
			public const int Helper0 = 2131362064;

			// aapt resource value: 0x7f0a0111
			public const int Helper10 = 2131362065;

			// aapt resource value: 0x7f0a0058
			public const int History = 2131361880;

			// aapt resource value: 0x7f0a0057
			public const int Home = 2131361879;

			// aapt resource value: 0x7f0a00ce
			public const int HowToShare = 2131361998;

			// aapt resource value: 0x7f0a0106
			public const int HowToShareInfo1 = 2131362054;

			// aapt resource value: 0x7f0a0107
			public const int HowToShareInfo2 = 2131362055;

			// aapt resource value: 0x7f0a0108
			public const int HowToShareInfo3 = 2131362056;

			// aapt resource value: 0x7f0a0109
			public const int HowToShareInfo4 = 2131362057;

			// aapt resource value: 0x7f0a00cd
			public const int HowToUse = 2131361997;

			// aapt resource value: 0x7f0a0102
			public const int HowToUseAssessmentResultInfo = 2131362050;

			// aapt resource value: 0x7f0a0104
			public const int HowToUseComparisonInfo = 2131362052;

			// aapt resource value: 0x7f0a00fa
			public const int HowToUseDesc = 2131362042;

			// aapt resource value: 0x7f0a0105
			public const int HowToUseReminderInfo = 2131362053;

			// aapt resource value: 0x7f0a0103
			public const int HowToUseTrendInfo = 2131362051;

			// aapt resource value: 0x7f0a0100
			public const int HowtoseethestatusofAssessment = 2131362048;

			// aapt resource value: 0x7f0a0101
			public const int HowtoseethestatusofAssessmentDesc = 2131362049;

			// aapt resource value: 0x7f0a00fe
			public const int HowtosubmittheAssessment = 2131362046;

			// aapt resource value: 0x7f0a00ff
			public const int HowtosubmittheAssessmentDesc = 2131362047;

			// aapt resource value: 0x7f0a00fc
			public const int HowtotaketheAssessment = 2131362044;

			// aapt resource value: 0x7f0a00fd
			public const int HowtotaketheAssessmentDesc = 2131362045;

			// aapt resource value: 0x7f0a0068
			public const int INTERPERSONALINTERACTIONS = 2131361896;

			// aapt resource value: 0x7f0a0072
			public const int INTERPERSONALINTERACTIONSLower = 2131361906;

			// aapt resource value: 0x7f0a00bf
			public const int INTERPERSONALINTERACTIONSMessage = 2131361983;

			// aapt resource value: 0x7f0a011a
			public const int InternetConnectivity = 2131362074;

			// aapt resource value: 0x7f0a00e1
			public const int IntroductionToAssessment = 2131362017;

			// aapt resource value: 0x7f0a0065
			public const int JOINTPAIN = 2131361893;

			// aapt resource value: 0x7f0a006f
			public const int JOINTPAINLower = 2131361903;

			// aapt resource value: 0x7f0a00bc
			public const int JOINTPAINMessage = 2131361980;

			// aapt resource value: 0x7f0a0084
			public const int Last = 2131361924;

			// aapt resource value: 0x7f0a00d6
			public const int LastAssessment = 2131362006;

			// aapt resource value: 0x7f0a0113
			public const int MandatoryHint = 2131362067;

			// aapt resource value: 0x7f0a00c6
			public const int No = 2131361990;

			// aapt resource value: 0x7f0a00f7
			public const int OverwriteExistingData = 2131362039;

			// aapt resource value: 0x7f0a0073
			public const int PastScore = 2131361907;

			// aapt resource value: 0x7f0a0089
			public const int PastScores = 2131361929;

			// aapt resource value: 0x7f0a007b
			public const int Patient = 2131361915;

			// aapt resource value: 0x7f0a00d2
			public const int PatientID = 2131362002;

			// aapt resource value: 0x7f0a00ed
			public const int PatientIDCSV = 2131362029;

			// aapt resource value: 0x7f0a008b
			public const int PatientProfile = 2131361931;

			// aapt resource value: 0x7f0a005b
			public const int Patients = 2131361883;

			// aapt resource value: 0x7f0a007e
			public const int PleaseSelectDateRange = 2131361918;

			// aapt resource value: 0x7f0a0115
			public const int PrivacyPolicyDesc = 2131362069;

			// aapt resource value: 0x7f0a0116
			public const int PrivacyPolicyHeader = 2131362070;

			// aapt resource value: 0x7f0a0043
			public const int ProiflePicture = 2131361859;

			// aapt resource value: 0x7f0a0067
			public const int REGULATINGDEFECATION = 2131361895;

			// aapt resource value: 0x7f0a0071
			public const int REGULATINGDEFECATIONLower = 2131361905;

			// aapt resource value: 0x7f0a00be
			public const int REGULATINGDEFECATIONMessage = 2131361982;

			// aapt resource value: 0x7f0a0074
			public const int RecentScore = 2131361908;

			// aapt resource value: 0x7f0a0088
			public const int RecentScores = 2131361928;

			// aapt resource value: 0x7f0a00ac
			public const int ReminderUpdatedMessage = 2131361964;

			// aapt resource value: 0x7f0a0078
			public const int Result = 2131361912;

			// aapt resource value: 0x7f0a0064
			public const int SEXUALFUNCTIONS = 2131361892;

			// aapt resource value: 0x7f0a006e
			public const int SEXUALFUNCTIONSLower = 2131361902;

			// aapt resource value: 0x7f0a00bb
			public const int SEXUALFUNCTIONSMessage = 2131361979;

			// aapt resource value: 0x7f0a0060
			public const int SLEEP = 2131361888;

			// aapt resource value: 0x7f0a006a
			public const int SLEEPLower = 2131361898;

			// aapt resource value: 0x7f0a00b7
			public const int SLEEPMessage = 2131361975;

			// aapt resource value: 0x7f0a0055
			public const int SaveText = 2131361877;

			// aapt resource value: 0x7f0a0079
			public const int Score = 2131361913;

			// aapt resource value: 0x7f0a010e
			public const int Search = 2131362062;

			// aapt resource value: 0x7f0a00af
			public const int SearchPatient = 2131361967;

			// aapt resource value: 0x7f0a0087
			public const int SelectedDates = 2131361927;

			// aapt resource value: 0x7f0a00e6
			public const int SetReminderDescription = 2131362022;

			// aapt resource value: 0x7f0a00e2
			public const int Skip = 2131362018;

			// aapt resource value: 0x7f0a00ec
			public const int Snooze = 2131362028;

			// aapt resource value: 0x7f0a00e8
			public const int SnoozeTime = 2131362024;

			// aapt resource value: 0x7f0a00da
			public const int TapHereToAccessFingerprint = 2131362010;

			// aapt resource value: 0x7f0a010a
			public const int TermsOfUseDesc = 2131362058;

			// aapt resource value: 0x7f0a010b
			public const int TermsOfUseDescGlobal = 2131362059;

			// aapt resource value: 0x7f0a0117
			public const int TermsofUseHeader = 2131362071;

			// aapt resource value: 0x7f0a004a
			public const int ThingsAllright = 2131361866;

			// aapt resource value: 0x7f0a0082
			public const int Time = 2131361922;

			// aapt resource value: 0x7f0a00e9
			public const int TimeToTakeAssessment = 2131362025;

			// aapt resource value: 0x7f0a0080
			public const int To = 2131361920;

			// aapt resource value: 0x7f0a0075
			public const int TotalScore = 2131361909;

			// aapt resource value: 0x7f0a00d9
			public const int TouchSensor = 2131362009;

			// aapt resource value: 0x7f0a007d
			public const int Trend = 2131361917;

			// aapt resource value: 0x7f0a0056
			public const int UpdateText = 2131361878;

			// aapt resource value: 0x7f0a00b0
			public const int UploadProfilePicture = 2131361968;

			// aapt resource value: 0x7f0a011b
			public const int Verison = 2131362075;

			// aapt resource value: 0x7f0a005d
			public const int ViewLess = 2131361885;

			// aapt resource value: 0x7f0a005c
			public const int ViewMore = 2131361884;

			// aapt resource value: 0x7f0a00c5
			public const int Yes = 2131361989;

			// aapt resource value: 0x7f0a00ea
			public const int YouhaveloggedasPatient = 2131362026;

			// aapt resource value: 0x7f0a00c8
			public const int YouloggedasDoctor = 2131361992;

			// aapt resource value: 0x7f0a00c9
			public const int YouloggedasPatient = 2131361993;

			// aapt resource value: 0x7f0a00b2
			public const int YourAssessmentDate = 2131361970;

			// aapt resource value: 0x7f0a00ae
			public const int YourScore = 2131361966;

			// aapt resource value: 0x7f0a00b3
			public const int YourScoreSmall = 2131361971;

			// aapt resource value: 0x7f0a00b1
			public const int Yourlastassessment = 2131361969;

			// aapt resource value: 0x7f0a0001
			public const int abc_action_bar_home_description = 2131361793;

			// aapt resource value: 0x7f0a0002
			public const int abc_action_bar_up_description = 2131361794;

			// aapt resource value: 0x7f0a0003
			public const int abc_action_menu_overflow_description = 2131361795;

			// aapt resource value: 0x7f0a0004
			public const int abc_action_mode_done = 2131361796;

			// aapt resource value: 0x7f0a0005
			public const int abc_activity_chooser_view_see_all = 2131361797;

			// aapt resource value: 0x7f0a0006
			public const int abc_activitychooserview_choose_application = 2131361798;

			// aapt resource value: 0x7f0a0007
			public const int abc_capital_off = 2131361799;

			// aapt resource value: 0x7f0a0008
			public const int abc_capital_on = 2131361800;

			// aapt resource value: 0x7f0a001d
			public const int abc_font_family_body_1_material = 2131361821;

			// aapt resource value: 0x7f0a001e
			public const int abc_font_family_body_2_material = 2131361822;

			// aapt resource value: 0x7f0a001f
			public const int abc_font_family_button_material = 2131361823;

			// aapt resource value: 0x7f0a0020
			public const int abc_font_family_caption_material = 2131361824;

			// aapt resource value: 0x7f0a0021
			public const int abc_font_family_display_1_material = 2131361825;

			// aapt resource value: 0x7f0a0022
			public const int abc_font_family_display_2_material = 2131361826;

			// aapt resource value: 0x7f0a0023
			public const int abc_font_family_display_3_material = 2131361827;

			// aapt resource value: 0x7f0a0024
			public const int abc_font_family_display_4_material = 2131361828;

			// aapt resource value: 0x7f0a0025
			public const int abc_font_family_headline_material = 2131361829;

			// aapt resource value: 0x7f0a0026
			public const int abc_font_family_menu_material = 2131361830;

			// aapt resource value: 0x7f0a0027
			public const int abc_font_family_subhead_material = 2131361831;

			// aapt resource value: 0x7f0a0028
			public const int abc_font_family_title_material = 2131361832;

			// aapt resource value: 0x7f0a0009
			public const int abc_menu_alt_shortcut_label = 2131361801;

			// aapt resource value: 0x7f0a000a
			public const int abc_menu_ctrl_shortcut_label = 2131361802;

			// aapt resource value: 0x7f0a000b
			public const int abc_menu_delete_shortcut_label = 2131361803;

			// aapt resource value: 0x7f0a000c
			public const int abc_menu_enter_shortcut_label = 2131361804;

			// aapt resource value: 0x7f0a000d
			public const int abc_menu_function_shortcut_label = 2131361805;

			// aapt resource value: 0x7f0a000e
			public const int abc_menu_meta_shortcut_label = 2131361806;

			// aapt resource value: 0x7f0a000f
			public const int abc_menu_shift_shortcut_label = 2131361807;

			// aapt resource value: 0x7f0a0010
			public const int abc_menu_space_shortcut_label = 2131361808;

			// aapt resource value: 0x7f0a0011
			public const int abc_menu_sym_shortcut_label = 2131361809;

			// aapt resource value: 0x7f0a0012
			public const int abc_prepend_shortcut_label = 2131361810;

			// aapt resource value: 0x7f0a0013
			public const int abc_search_hint = 2131361811;

			// aapt resource value: 0x7f0a0014
			public const int abc_searchview_description_clear = 2131361812;

			// aapt resource value: 0x7f0a0015
			public const int abc_searchview_description_query = 2131361813;

			// aapt resource value: 0x7f0a0016
			public const int abc_searchview_description_search = 2131361814;

			// aapt resource value: 0x7f0a0017
			public const int abc_searchview_description_submit = 2131361815;

			// aapt resource value: 0x7f0a0018
			public const int abc_searchview_description_voice = 2131361816;

			// aapt resource value: 0x7f0a0019
			public const int abc_shareactionprovider_share_with = 2131361817;

			// aapt resource value: 0x7f0a001a
			public const int abc_shareactionprovider_share_with_application = 2131361818;

			// aapt resource value: 0x7f0a001b
			public const int abc_toolbar_collapse_description = 2131361819;

			// aapt resource value: 0x7f0a008e
			public const int addingsuccess = 2131361934;

			// aapt resource value: 0x7f0a004d
			public const int addtext = 2131361869;

			// aapt resource value: 0x7f0a0112
			public const int app_info = 2131362066;

			// aapt resource value: 0x7f0a0039
			public const int app_name = 2131361849;

			// aapt resource value: 0x7f0a0029
			public const int appbar_scrolling_view_behavior = 2131361833;

			// aapt resource value: 0x7f0a00ad
			public const int assessmentbytext = 2131361965;

			// aapt resource value: 0x7f0a0092
			public const int assessmentcompeted = 2131361938;

			// aapt resource value: 0x7f0a00dc
			public const int authentication_failed_message = 2131362012;

			// aapt resource value: 0x7f0a003e
			public const int back = 2131361854;

			// aapt resource value: 0x7f0a002a
			public const int bottom_sheet_behavior = 2131361834;

			// aapt resource value: 0x7f0a002b
			public const int character_counter_content_description = 2131361835;

			// aapt resource value: 0x7f0a002c
			public const int character_counter_pattern = 2131361836;

			// aapt resource value: 0x7f0a00a2
			public const int confirmPinTitle = 2131361954;

			// aapt resource value: 0x7f0a003f
			public const int continuestring = 2131361855;

			// aapt resource value: 0x7f0a00a1
			public const int createPinTitle = 2131361953;

			// aapt resource value: 0x7f0a0044
			public const int done = 2131361860;

			// aapt resource value: 0x7f0a00a3
			public const int enterPinTitle = 2131361955;

			// aapt resource value: 0x7f0a0099
			public const int errorBirthYear = 2131361945;

			// aapt resource value: 0x7f0a0097
			public const int errorFirstName = 2131361943;

			// aapt resource value: 0x7f0a0098
			public const int errorLastName = 2131361944;

			// aapt resource value: 0x7f0a00a8
			public const int errorPinEmpty = 2131361960;

			// aapt resource value: 0x7f0a00a9
			public const int errorPinFormat = 2131361961;

			// aapt resource value: 0x7f0a00a6
			public const int errorPinNoMatch = 2131361958;

			// aapt resource value: 0x7f0a00a7
			public const int errorPinTitle = 2131361959;

			// aapt resource value: 0x7f0a00a5
			public const int errorPinWrong = 2131361957;

			// aapt resource value: 0x7f0a0096
			public const int errorPositiveButton = 2131361942;

			// aapt resource value: 0x7f0a009b
			public const int errorSignInInternetConnectionError = 2131361947;

			// aapt resource value: 0x7f0a0095
			public const int errorTitle = 2131361941;

			// aapt resource value: 0x7f0a002d
			public const int fab_transformation_scrim_behavior = 2131361837;

			// aapt resource value: 0x7f0a002e
			public const int fab_transformation_sheet_behavior = 2131361838;

			// aapt resource value: 0x7f0a0040
			public const int finish = 2131361856;

			// aapt resource value: 0x7f0a002f
			public const int hide_bottom_view_on_scroll_behavior = 2131361839;

			// aapt resource value: 0x7f0a0093
			public const int homewelcome = 2131361939;

			// aapt resource value: 0x7f0a003a
			public const int ibddisk = 2131361850;

			// aapt resource value: 0x7f0a0091
			public const int latertext = 2131361937;

			// aapt resource value: 0x7f0a0030
			public const int mtrl_chip_close_icon_content_description = 2131361840;

			// aapt resource value: 0x7f0a008a
			public const int okaytext = 2131361930;

			// aapt resource value: 0x7f0a0031
			public const int password_toggle_content_description = 2131361841;

			// aapt resource value: 0x7f0a0032
			public const int path_password_eye = 2131361842;

			// aapt resource value: 0x7f0a0033
			public const int path_password_eye_mask_strike_through = 2131361843;

			// aapt resource value: 0x7f0a0034
			public const int path_password_eye_mask_visible = 2131361844;

			// aapt resource value: 0x7f0a0035
			public const int path_password_strike_through = 2131361845;

			// aapt resource value: 0x7f0a0049
			public const int popUpCancel = 2131361865;

			// aapt resource value: 0x7f0a0118
			public const int privacy_notice = 2131362072;

			// aapt resource value: 0x7f0a0119
			public const int privacy_notice_desc = 2131362073;

			// aapt resource value: 0x7f0a0114
			public const int privacy_policy = 2131362068;

			// aapt resource value: 0x7f0a0051
			public const int profileBarTitle = 2131361873;

			// aapt resource value: 0x7f0a0052
			public const int profileSettings = 2131361874;

			// aapt resource value: 0x7f0a0053
			public const int profileSettingsMyProfileFirstName = 2131361875;

			// aapt resource value: 0x7f0a0054
			public const int profileSettingsMyProfileLastName = 2131361876;

			// aapt resource value: 0x7f0a00a0
			public const int profilepictureSavedText = 2131361952;

			// aapt resource value: 0x7f0a0094
			public const int progressBarMessage = 2131361940;

			// aapt resource value: 0x7f0a00e0
			public const int questonmark = 2131362016;

			// aapt resource value: 0x7f0a003b
			public const int registrationBarTitle = 2131361851;

			// aapt resource value: 0x7f0a003c
			public const int registrationFirstName = 2131361852;

			// aapt resource value: 0x7f0a003d
			public const int registrationLastName = 2131361853;

			// aapt resource value: 0x7f0a0045
			public const int registrationsStage1DOB = 2131361861;

			// aapt resource value: 0x7f0a0047
			public const int registrationsStage2EnterPIN = 2131361863;

			// aapt resource value: 0x7f0a0046
			public const int registrationsStage2PinCreate = 2131361862;

			// aapt resource value: 0x7f0a0048
			public const int registrationsStage2ReEnterPIN = 2131361864;

			// aapt resource value: 0x7f0a008c
			public const int reminderupdated = 2131361932;

			// aapt resource value: 0x7f0a005e
			public const int repeat = 2131361886;

			// aapt resource value: 0x7f0a00a4
			public const int resetPinButton = 2131361956;

			// aapt resource value: 0x7f0a00dd
			public const int scan_cancelled_by_user = 2131362013;

			// aapt resource value: 0x7f0a001c
			public const int search_menu_title = 2131361820;

			// aapt resource value: 0x7f0a0083
			public const int selectpatient = 2131361923;

			// aapt resource value: 0x7f0a005a
			public const int setreminder = 2131361882;

			// aapt resource value: 0x7f0a008d
			public const int signinsuccess = 2131361933;

			// aapt resource value: 0x7f0a004b
			public const int startassessment = 2131361867;

			// aapt resource value: 0x7f0a0050
			public const int startassessmentnow = 2131361872;

			// aapt resource value: 0x7f0a0090
			public const int starttext = 2131361936;

			// aapt resource value: 0x7f0a0036
			public const int status_bar_notification_info_overflow = 2131361846;

			// aapt resource value: 0x7f0a0059
			public const int termsfuse = 2131361881;

			// aapt resource value: 0x7f0a0000
			public const int title_activity_webview = 2131361792;

			// aapt resource value: 0x7f0a008f
			public const int wanttocontinuetext = 2131361935;

			// aapt resource value: 0x7f0a004c
			public const int welcomeback = 2131361868;

			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String() {
			}
		}
	}
}
#pragma warning restore 1591
