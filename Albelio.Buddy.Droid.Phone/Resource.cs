#pragma warning disable 1591

namespace Albelio.Buddy.Droid.Phone
{
	/// <summary>Resource designer</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
			global::AuditApp.Android.Resource.Id.intercept_suggestion_comment = 2131427500;
			global::AuditApp.Android.Resource.Id.intercept_suggestion_done = 2131427501;
			global::AuditApp.Android.Resource.Id.intercept_suggestion_header = 2131427498;
			global::AuditApp.Android.Resource.Id.intercept_suggestion_id = 2131427499;
			global::AuditApp.Android.Resource.Layout.intercept_suggestion_layout = 2130903083;
			global::AuditApp.Android.Resource.String.library_name = 2131034157;
			global::AuditApp.Android.Resource.Style.intercept_suggestion_background = 2131099803;
			global::AuditApp.Android.Resource.Style.intercept_suggestion_commentstyle = 2131099800;
			global::AuditApp.Android.Resource.Style.intercept_suggestion_donebuttonstyle = 2131099801;
			global::AuditApp.Android.Resource.Style.intercept_suggestion_headerstyle = 2131099799;
			global::AuditApp.Android.Resource.Style.intercept_suggestion_idstyle = 2131099802;
			global::Albelio.Buddy.Portables.Business.Droid.Resource.String.ApplicationName = 2131034185;
			global::Albelio.Buddy.Portables.Business.Droid.Resource.String.Hello = 2131034184;
			global::Xamarin.InAppBilling.Resource.String.library_name = 2131034157;
		}
		
		public partial class Animation
		{
			// aapt resource value: 0x7f040000
			public const int abc_fade_in = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_fade_out = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int abc_slide_in_bottom = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int abc_slide_in_top = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int abc_slide_out_bottom = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int abc_slide_out_top = 2130968581;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public partial class Array
		{
			// aapt resource value: 0x7f0c0000
			public const int states_array = 2131492864;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public partial class Attribute
		{
			// aapt resource value: 0x7f010014
			public const int actionBarDivider = 2130771988;
			
			// aapt resource value: 0x7f010015
			public const int actionBarItemBackground = 2130771989;
			
			// aapt resource value: 0x7f010013
			public const int actionBarSize = 2130771987;
			
			// aapt resource value: 0x7f010011
			public const int actionBarSplitStyle = 2130771985;
			
			// aapt resource value: 0x7f010010
			public const int actionBarStyle = 2130771984;
			
			// aapt resource value: 0x7f01000d
			public const int actionBarTabBarStyle = 2130771981;
			
			// aapt resource value: 0x7f01000c
			public const int actionBarTabStyle = 2130771980;
			
			// aapt resource value: 0x7f01000e
			public const int actionBarTabTextStyle = 2130771982;
			
			// aapt resource value: 0x7f010012
			public const int actionBarWidgetTheme = 2130771986;
			
			// aapt resource value: 0x7f01001b
			public const int actionButtonStyle = 2130771995;
			
			// aapt resource value: 0x7f01004c
			public const int actionDropDownStyle = 2130772044;
			
			// aapt resource value: 0x7f010053
			public const int actionLayout = 2130772051;
			
			// aapt resource value: 0x7f010016
			public const int actionMenuTextAppearance = 2130771990;
			
			// aapt resource value: 0x7f010017
			public const int actionMenuTextColor = 2130771991;
			
			// aapt resource value: 0x7f010041
			public const int actionModeBackground = 2130772033;
			
			// aapt resource value: 0x7f010040
			public const int actionModeCloseButtonStyle = 2130772032;
			
			// aapt resource value: 0x7f010043
			public const int actionModeCloseDrawable = 2130772035;
			
			// aapt resource value: 0x7f010045
			public const int actionModeCopyDrawable = 2130772037;
			
			// aapt resource value: 0x7f010044
			public const int actionModeCutDrawable = 2130772036;
			
			// aapt resource value: 0x7f010049
			public const int actionModeFindDrawable = 2130772041;
			
			// aapt resource value: 0x7f010046
			public const int actionModePasteDrawable = 2130772038;
			
			// aapt resource value: 0x7f01004b
			public const int actionModePopupWindowStyle = 2130772043;
			
			// aapt resource value: 0x7f010047
			public const int actionModeSelectAllDrawable = 2130772039;
			
			// aapt resource value: 0x7f010048
			public const int actionModeShareDrawable = 2130772040;
			
			// aapt resource value: 0x7f010042
			public const int actionModeSplitBackground = 2130772034;
			
			// aapt resource value: 0x7f01003f
			public const int actionModeStyle = 2130772031;
			
			// aapt resource value: 0x7f01004a
			public const int actionModeWebSearchDrawable = 2130772042;
			
			// aapt resource value: 0x7f01000f
			public const int actionOverflowButtonStyle = 2130771983;
			
			// aapt resource value: 0x7f010055
			public const int actionProviderClass = 2130772053;
			
			// aapt resource value: 0x7f010054
			public const int actionViewClass = 2130772052;
			
			// aapt resource value: 0x7f010071
			public const int activityChooserViewStyle = 2130772081;
			
			// aapt resource value: 0x7f010073
			public const int adSize = 2130772083;
			
			// aapt resource value: 0x7f010074
			public const int adSizes = 2130772084;
			
			// aapt resource value: 0x7f010075
			public const int adUnitId = 2130772085;
			
			// aapt resource value: 0x7f010034
			public const int background = 2130772020;
			
			// aapt resource value: 0x7f010036
			public const int backgroundSplit = 2130772022;
			
			// aapt resource value: 0x7f010035
			public const int backgroundStacked = 2130772021;
			
			// aapt resource value: 0x7f01001d
			public const int buttonBarButtonStyle = 2130771997;
			
			// aapt resource value: 0x7f01001c
			public const int buttonBarStyle = 2130771996;
			
			// aapt resource value: 0x7f01008b
			public const int buyButtonAppearance = 2130772107;
			
			// aapt resource value: 0x7f010088
			public const int buyButtonHeight = 2130772104;
			
			// aapt resource value: 0x7f01008a
			public const int buyButtonText = 2130772106;
			
			// aapt resource value: 0x7f010089
			public const int buyButtonWidth = 2130772105;
			
			// aapt resource value: 0x7f010077
			public const int cameraBearing = 2130772087;
			
			// aapt resource value: 0x7f010078
			public const int cameraTargetLat = 2130772088;
			
			// aapt resource value: 0x7f010079
			public const int cameraTargetLng = 2130772089;
			
			// aapt resource value: 0x7f01007a
			public const int cameraTilt = 2130772090;
			
			// aapt resource value: 0x7f01007b
			public const int cameraZoom = 2130772091;
			
			// aapt resource value: 0x7f01009f
			public const int confirm_logout = 2130772127;
			
			// aapt resource value: 0x7f010037
			public const int customNavigationLayout = 2130772023;
			
			// aapt resource value: 0x7f010059
			public const int disableChildrenWhenDisabled = 2130772057;
			
			// aapt resource value: 0x7f01002d
			public const int displayOptions = 2130772013;
			
			// aapt resource value: 0x7f010033
			public const int divider = 2130772019;
			
			// aapt resource value: 0x7f010020
			public const int dividerHorizontal = 2130772000;
			
			// aapt resource value: 0x7f01005b
			public const int dividerPadding = 2130772059;
			
			// aapt resource value: 0x7f01001f
			public const int dividerVertical = 2130771999;
			
			// aapt resource value: 0x7f010099
			public const int done_button_background = 2130772121;
			
			// aapt resource value: 0x7f010097
			public const int done_button_text = 2130772119;
			
			// aapt resource value: 0x7f010026
			public const int dropDownListViewStyle = 2130772006;
			
			// aapt resource value: 0x7f01004d
			public const int dropdownListPreferredItemHeight = 2130772045;
			
			// aapt resource value: 0x7f010085
			public const int environment = 2130772101;
			
			// aapt resource value: 0x7f010070
			public const int expandActivityOverflowButtonDrawable = 2130772080;
			
			// aapt resource value: 0x7f010000
			public const int externalRouteEnabledDrawable = 2130771968;
			
			// aapt resource value: 0x7f010094
			public const int extra_fields = 2130772116;
			
			// aapt resource value: 0x7f0100a0
			public const int fetch_user_info = 2130772128;
			
			// aapt resource value: 0x7f010087
			public const int fragmentMode = 2130772103;
			
			// aapt resource value: 0x7f010086
			public const int fragmentStyle = 2130772102;
			
			// aapt resource value: 0x7f01002b
			public const int height = 2130772011;
			
			// aapt resource value: 0x7f010018
			public const int homeAsUpIndicator = 2130771992;
			
			// aapt resource value: 0x7f010038
			public const int homeLayout = 2130772024;
			
			// aapt resource value: 0x7f010031
			public const int icon = 2130772017;
			
			// aapt resource value: 0x7f01005f
			public const int iconifiedByDefault = 2130772063;
			
			// aapt resource value: 0x7f01003a
			public const int indeterminateProgressStyle = 2130772026;
			
			// aapt resource value: 0x7f01006f
			public const int initialActivityCount = 2130772079;
			
			// aapt resource value: 0x7f01005e
			public const int isLightTheme = 2130772062;
			
			// aapt resource value: 0x7f0100a4
			public const int is_cropped = 2130772132;
			
			// aapt resource value: 0x7f01003c
			public const int itemPadding = 2130772028;
			
			// aapt resource value: 0x7f010051
			public const int listChoiceBackgroundIndicator = 2130772049;
			
			// aapt resource value: 0x7f010027
			public const int listPopupWindowStyle = 2130772007;
			
			// aapt resource value: 0x7f010021
			public const int listPreferredItemHeight = 2130772001;
			
			// aapt resource value: 0x7f010023
			public const int listPreferredItemHeightLarge = 2130772003;
			
			// aapt resource value: 0x7f010022
			public const int listPreferredItemHeightSmall = 2130772002;
			
			// aapt resource value: 0x7f010024
			public const int listPreferredItemPaddingLeft = 2130772004;
			
			// aapt resource value: 0x7f010025
			public const int listPreferredItemPaddingRight = 2130772005;
			
			// aapt resource value: 0x7f0100a1
			public const int login_text = 2130772129;
			
			// aapt resource value: 0x7f010032
			public const int logo = 2130772018;
			
			// aapt resource value: 0x7f0100a2
			public const int logout_text = 2130772130;
			
			// aapt resource value: 0x7f010076
			public const int mapType = 2130772086;
			
			// aapt resource value: 0x7f01008e
			public const int maskedWalletDetailsBackground = 2130772110;
			
			// aapt resource value: 0x7f010090
			public const int maskedWalletDetailsButtonBackground = 2130772112;
			
			// aapt resource value: 0x7f01008f
			public const int maskedWalletDetailsButtonTextAppearance = 2130772111;
			
			// aapt resource value: 0x7f01008d
			public const int maskedWalletDetailsHeaderTextAppearance = 2130772109;
			
			// aapt resource value: 0x7f010092
			public const int maskedWalletDetailsLogoImageType = 2130772114;
			
			// aapt resource value: 0x7f010091
			public const int maskedWalletDetailsLogoTextColor = 2130772113;
			
			// aapt resource value: 0x7f01008c
			public const int maskedWalletDetailsTextAppearance = 2130772108;
			
			// aapt resource value: 0x7f010001
			public const int mediaRouteButtonStyle = 2130771969;
			
			// aapt resource value: 0x7f010003
			public const int mediaRouteConnectingDrawable = 2130771971;
			
			// aapt resource value: 0x7f010002
			public const int mediaRouteOffDrawable = 2130771970;
			
			// aapt resource value: 0x7f010004
			public const int mediaRouteOnDrawable = 2130771972;
			
			// aapt resource value: 0x7f01009a
			public const int multi_select = 2130772122;
			
			// aapt resource value: 0x7f01002c
			public const int navigationMode = 2130772012;
			
			// aapt resource value: 0x7f01003e
			public const int paddingEnd = 2130772030;
			
			// aapt resource value: 0x7f01003d
			public const int paddingStart = 2130772029;
			
			// aapt resource value: 0x7f010050
			public const int panelMenuListTheme = 2130772048;
			
			// aapt resource value: 0x7f01004f
			public const int panelMenuListWidth = 2130772047;
			
			// aapt resource value: 0x7f01004e
			public const int popupMenuStyle = 2130772046;
			
			// aapt resource value: 0x7f010058
			public const int popupPromptView = 2130772056;
			
			// aapt resource value: 0x7f0100a3
			public const int preset_size = 2130772131;
			
			// aapt resource value: 0x7f01003b
			public const int progressBarPadding = 2130772027;
			
			// aapt resource value: 0x7f010039
			public const int progressBarStyle = 2130772025;
			
			// aapt resource value: 0x7f010056
			public const int prompt = 2130772054;
			
			// aapt resource value: 0x7f010060
			public const int queryHint = 2130772064;
			
			// aapt resource value: 0x7f01009b
			public const int radius_in_meters = 2130772123;
			
			// aapt resource value: 0x7f01009c
			public const int results_limit = 2130772124;
			
			// aapt resource value: 0x7f010061
			public const int searchDropdownBackground = 2130772065;
			
			// aapt resource value: 0x7f01006a
			public const int searchResultListItemHeight = 2130772074;
			
			// aapt resource value: 0x7f01006e
			public const int searchViewAutoCompleteTextView = 2130772078;
			
			// aapt resource value: 0x7f010062
			public const int searchViewCloseIcon = 2130772066;
			
			// aapt resource value: 0x7f010066
			public const int searchViewEditQuery = 2130772070;
			
			// aapt resource value: 0x7f010067
			public const int searchViewEditQueryBackground = 2130772071;
			
			// aapt resource value: 0x7f010063
			public const int searchViewGoIcon = 2130772067;
			
			// aapt resource value: 0x7f010064
			public const int searchViewSearchIcon = 2130772068;
			
			// aapt resource value: 0x7f010068
			public const int searchViewTextField = 2130772072;
			
			// aapt resource value: 0x7f010069
			public const int searchViewTextFieldRight = 2130772073;
			
			// aapt resource value: 0x7f010065
			public const int searchViewVoiceIcon = 2130772069;
			
			// aapt resource value: 0x7f01009d
			public const int search_text = 2130772125;
			
			// aapt resource value: 0x7f01001e
			public const int selectableItemBackground = 2130771998;
			
			// aapt resource value: 0x7f010052
			public const int showAsAction = 2130772050;
			
			// aapt resource value: 0x7f01005a
			public const int showDividers = 2130772058;
			
			// aapt resource value: 0x7f010093
			public const int show_pictures = 2130772115;
			
			// aapt resource value: 0x7f01009e
			public const int show_search_box = 2130772126;
			
			// aapt resource value: 0x7f010095
			public const int show_title_bar = 2130772117;
			
			// aapt resource value: 0x7f01005d
			public const int spinnerDropDownItemStyle = 2130772061;
			
			// aapt resource value: 0x7f010057
			public const int spinnerMode = 2130772055;
			
			// aapt resource value: 0x7f01005c
			public const int spinnerStyle = 2130772060;
			
			// aapt resource value: 0x7f01002e
			public const int subtitle = 2130772014;
			
			// aapt resource value: 0x7f010030
			public const int subtitleTextStyle = 2130772016;
			
			// aapt resource value: 0x7f010072
			public const int textAllCaps = 2130772082;
			
			// aapt resource value: 0x7f010019
			public const int textAppearanceLargePopupMenu = 2130771993;
			
			// aapt resource value: 0x7f010028
			public const int textAppearanceListItem = 2130772008;
			
			// aapt resource value: 0x7f010029
			public const int textAppearanceListItemSmall = 2130772009;
			
			// aapt resource value: 0x7f01006c
			public const int textAppearanceSearchResultSubtitle = 2130772076;
			
			// aapt resource value: 0x7f01006b
			public const int textAppearanceSearchResultTitle = 2130772075;
			
			// aapt resource value: 0x7f01001a
			public const int textAppearanceSmallPopupMenu = 2130771994;
			
			// aapt resource value: 0x7f01006d
			public const int textColorSearchUrl = 2130772077;
			
			// aapt resource value: 0x7f010084
			public const int theme = 2130772100;
			
			// aapt resource value: 0x7f01002a
			public const int title = 2130772010;
			
			// aapt resource value: 0x7f01002f
			public const int titleTextStyle = 2130772015;
			
			// aapt resource value: 0x7f010098
			public const int title_bar_background = 2130772120;
			
			// aapt resource value: 0x7f010096
			public const int title_text = 2130772118;
			
			// aapt resource value: 0x7f01007c
			public const int uiCompass = 2130772092;
			
			// aapt resource value: 0x7f01007d
			public const int uiRotateGestures = 2130772093;
			
			// aapt resource value: 0x7f01007e
			public const int uiScrollGestures = 2130772094;
			
			// aapt resource value: 0x7f01007f
			public const int uiTiltGestures = 2130772095;
			
			// aapt resource value: 0x7f010080
			public const int uiZoomControls = 2130772096;
			
			// aapt resource value: 0x7f010081
			public const int uiZoomGestures = 2130772097;
			
			// aapt resource value: 0x7f010082
			public const int useViewLifecycle = 2130772098;
			
			// aapt resource value: 0x7f010005
			public const int windowActionBar = 2130771973;
			
			// aapt resource value: 0x7f010006
			public const int windowActionBarOverlay = 2130771974;
			
			// aapt resource value: 0x7f01000b
			public const int windowFixedHeightMajor = 2130771979;
			
			// aapt resource value: 0x7f010009
			public const int windowFixedHeightMinor = 2130771977;
			
			// aapt resource value: 0x7f010008
			public const int windowFixedWidthMajor = 2130771976;
			
			// aapt resource value: 0x7f01000a
			public const int windowFixedWidthMinor = 2130771978;
			
			// aapt resource value: 0x7f010007
			public const int windowSplitActionBar = 2130771975;
			
			// aapt resource value: 0x7f010083
			public const int zOrderOnTop = 2130772099;
			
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
			// aapt resource value: 0x7f070000
			public const int abc_action_bar_embed_tabs_pre_jb = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int abc_action_bar_expanded_action_views_exclusive = 2131165185;
			
			// aapt resource value: 0x7f070005
			public const int abc_config_actionMenuItemAllCaps = 2131165189;
			
			// aapt resource value: 0x7f070004
			public const int abc_config_allowActionMenuItemTextWithIcon = 2131165188;
			
			// aapt resource value: 0x7f070003
			public const int abc_config_showMenuShortcutsWhenKeyboardPresent = 2131165187;
			
			// aapt resource value: 0x7f070002
			public const int abc_split_action_bar_is_narrow = 2131165186;
			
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
			// aapt resource value: 0x7f080025
			public const int abc_search_url_text_holo = 2131230757;
			
			// aapt resource value: 0x7f080000
			public const int abc_search_url_text_normal = 2131230720;
			
			// aapt resource value: 0x7f080002
			public const int abc_search_url_text_pressed = 2131230722;
			
			// aapt resource value: 0x7f080001
			public const int abc_search_url_text_selected = 2131230721;
			
			// aapt resource value: 0x7f080023
			public const int black = 2131230755;
			
			// aapt resource value: 0x7f08001c
			public const int com_facebook_blue = 2131230748;
			
			// aapt resource value: 0x7f080020
			public const int com_facebook_loginview_text_color = 2131230752;
			
			// aapt resource value: 0x7f08001a
			public const int com_facebook_picker_search_bar_background = 2131230746;
			
			// aapt resource value: 0x7f08001b
			public const int com_facebook_picker_search_bar_text = 2131230747;
			
			// aapt resource value: 0x7f08001e
			public const int com_facebook_usersettingsfragment_connected_shadow_color = 2131230750;
			
			// aapt resource value: 0x7f08001d
			public const int com_facebook_usersettingsfragment_connected_text_color = 2131230749;
			
			// aapt resource value: 0x7f08001f
			public const int com_facebook_usersettingsfragment_not_connected_text_color = 2131230751;
			
			// aapt resource value: 0x7f08000c
			public const int common_action_bar_splitter = 2131230732;
			
			// aapt resource value: 0x7f080003
			public const int common_signin_btn_dark_text_default = 2131230723;
			
			// aapt resource value: 0x7f080005
			public const int common_signin_btn_dark_text_disabled = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int common_signin_btn_dark_text_focused = 2131230726;
			
			// aapt resource value: 0x7f080004
			public const int common_signin_btn_dark_text_pressed = 2131230724;
			
			// aapt resource value: 0x7f08000b
			public const int common_signin_btn_default_background = 2131230731;
			
			// aapt resource value: 0x7f080007
			public const int common_signin_btn_light_text_default = 2131230727;
			
			// aapt resource value: 0x7f080009
			public const int common_signin_btn_light_text_disabled = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int common_signin_btn_light_text_focused = 2131230730;
			
			// aapt resource value: 0x7f080008
			public const int common_signin_btn_light_text_pressed = 2131230728;
			
			// aapt resource value: 0x7f080026
			public const int common_signin_btn_text_dark = 2131230758;
			
			// aapt resource value: 0x7f080027
			public const int common_signin_btn_text_light = 2131230759;
			
			// aapt resource value: 0x7f080021
			public const int grey = 2131230753;
			
			// aapt resource value: 0x7f080022
			public const int lightGrey = 2131230754;
			
			// aapt resource value: 0x7f080012
			public const int wallet_bright_foreground_disabled_holo_light = 2131230738;
			
			// aapt resource value: 0x7f08000d
			public const int wallet_bright_foreground_holo_dark = 2131230733;
			
			// aapt resource value: 0x7f080013
			public const int wallet_bright_foreground_holo_light = 2131230739;
			
			// aapt resource value: 0x7f08000f
			public const int wallet_dim_foreground_disabled_holo_dark = 2131230735;
			
			// aapt resource value: 0x7f08000e
			public const int wallet_dim_foreground_holo_dark = 2131230734;
			
			// aapt resource value: 0x7f080011
			public const int wallet_dim_foreground_inverse_disabled_holo_dark = 2131230737;
			
			// aapt resource value: 0x7f080010
			public const int wallet_dim_foreground_inverse_holo_dark = 2131230736;
			
			// aapt resource value: 0x7f080017
			public const int wallet_highlighted_text_holo_dark = 2131230743;
			
			// aapt resource value: 0x7f080016
			public const int wallet_highlighted_text_holo_light = 2131230742;
			
			// aapt resource value: 0x7f080015
			public const int wallet_hint_foreground_holo_dark = 2131230741;
			
			// aapt resource value: 0x7f080014
			public const int wallet_hint_foreground_holo_light = 2131230740;
			
			// aapt resource value: 0x7f080018
			public const int wallet_holo_blue_light = 2131230744;
			
			// aapt resource value: 0x7f080019
			public const int wallet_link_text_light = 2131230745;
			
			// aapt resource value: 0x7f080028
			public const int wallet_primary_text_holo_light = 2131230760;
			
			// aapt resource value: 0x7f080029
			public const int wallet_secondary_text_holo_dark = 2131230761;
			
			// aapt resource value: 0x7f080024
			public const int white = 2131230756;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Dimension
		{
			// aapt resource value: 0x7f090002
			public const int abc_action_bar_default_height = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int abc_action_bar_icon_vertical_padding = 2131296259;
			
			// aapt resource value: 0x7f09000a
			public const int abc_action_bar_progress_bar_size = 2131296266;
			
			// aapt resource value: 0x7f090009
			public const int abc_action_bar_stacked_max_height = 2131296265;
			
			// aapt resource value: 0x7f090001
			public const int abc_action_bar_stacked_tab_max_width = 2131296257;
			
			// aapt resource value: 0x7f090007
			public const int abc_action_bar_subtitle_bottom_margin = 2131296263;
			
			// aapt resource value: 0x7f090005
			public const int abc_action_bar_subtitle_text_size = 2131296261;
			
			// aapt resource value: 0x7f090006
			public const int abc_action_bar_subtitle_top_margin = 2131296262;
			
			// aapt resource value: 0x7f090004
			public const int abc_action_bar_title_text_size = 2131296260;
			
			// aapt resource value: 0x7f090008
			public const int abc_action_button_min_width = 2131296264;
			
			// aapt resource value: 0x7f090000
			public const int abc_config_prefDialogWidth = 2131296256;
			
			// aapt resource value: 0x7f090010
			public const int abc_dropdownitem_icon_width = 2131296272;
			
			// aapt resource value: 0x7f09000e
			public const int abc_dropdownitem_text_padding_left = 2131296270;
			
			// aapt resource value: 0x7f09000f
			public const int abc_dropdownitem_text_padding_right = 2131296271;
			
			// aapt resource value: 0x7f09000b
			public const int abc_panel_menu_list_width = 2131296267;
			
			// aapt resource value: 0x7f09000d
			public const int abc_search_view_preferred_width = 2131296269;
			
			// aapt resource value: 0x7f09000c
			public const int abc_search_view_text_min_width = 2131296268;
			
			// aapt resource value: 0x7f09001d
			public const int com_facebook_loginview_compound_drawable_padding = 2131296285;
			
			// aapt resource value: 0x7f09001c
			public const int com_facebook_loginview_padding_bottom = 2131296284;
			
			// aapt resource value: 0x7f090019
			public const int com_facebook_loginview_padding_left = 2131296281;
			
			// aapt resource value: 0x7f09001a
			public const int com_facebook_loginview_padding_right = 2131296282;
			
			// aapt resource value: 0x7f09001b
			public const int com_facebook_loginview_padding_top = 2131296283;
			
			// aapt resource value: 0x7f09001e
			public const int com_facebook_loginview_text_size = 2131296286;
			
			// aapt resource value: 0x7f090016
			public const int com_facebook_picker_divider_width = 2131296278;
			
			// aapt resource value: 0x7f090015
			public const int com_facebook_picker_place_image_size = 2131296277;
			
			// aapt resource value: 0x7f090021
			public const int com_facebook_profilepictureview_preset_size_large = 2131296289;
			
			// aapt resource value: 0x7f090020
			public const int com_facebook_profilepictureview_preset_size_normal = 2131296288;
			
			// aapt resource value: 0x7f09001f
			public const int com_facebook_profilepictureview_preset_size_small = 2131296287;
			
			// aapt resource value: 0x7f090022
			public const int com_facebook_tooltip_horizontal_padding = 2131296290;
			
			// aapt resource value: 0x7f090018
			public const int com_facebook_usersettingsfragment_profile_picture_height = 2131296280;
			
			// aapt resource value: 0x7f090017
			public const int com_facebook_usersettingsfragment_profile_picture_width = 2131296279;
			
			// aapt resource value: 0x7f090013
			public const int dialog_fixed_height_major = 2131296275;
			
			// aapt resource value: 0x7f090014
			public const int dialog_fixed_height_minor = 2131296276;
			
			// aapt resource value: 0x7f090011
			public const int dialog_fixed_width_major = 2131296273;
			
			// aapt resource value: 0x7f090012
			public const int dialog_fixed_width_minor = 2131296274;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public partial class Drawable
		{
			// aapt resource value: 0x7f0200d9
			public const int aaAppHelpBlue = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int aaFacebook = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int aaHelpBlue = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int aaLauncher = 2130837724;
			
			// aapt resource value: 0x7f020000
			public const int abc_ab_bottom_solid_dark_holo = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int abc_ab_bottom_solid_light_holo = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int abc_ab_bottom_transparent_dark_holo = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int abc_ab_bottom_transparent_light_holo = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int abc_ab_share_pack_holo_dark = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int abc_ab_share_pack_holo_light = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_ab_solid_dark_holo = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_ab_solid_light_holo = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_ab_stacked_solid_dark_holo = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_ab_stacked_solid_light_holo = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_ab_stacked_transparent_dark_holo = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_ab_stacked_transparent_light_holo = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_ab_transparent_dark_holo = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_ab_transparent_light_holo = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_cab_background_bottom_holo_dark = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_cab_background_bottom_holo_light = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_cab_background_top_holo_dark = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_cab_background_top_holo_light = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_ic_ab_back_holo_dark = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_ic_ab_back_holo_light = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_ic_cab_done_holo_dark = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_ic_cab_done_holo_light = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_ic_clear = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_ic_clear_disabled = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_ic_clear_holo_light = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_clear_normal = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_ic_clear_search_api_disabled_holo_light = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_ic_clear_search_api_holo_light = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_ic_commit_search_api_holo_dark = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_ic_commit_search_api_holo_light = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_ic_go = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_ic_go_search_api_holo_light = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_ic_menu_moreoverflow_normal_holo_dark = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_ic_menu_moreoverflow_normal_holo_light = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_ic_menu_share_holo_dark = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_ic_menu_share_holo_light = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_ic_search = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_ic_search_api_holo_light = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_ic_voice_search = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_ic_voice_search_api_holo_light = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_item_background_holo_dark = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_item_background_holo_light = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_list_divider_holo_dark = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_list_divider_holo_light = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_list_focused_holo = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_list_longpressed_holo = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_list_pressed_holo_dark = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_list_pressed_holo_light = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_list_selector_background_transition_holo_dark = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_list_selector_background_transition_holo_light = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_list_selector_disabled_holo_dark = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int abc_list_selector_disabled_holo_light = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int abc_list_selector_holo_dark = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int abc_list_selector_holo_light = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int abc_menu_dropdown_panel_holo_dark = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int abc_menu_dropdown_panel_holo_light = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int abc_menu_hardkey_panel_holo_dark = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int abc_menu_hardkey_panel_holo_light = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int abc_search_dropdown_dark = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int abc_search_dropdown_light = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int abc_spinner_ab_default_holo_dark = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int abc_spinner_ab_default_holo_light = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int abc_spinner_ab_disabled_holo_dark = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int abc_spinner_ab_disabled_holo_light = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int abc_spinner_ab_focused_holo_dark = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int abc_spinner_ab_focused_holo_light = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int abc_spinner_ab_holo_dark = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int abc_spinner_ab_holo_light = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int abc_spinner_ab_pressed_holo_dark = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int abc_spinner_ab_pressed_holo_light = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int abc_tab_indicator_ab_holo = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int abc_tab_selected_focused_holo = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int abc_tab_selected_holo = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int abc_tab_selected_pressed_holo = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int abc_tab_unselected_pressed_holo = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int abc_textfield_search_default_holo_dark = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int abc_textfield_search_default_holo_light = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int abc_textfield_search_right_default_holo_dark = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int abc_textfield_search_right_default_holo_light = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int abc_textfield_search_right_selected_holo_dark = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int abc_textfield_search_right_selected_holo_light = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int abc_textfield_search_selected_holo_dark = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int abc_textfield_search_selected_holo_light = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int abc_textfield_searchview_holo_dark = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int abc_textfield_searchview_holo_light = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int abc_textfield_searchview_right_holo_dark = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int abc_textfield_searchview_right_holo_light = 2130837590;
			
			// aapt resource value: 0x7f0200dd
			public const int Ad1 = 2130837725;
			
			// aapt resource value: 0x7f020057
			public const int add = 2130837591;
			
			// aapt resource value: 0x7f0200de
			public const int addfriend = 2130837726;
			
			// aapt resource value: 0x7f020058
			public const int address17 = 2130837592;
			
			// aapt resource value: 0x7f0200df
			public const int bActivityBackButton = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int bCommission = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int blackprofiledark = 2130837729;
			
			// aapt resource value: 0x7f020059
			public const int BlankUser = 2130837593;
			
			// aapt resource value: 0x7f0200e2
			public const int bLocation = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int bMail = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int bMore = 2130837732;
			
			// aapt resource value: 0x7f02005a
			public const int book135 = 2130837594;
			
			// aapt resource value: 0x7f0200e5
			public const int bPayFare = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int bSettings = 2130837734;
			
			// aapt resource value: 0x7f02005b
			public const int buttonBlue = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int buttonGreen = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int buttonGrey = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int buttonLightBlue = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int buttonLightPurple = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int buttonPurple = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int buttonRed = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int buttonYellow = 2130837602;
			
			// aapt resource value: 0x7f0200e7
			public const int cancelIcon = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int categories = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int chat = 2130837737;
			
			// aapt resource value: 0x7f020063
			public const int chatGreen = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int chatGrey = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int checkBoxLightGrey = 2130837605;
			
			// aapt resource value: 0x7f0200ea
			public const int clear = 2130837738;
			
			// aapt resource value: 0x7f020066
			public const int close19 = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int cog1 = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int com_facebook_button_blue = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int com_facebook_button_blue_focused = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int com_facebook_button_blue_normal = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int com_facebook_button_blue_pressed = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int com_facebook_button_check = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int com_facebook_button_check_off = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int com_facebook_button_check_on = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int com_facebook_button_grey_focused = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int com_facebook_button_grey_normal = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int com_facebook_button_grey_pressed = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int com_facebook_close = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int com_facebook_inverse_icon = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int com_facebook_list_divider = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int com_facebook_list_section_header_background = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int com_facebook_loginbutton_silver = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int com_facebook_logo = 2130837623;
			
			// aapt resource value: 0x7f0200d8
			public const int com_facebook_picker_default_separator_color = 2130837720;
			
			// aapt resource value: 0x7f020078
			public const int com_facebook_picker_item_background = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int com_facebook_picker_list_focused = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int com_facebook_picker_list_longpressed = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int com_facebook_picker_list_pressed = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int com_facebook_picker_list_selector = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int com_facebook_picker_list_selector_background_transition = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int com_facebook_picker_list_selector_disabled = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int com_facebook_picker_magnifier = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int com_facebook_picker_top_button = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int com_facebook_place_default_icon = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int com_facebook_profile_default_icon = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int com_facebook_profile_picture_blank_portrait = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int com_facebook_profile_picture_blank_square = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int com_facebook_tooltip_black_background = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int com_facebook_tooltip_black_bottomnub = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int com_facebook_tooltip_black_topnub = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int com_facebook_tooltip_black_xout = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int com_facebook_tooltip_blue_background = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int com_facebook_tooltip_blue_bottomnub = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int com_facebook_tooltip_blue_topnub = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int com_facebook_tooltip_blue_xout = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int com_facebook_top_background = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int com_facebook_top_button = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int com_facebook_usersettingsfragment_background_gradient = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int common_signin_btn_icon_dark = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int common_signin_btn_icon_disabled_dark = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int common_signin_btn_icon_disabled_focus_dark = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int common_signin_btn_icon_disabled_focus_light = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int common_signin_btn_icon_disabled_light = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int common_signin_btn_icon_focus_dark = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int common_signin_btn_icon_focus_light = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int common_signin_btn_icon_light = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int common_signin_btn_icon_normal_dark = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int common_signin_btn_icon_normal_light = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int common_signin_btn_icon_pressed_dark = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int common_signin_btn_icon_pressed_light = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int common_signin_btn_text_dark = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int common_signin_btn_text_disabled_dark = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int common_signin_btn_text_disabled_focus_dark = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int common_signin_btn_text_disabled_focus_light = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int common_signin_btn_text_disabled_light = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int common_signin_btn_text_focus_dark = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int common_signin_btn_text_focus_light = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int common_signin_btn_text_light = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int common_signin_btn_text_normal_dark = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int common_signin_btn_text_normal_light = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int common_signin_btn_text_pressed_dark = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int common_signin_btn_text_pressed_light = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int editTextLightGrey = 2130837672;
			
			// aapt resource value: 0x7f0200eb
			public const int facebook = 2130837739;
			
			// aapt resource value: 0x7f0200a9
			public const int Facebook24 = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int forward18 = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int friendit_logo_512x512 = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int frienditlogo24 = 2130837676;
			
			// aapt resource value: 0x7f0200ec
			public const int gallery = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int gear = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int gif1028 = 2130837742;
			
			// aapt resource value: 0x7f0200ef
			public const int gif1053 = 2130837743;
			
			// aapt resource value: 0x7f0200ad
			public const int hand32 = 2130837677;
			
			// aapt resource value: 0x7f0200f0
			public const int help = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int ic_action_location_found = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int ic_menu_chat_dark = 2130837746;
			
			// aapt resource value: 0x7f0200ae
			public const int ic_plusone_medium_off_client = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int ic_plusone_small_off_client = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int ic_plusone_standard_off_client = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int ic_plusone_tall_off_client = 2130837681;
			
			// aapt resource value: 0x7f0200f3
			public const int Icon = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int info = 2130837748;
			
			// aapt resource value: 0x7f0200b2
			public const int international3 = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int light59 = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int logo2_120 = 2130837684;
			
			// aapt resource value: 0x7f0200f5
			public const int logoBack = 2130837749;
			
			// aapt resource value: 0x7f0200b5
			public const int magnifyingglass29 = 2130837685;
			
			// aapt resource value: 0x7f0200f6
			public const int matches_plain = 2130837750;
			
			// aapt resource value: 0x7f0200b6
			public const int mr_ic_audio_vol = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int mr_ic_media_route_connecting_holo_dark = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int mr_ic_media_route_connecting_holo_light = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int mr_ic_media_route_disabled_holo_dark = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int mr_ic_media_route_disabled_holo_light = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int mr_ic_media_route_holo_dark = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int mr_ic_media_route_holo_light = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int mr_ic_media_route_off_holo_dark = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int mr_ic_media_route_off_holo_light = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int mr_ic_media_route_on_0_holo_dark = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int mr_ic_media_route_on_0_holo_light = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int mr_ic_media_route_on_1_holo_dark = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int mr_ic_media_route_on_1_holo_light = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int mr_ic_media_route_on_2_holo_dark = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int mr_ic_media_route_on_2_holo_light = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int mr_ic_media_route_on_holo_dark = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int mr_ic_media_route_on_holo_light = 2130837702;
			
			// aapt resource value: 0x7f0200f7
			public const int msgBubbleLeft = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int msgBubbleRight = 2130837752;
			
			// aapt resource value: 0x7f0200c7
			public const int no = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int onew53 = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int onew54 = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int plusw24 = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int powered_by_google_dark = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int powered_by_google_light = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int powerw43 = 2130837709;
			
			// aapt resource value: 0x7f0200f9
			public const int profile = 2130837753;
			
			// aapt resource value: 0x7f0200ce
			public const int questionw34 = 2130837710;
			
			// aapt resource value: 0x7f0200fa
			public const int redquestionmark = 2130837754;
			
			// aapt resource value: 0x7f0200cf
			public const int refresh62 = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int removew9 = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int skip = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int smartphonew11 = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int socialnetwork14 = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int speechw58 = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int squares36 = 2130837717;
			
			// aapt resource value: 0x7f0200fb
			public const int starIconWhite = 2130837755;
			
			// aapt resource value: 0x7f0200d6
			public const int switchw19 = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int thickw10 = 2130837719;
			
			// aapt resource value: 0x7f0200fc
			public const int trashCanIcon = 2130837756;
			
			// aapt resource value: 0x7f0200fd
			public const int updatephoto = 2130837757;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			// aapt resource value: 0x7f0b0030
			public const int action_bar = 2131427376;
			
			// aapt resource value: 0x7f0b0001
			public const int action_bar_activity_content = 2131427329;
			
			// aapt resource value: 0x7f0b002f
			public const int action_bar_container = 2131427375;
			
			// aapt resource value: 0x7f0b0033
			public const int action_bar_overlay_layout = 2131427379;
			
			// aapt resource value: 0x7f0b002e
			public const int action_bar_root = 2131427374;
			
			// aapt resource value: 0x7f0b0037
			public const int action_bar_subtitle = 2131427383;
			
			// aapt resource value: 0x7f0b0036
			public const int action_bar_title = 2131427382;
			
			// aapt resource value: 0x7f0b0031
			public const int action_context_bar = 2131427377;
			
			// aapt resource value: 0x7f0b0002
			public const int action_menu_divider = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int action_menu_presenter = 2131427331;
			
			// aapt resource value: 0x7f0b0038
			public const int action_mode_close_button = 2131427384;
			
			// aapt resource value: 0x7f0b0039
			public const int activity_chooser_view_content = 2131427385;
			
			// aapt resource value: 0x7f0b00e6
			public const int activity_friendit_login = 2131427558;
			
			// aapt resource value: 0x7f0b00e7
			public const int adLayout = 2131427559;
			
			// aapt resource value: 0x7f0b00e8
			public const int adsParent = 2131427560;
			
			// aapt resource value: 0x7f0b000f
			public const int always = 2131427343;
			
			// aapt resource value: 0x7f0b00b2
			public const int backgroundImageView = 2131427506;
			
			// aapt resource value: 0x7f0b00e9
			public const int bannerAdView = 2131427561;
			
			// aapt resource value: 0x7f0b00ea
			public const int bannerContainer = 2131427562;
			
			// aapt resource value: 0x7f0b00eb
			public const int bannerLayout = 2131427563;
			
			// aapt resource value: 0x7f0b00ec
			public const int bannerSpot = 2131427564;
			
			// aapt resource value: 0x7f0b0016
			public const int beginning = 2131427350;
			
			// aapt resource value: 0x7f0b0026
			public const int book_now = 2131427366;
			
			// aapt resource value: 0x7f0b00ed
			public const int btnBack = 2131427565;
			
			// aapt resource value: 0x7f0b00ee
			public const int btnCancelCategoryActivity = 2131427566;
			
			// aapt resource value: 0x7f0b00ef
			public const int btnCommission = 2131427567;
			
			// aapt resource value: 0x7f0b00f0
			public const int btnCurrentFarePayout = 2131427568;
			
			// aapt resource value: 0x7f0b00f1
			public const int btnMessages = 2131427569;
			
			// aapt resource value: 0x7f0b00f2
			public const int btnMore = 2131427570;
			
			// aapt resource value: 0x7f0b00f3
			public const int btnPayfare = 2131427571;
			
			// aapt resource value: 0x7f0b00f4
			public const int btnQueue = 2131427572;
			
			// aapt resource value: 0x7f0b00f5
			public const int btnSettings = 2131427573;
			
			// aapt resource value: 0x7f0b00a9
			public const int buttonCreate = 2131427497;
			
			// aapt resource value: 0x7f0b00de
			public const int buttonEditAccount = 2131427550;
			
			// aapt resource value: 0x7f0b00df
			public const int buttonEditCategories = 2131427551;
			
			// aapt resource value: 0x7f0b00e1
			public const int buttonEnableHelp = 2131427553;
			
			// aapt resource value: 0x7f0b0138
			public const int buttonFaq = 2131427640;
			
			// aapt resource value: 0x7f0b00a8
			public const int buttonForgot = 2131427496;
			
			// aapt resource value: 0x7f0b00e0
			public const int buttonGeoEnabled = 2131427552;
			
			// aapt resource value: 0x7f0b00b4
			public const int buttonLoginFacebook = 2131427508;
			
			// aapt resource value: 0x7f0b00b5
			public const int buttonLoginFriendit = 2131427509;
			
			// aapt resource value: 0x7f0b0139
			public const int buttonLogOut = 2131427641;
			
			// aapt resource value: 0x7f0b009a
			public const int buttonPhoto1 = 2131427482;
			
			// aapt resource value: 0x7f0b009c
			public const int buttonPhoto2 = 2131427484;
			
			// aapt resource value: 0x7f0b009e
			public const int buttonPhoto3 = 2131427486;
			
			// aapt resource value: 0x7f0b00a0
			public const int buttonPhoto4 = 2131427488;
			
			// aapt resource value: 0x7f0b00a2
			public const int buttonPhoto5 = 2131427490;
			
			// aapt resource value: 0x7f0b00e2
			public const int buttonRemoveAds = 2131427554;
			
			// aapt resource value: 0x7f0b00d5
			public const int buttonReport = 2131427541;
			
			// aapt resource value: 0x7f0b00e3
			public const int buttonRestore = 2131427555;
			
			// aapt resource value: 0x7f0b00bd
			public const int buttonSendMessage = 2131427517;
			
			// aapt resource value: 0x7f0b00a5
			public const int buttonSubmit = 2131427493;
			
			// aapt resource value: 0x7f0b013a
			public const int buttonSuggestions = 2131427642;
			
			// aapt resource value: 0x7f0b00dd
			public const int buttonViewAccount = 2131427549;
			
			// aapt resource value: 0x7f0b0022
			public const int buyButton = 2131427362;
			
			// aapt resource value: 0x7f0b0027
			public const int buy_now = 2131427367;
			
			// aapt resource value: 0x7f0b0028
			public const int buy_with_google = 2131427368;
			
			// aapt resource value: 0x7f0b00f6
			public const int Captcha = 2131427574;
			
			// aapt resource value: 0x7f0b0068
			public const int categoryItemCheckBox = 2131427432;
			
			// aapt resource value: 0x7f0b0069
			public const int categoryItemTextView = 2131427433;
			
			// aapt resource value: 0x7f0b00f7
			public const int categoryListView = 2131427575;
			
			// aapt resource value: 0x7f0b00db
			public const int checkBoxAutoAdd = 2131427547;
			
			// aapt resource value: 0x7f0b00dc
			public const int checkBoxDisableAccount = 2131427548;
			
			// aapt resource value: 0x7f0b0041
			public const int checkbox = 2131427393;
			
			// aapt resource value: 0x7f0b0029
			public const int classic = 2131427369;
			
			// aapt resource value: 0x7f0b0010
			public const int collapseActionView = 2131427344;
			
			// aapt resource value: 0x7f0b007c
			public const int com_facebook_body_frame = 2131427452;
			
			// aapt resource value: 0x7f0b007e
			public const int com_facebook_button_xout = 2131427454;
			
			// aapt resource value: 0x7f0b006c
			public const int com_facebook_login_activity_progress_bar = 2131427436;
			
			// aapt resource value: 0x7f0b006b
			public const int com_facebook_picker_activity_circle = 2131427435;
			
			// aapt resource value: 0x7f0b006e
			public const int com_facebook_picker_checkbox = 2131427438;
			
			// aapt resource value: 0x7f0b0072
			public const int com_facebook_picker_checkbox_stub = 2131427442;
			
			// aapt resource value: 0x7f0b0076
			public const int com_facebook_picker_divider = 2131427446;
			
			// aapt resource value: 0x7f0b0075
			public const int com_facebook_picker_done_button = 2131427445;
			
			// aapt resource value: 0x7f0b006f
			public const int com_facebook_picker_image = 2131427439;
			
			// aapt resource value: 0x7f0b0073
			public const int com_facebook_picker_list_section_header = 2131427443;
			
			// aapt resource value: 0x7f0b006a
			public const int com_facebook_picker_list_view = 2131427434;
			
			// aapt resource value: 0x7f0b0070
			public const int com_facebook_picker_profile_pic_stub = 2131427440;
			
			// aapt resource value: 0x7f0b006d
			public const int com_facebook_picker_row_activity_circle = 2131427437;
			
			// aapt resource value: 0x7f0b007b
			public const int com_facebook_picker_search_text = 2131427451;
			
			// aapt resource value: 0x7f0b0071
			public const int com_facebook_picker_title = 2131427441;
			
			// aapt resource value: 0x7f0b0078
			public const int com_facebook_picker_title_bar = 2131427448;
			
			// aapt resource value: 0x7f0b0077
			public const int com_facebook_picker_title_bar_stub = 2131427447;
			
			// aapt resource value: 0x7f0b0074
			public const int com_facebook_picker_top_bar = 2131427444;
			
			// aapt resource value: 0x7f0b007a
			public const int com_facebook_search_bar_view = 2131427450;
			
			// aapt resource value: 0x7f0b0080
			public const int com_facebook_tooltip_bubble_view_bottom_pointer = 2131427456;
			
			// aapt resource value: 0x7f0b007f
			public const int com_facebook_tooltip_bubble_view_text_body = 2131427455;
			
			// aapt resource value: 0x7f0b007d
			public const int com_facebook_tooltip_bubble_view_top_pointer = 2131427453;
			
			// aapt resource value: 0x7f0b0083
			public const int com_facebook_usersettingsfragment_login_button = 2131427459;
			
			// aapt resource value: 0x7f0b0081
			public const int com_facebook_usersettingsfragment_logo_image = 2131427457;
			
			// aapt resource value: 0x7f0b0082
			public const int com_facebook_usersettingsfragment_profile_name = 2131427458;
			
			// aapt resource value: 0x7f0b00f8
			public const int conversationListView = 2131427576;
			
			// aapt resource value: 0x7f0b00f9
			public const int CreateButton = 2131427577;
			
			// aapt resource value: 0x7f0b00fa
			public const int CreateLoginInsertLayout = 2131427578;
			
			// aapt resource value: 0x7f0b00fb
			public const int CreateLoginLayout = 2131427579;
			
			// aapt resource value: 0x7f0b00fc
			public const int custom_navigationbar_label = 2131427580;
			
			// aapt resource value: 0x7f0b0097
			public const int dateDisplay = 2131427479;
			
			// aapt resource value: 0x7f0b003c
			public const int default_activity_button = 2131427388;
			
			// aapt resource value: 0x7f0b00fd
			public const int deleteButton = 2131427581;
			
			// aapt resource value: 0x7f0b0014
			public const int dialog = 2131427348;
			
			// aapt resource value: 0x7f0b0009
			public const int disableHome = 2131427337;
			
			// aapt resource value: 0x7f0b0015
			public const int dropdown = 2131427349;
			
			// aapt resource value: 0x7f0b0044
			public const int edit_query = 2131427396;
			
			// aapt resource value: 0x7f0b00fe
			public const int editCaptcha = 2131427582;
			
			// aapt resource value: 0x7f0b005d
			public const int editTextAgeFrom = 2131427421;
			
			// aapt resource value: 0x7f0b005f
			public const int editTextAgeTo = 2131427423;
			
			// aapt resource value: 0x7f0b0092
			public const int editTextBlurb = 2131427474;
			
			// aapt resource value: 0x7f0b00a4
			public const int editTextCaptcha = 2131427492;
			
			// aapt resource value: 0x7f0b008c
			public const int editTextCity = 2131427468;
			
			// aapt resource value: 0x7f0b008a
			public const int editTextConfirm = 2131427466;
			
			// aapt resource value: 0x7f0b0088
			public const int editTextConfirmEmail = 2131427464;
			
			// aapt resource value: 0x7f0b00ff
			public const int editTextEmail = 2131427583;
			
			// aapt resource value: 0x7f0b0061
			public const int editTextFirst = 2131427425;
			
			// aapt resource value: 0x7f0b0063
			public const int editTextLast = 2131427427;
			
			// aapt resource value: 0x7f0b005b
			public const int editTextLocation = 2131427419;
			
			// aapt resource value: 0x7f0b00bf
			public const int editTextMessage = 2131427519;
			
			// aapt resource value: 0x7f0b0086
			public const int editTextName = 2131427462;
			
			// aapt resource value: 0x7f0b0089
			public const int editTextPassword = 2131427465;
			
			// aapt resource value: 0x7f0b0100
			public const int editTextPasswordConfirm = 2131427584;
			
			// aapt resource value: 0x7f0b0090
			public const int editTextZip = 2131427472;
			
			// aapt resource value: 0x7f0b0101
			public const int EmailEditText = 2131427585;
			
			// aapt resource value: 0x7f0b0017
			public const int end = 2131427351;
			
			// aapt resource value: 0x7f0b003a
			public const int expand_activities_button = 2131427386;
			
			// aapt resource value: 0x7f0b0040
			public const int expanded_menu = 2131427392;
			
			// aapt resource value: 0x7f0b0102
			public const int facebookBtn = 2131427586;
			
			// aapt resource value: 0x7f0b0103
			public const int FacebookButton = 2131427587;
			
			// aapt resource value: 0x7f0b0104
			public const int fareLeftButton = 2131427588;
			
			// aapt resource value: 0x7f0b0105
			public const int fl_map = 2131427589;
			
			// aapt resource value: 0x7f0b0106
			public const int ForgotPasswordButton = 2131427590;
			
			// aapt resource value: 0x7f0b00d6
			public const int frameLayoutProspectMap = 2131427542;
			
			// aapt resource value: 0x7f0b0107
			public const int frienditBtn = 2131427591;
			
			// aapt resource value: 0x7f0b00b3
			public const int frienditImageView = 2131427507;
			
			// aapt resource value: 0x7f0b0108
			public const int GalleryButton = 2131427592;
			
			// aapt resource value: 0x7f0b0109
			public const int Gps = 2131427593;
			
			// aapt resource value: 0x7f0b002a
			public const int grayscale = 2131427370;
			
			// aapt resource value: 0x7f0b010a
			public const int gridview = 2131427594;
			
			// aapt resource value: 0x7f0b010b
			public const int HeaderText = 2131427595;
			
			// aapt resource value: 0x7f0b010c
			public const int headerText = 2131427596;
			
			// aapt resource value: 0x7f0b001d
			public const int holo_dark = 2131427357;
			
			// aapt resource value: 0x7f0b001e
			public const int holo_light = 2131427358;
			
			// aapt resource value: 0x7f0b0000
			public const int home = 2131427328;
			
			// aapt resource value: 0x7f0b000a
			public const int homeAsUp = 2131427338;
			
			// aapt resource value: 0x7f0b001a
			public const int hybrid = 2131427354;
			
			// aapt resource value: 0x7f0b010d
			public const int ibClearCategories = 2131427597;
			
			// aapt resource value: 0x7f0b003e
			public const int icon = 2131427390;
			
			// aapt resource value: 0x7f0b0011
			public const int ifRoom = 2131427345;
			
			// aapt resource value: 0x7f0b003b
			public const int image = 2131427387;
			
			// aapt resource value: 0x7f0b00b0
			public const int imageButtonAdd = 2131427504;
			
			// aapt resource value: 0x7f0b0066
			public const int imageButtonBlock = 2131427430;
			
			// aapt resource value: 0x7f0b00c7
			public const int imageButtonFacebook = 2131427527;
			
			// aapt resource value: 0x7f0b0052
			public const int imageButtonMatches = 2131427410;
			
			// aapt resource value: 0x7f0b00af
			public const int imageButtonNudge = 2131427503;
			
			// aapt resource value: 0x7f0b00c6
			public const int imageButtonPhone = 2131427526;
			
			// aapt resource value: 0x7f0b0053
			public const int imageButtonProspects = 2131427411;
			
			// aapt resource value: 0x7f0b00cb
			public const int imageButtonReverse = 2131427531;
			
			// aapt resource value: 0x7f0b0054
			public const int imageButtonSearchForCategories = 2131427412;
			
			// aapt resource value: 0x7f0b0055
			public const int imageButtonSettings = 2131427413;
			
			// aapt resource value: 0x7f0b0065
			public const int imageButtonSkip = 2131427429;
			
			// aapt resource value: 0x7f0b010e
			public const int ImagePhotoViewScreen = 2131427598;
			
			// aapt resource value: 0x7f0b0099
			public const int imageView1 = 2131427481;
			
			// aapt resource value: 0x7f0b009b
			public const int imageView2 = 2131427483;
			
			// aapt resource value: 0x7f0b009d
			public const int imageView3 = 2131427485;
			
			// aapt resource value: 0x7f0b009f
			public const int imageView4 = 2131427487;
			
			// aapt resource value: 0x7f0b00a1
			public const int imageView5 = 2131427489;
			
			// aapt resource value: 0x7f0b00b8
			public const int imageViewMatchesEnvelope = 2131427512;
			
			// aapt resource value: 0x7f0b00b9
			public const int imageViewMatchesGeoEnable = 2131427513;
			
			// aapt resource value: 0x7f0b00b6
			public const int imageViewMatchesPhoto = 2131427510;
			
			// aapt resource value: 0x7f0b00ba
			public const int imageViewMatchesProfile = 2131427514;
			
			// aapt resource value: 0x7f0b00c8
			public const int imageViewPhoto = 2131427528;
			
			// aapt resource value: 0x7f0b00ac
			public const int intercept_suggestion_comment = 2131427500;
			
			// aapt resource value: 0x7f0b00ad
			public const int intercept_suggestion_done = 2131427501;
			
			// aapt resource value: 0x7f0b00aa
			public const int intercept_suggestion_header = 2131427498;
			
			// aapt resource value: 0x7f0b00ab
			public const int intercept_suggestion_id = 2131427499;
			
			// aapt resource value: 0x7f0b002c
			public const int large = 2131427372;
			
			// aapt resource value: 0x7f0b010f
			public const int lblTitle = 2131427599;
			
			// aapt resource value: 0x7f0b0064
			public const int linearLayoutBottomToolBar = 2131427428;
			
			// aapt resource value: 0x7f0b0058
			public const int linearLayoutListViewAds = 2131427416;
			
			// aapt resource value: 0x7f0b00bc
			public const int linearLayoutMessageAds = 2131427516;
			
			// aapt resource value: 0x7f0b0051
			public const int linearLayoutNavigationBar = 2131427409;
			
			// aapt resource value: 0x7f0b00c5
			public const int linearLayoutPhotoAds = 2131427525;
			
			// aapt resource value: 0x7f0b00ca
			public const int linearLayoutProspectAds = 2131427530;
			
			// aapt resource value: 0x7f0b00cc
			public const int linearLayoutProspectScroll = 2131427532;
			
			// aapt resource value: 0x7f0b0059
			public const int linearLayoutSearchSettings = 2131427417;
			
			// aapt resource value: 0x7f0b00d8
			public const int linearLayoutSettingsAds = 2131427544;
			
			// aapt resource value: 0x7f0b0056
			public const int linearLayoutTitleBar = 2131427414;
			
			// aapt resource value: 0x7f0b00b1
			public const int linearLinearLayout = 2131427505;
			
			// aapt resource value: 0x7f0b00ae
			public const int linearLinearLayoutAds = 2131427502;
			
			// aapt resource value: 0x7f0b0006
			public const int listMode = 2131427334;
			
			// aapt resource value: 0x7f0b0110
			public const int listView = 2131427600;
			
			// aapt resource value: 0x7f0b0067
			public const int listViewAds = 2131427431;
			
			// aapt resource value: 0x7f0b00be
			public const int listViewMessages = 2131427518;
			
			// aapt resource value: 0x7f0b003d
			public const int list_item = 2131427389;
			
			// aapt resource value: 0x7f0b0111
			public const int llCategoryIcons = 2131427601;
			
			// aapt resource value: 0x7f0b0112
			public const int llStandardBanner = 2131427602;
			
			// aapt resource value: 0x7f0b0113
			public const int lvCategories = 2131427603;
			
			// aapt resource value: 0x7f0b0114
			public const int lytContent = 2131427604;
			
			// aapt resource value: 0x7f0b0024
			public const int match_parent = 2131427364;
			
			// aapt resource value: 0x7f0b0115
			public const int matches_list_item_iv_chat = 2131427605;
			
			// aapt resource value: 0x7f0b0116
			public const int matches_list_item_iv_geo_enable = 2131427606;
			
			// aapt resource value: 0x7f0b0117
			public const int matches_list_item_iv_photo = 2131427607;
			
			// aapt resource value: 0x7f0b0118
			public const int matches_list_item_iv_user_profile = 2131427608;
			
			// aapt resource value: 0x7f0b0119
			public const int matches_list_item_tv_name = 2131427609;
			
			// aapt resource value: 0x7f0b011a
			public const int matchesButton = 2131427610;
			
			// aapt resource value: 0x7f0b00c3
			public const int media_route_control_frame = 2131427523;
			
			// aapt resource value: 0x7f0b00c4
			public const int media_route_disconnect_button = 2131427524;
			
			// aapt resource value: 0x7f0b00c0
			public const int media_route_list = 2131427520;
			
			// aapt resource value: 0x7f0b00c1
			public const int media_route_volume_layout = 2131427521;
			
			// aapt resource value: 0x7f0b00c2
			public const int media_route_volume_slider = 2131427522;
			
			// aapt resource value: 0x7f0b011b
			public const int MessageContent = 2131427611;
			
			// aapt resource value: 0x7f0b011c
			public const int messageEditText = 2131427612;
			
			// aapt resource value: 0x7f0b011d
			public const int messagesButton = 2131427613;
			
			// aapt resource value: 0x7f0b0018
			public const int middle = 2131427352;
			
			// aapt resource value: 0x7f0b011e
			public const int midLeftButton = 2131427614;
			
			// aapt resource value: 0x7f0b002b
			public const int monochrome = 2131427371;
			
			// aapt resource value: 0x7f0b011f
			public const int myProfileButton = 2131427615;
			
			// aapt resource value: 0x7f0b00d3
			public const int nameTextView = 2131427539;
			
			// aapt resource value: 0x7f0b0120
			public const int NavigationBack = 2131427616;
			
			// aapt resource value: 0x7f0b0121
			public const int NavigationClear = 2131427617;
			
			// aapt resource value: 0x7f0b0012
			public const int never = 2131427346;
			
			// aapt resource value: 0x7f0b0122
			public const int noDataView = 2131427618;
			
			// aapt resource value: 0x7f0b0019
			public const int none = 2131427353;
			
			// aapt resource value: 0x7f0b0007
			public const int normal = 2131427335;
			
			// aapt resource value: 0x7f0b0123
			public const int padding = 2131427619;
			
			// aapt resource value: 0x7f0b0124
			public const int page = 2131427620;
			
			// aapt resource value: 0x7f0b0125
			public const int PasswordEditText = 2131427621;
			
			// aapt resource value: 0x7f0b0126
			public const int photo1Button = 2131427622;
			
			// aapt resource value: 0x7f0b0127
			public const int photo2Button = 2131427623;
			
			// aapt resource value: 0x7f0b0128
			public const int photo3Button = 2131427624;
			
			// aapt resource value: 0x7f0b0129
			public const int photo4Button = 2131427625;
			
			// aapt resource value: 0x7f0b012a
			public const int photo5Button = 2131427626;
			
			// aapt resource value: 0x7f0b0096
			public const int pickDate = 2131427478;
			
			// aapt resource value: 0x7f0b0079
			public const int picker_subtitle = 2131427449;
			
			// aapt resource value: 0x7f0b001f
			public const int production = 2131427359;
			
			// aapt resource value: 0x7f0b012b
			public const int profilePhoto1 = 2131427627;
			
			// aapt resource value: 0x7f0b012c
			public const int profilePhoto2 = 2131427628;
			
			// aapt resource value: 0x7f0b012d
			public const int profilePhoto3 = 2131427629;
			
			// aapt resource value: 0x7f0b012e
			public const int profilePhoto4 = 2131427630;
			
			// aapt resource value: 0x7f0b012f
			public const int profilePhoto5 = 2131427631;
			
			// aapt resource value: 0x7f0b0004
			public const int progress_circular = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int progress_horizontal = 2131427333;
			
			// aapt resource value: 0x7f0b00d4
			public const int prospectAnimationImageView = 2131427540;
			
			// aapt resource value: 0x7f0b00ce
			public const int prospectImageView = 2131427534;
			
			// aapt resource value: 0x7f0b00cf
			public const int prospectImageView1 = 2131427535;
			
			// aapt resource value: 0x7f0b00d0
			public const int prospectImageView2 = 2131427536;
			
			// aapt resource value: 0x7f0b00d1
			public const int prospectImageView3 = 2131427537;
			
			// aapt resource value: 0x7f0b00d2
			public const int prospectImageView4 = 2131427538;
			
			// aapt resource value: 0x7f0b0043
			public const int radio = 2131427395;
			
			// aapt resource value: 0x7f0b0094
			public const int radioButton1 = 2131427476;
			
			// aapt resource value: 0x7f0b0095
			public const int radioButton2 = 2131427477;
			
			// aapt resource value: 0x7f0b0130
			public const int radioButtonGenderFemale = 2131427632;
			
			// aapt resource value: 0x7f0b0093
			public const int radioGroup1 = 2131427475;
			
			// aapt resource value: 0x7f0b0050
			public const int relativeLayoutBannerListView = 2131427408;
			
			// aapt resource value: 0x7f0b0085
			public const int relativeLayoutCreate = 2131427461;
			
			// aapt resource value: 0x7f0b00a7
			public const int relativeLayoutFrienditLogin = 2131427495;
			
			// aapt resource value: 0x7f0b00c9
			public const int relativeLayoutProspect = 2131427529;
			
			// aapt resource value: 0x7f0b0020
			public const int sandbox = 2131427360;
			
			// aapt resource value: 0x7f0b001b
			public const int satellite = 2131427355;
			
			// aapt resource value: 0x7f0b00a6
			public const int scrollView = 2131427494;
			
			// aapt resource value: 0x7f0b0084
			public const int scrollViewCreate = 2131427460;
			
			// aapt resource value: 0x7f0b00cd
			public const int scrollViewProspect = 2131427533;
			
			// aapt resource value: 0x7f0b0046
			public const int search_badge = 2131427398;
			
			// aapt resource value: 0x7f0b0045
			public const int search_bar = 2131427397;
			
			// aapt resource value: 0x7f0b0047
			public const int search_button = 2131427399;
			
			// aapt resource value: 0x7f0b004c
			public const int search_close_btn = 2131427404;
			
			// aapt resource value: 0x7f0b0048
			public const int search_edit_frame = 2131427400;
			
			// aapt resource value: 0x7f0b004e
			public const int search_go_btn = 2131427406;
			
			// aapt resource value: 0x7f0b0049
			public const int search_mag_icon = 2131427401;
			
			// aapt resource value: 0x7f0b004a
			public const int search_plate = 2131427402;
			
			// aapt resource value: 0x7f0b004b
			public const int search_src_text = 2131427403;
			
			// aapt resource value: 0x7f0b004f
			public const int search_voice_btn = 2131427407;
			
			// aapt resource value: 0x7f0b0023
			public const int selectionDetails = 2131427363;
			
			// aapt resource value: 0x7f0b0131
			public const int sendButton = 2131427633;
			
			// aapt resource value: 0x7f0b0132
			public const int settingsButton = 2131427634;
			
			// aapt resource value: 0x7f0b00d7
			public const int settingsLinearLayout = 2131427543;
			
			// aapt resource value: 0x7f0b00da
			public const int settingsRelativeLayout = 2131427546;
			
			// aapt resource value: 0x7f0b00d9
			public const int settingsScrollView = 2131427545;
			
			// aapt resource value: 0x7f0b0042
			public const int shortcut = 2131427394;
			
			// aapt resource value: 0x7f0b000b
			public const int showCustom = 2131427339;
			
			// aapt resource value: 0x7f0b000c
			public const int showHome = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int showTitle = 2131427341;
			
			// aapt resource value: 0x7f0b002d
			public const int small = 2131427373;
			
			// aapt resource value: 0x7f0b0133
			public const int spinnerState = 2131427635;
			
			// aapt resource value: 0x7f0b008e
			public const int spinnerStates = 2131427470;
			
			// aapt resource value: 0x7f0b0032
			public const int split_action_bar = 2131427378;
			
			// aapt resource value: 0x7f0b0021
			public const int strict_sandbox = 2131427361;
			
			// aapt resource value: 0x7f0b004d
			public const int submit_area = 2131427405;
			
			// aapt resource value: 0x7f0b0134
			public const int submitButton = 2131427636;
			
			// aapt resource value: 0x7f0b0135
			public const int SubmitLoginButton = 2131427637;
			
			// aapt resource value: 0x7f0b0008
			public const int tabMode = 2131427336;
			
			// aapt resource value: 0x7f0b0136
			public const int templatesButton = 2131427638;
			
			// aapt resource value: 0x7f0b001c
			public const int terrain = 2131427356;
			
			// aapt resource value: 0x7f0b005a
			public const int textView1 = 2131427418;
			
			// aapt resource value: 0x7f0b0087
			public const int textView1_1 = 2131427463;
			
			// aapt resource value: 0x7f0b008b
			public const int textView10 = 2131427467;
			
			// aapt resource value: 0x7f0b008f
			public const int textView11 = 2131427471;
			
			// aapt resource value: 0x7f0b005c
			public const int textView2 = 2131427420;
			
			// aapt resource value: 0x7f0b005e
			public const int textView3 = 2131427422;
			
			// aapt resource value: 0x7f0b0060
			public const int textView4 = 2131427424;
			
			// aapt resource value: 0x7f0b0062
			public const int textView5 = 2131427426;
			
			// aapt resource value: 0x7f0b0098
			public const int textView6 = 2131427480;
			
			// aapt resource value: 0x7f0b0091
			public const int textView7 = 2131427473;
			
			// aapt resource value: 0x7f0b00a3
			public const int textView8 = 2131427491;
			
			// aapt resource value: 0x7f0b008d
			public const int textView9 = 2131427469;
			
			// aapt resource value: 0x7f0b00b7
			public const int textViewMatchesName = 2131427511;
			
			// aapt resource value: 0x7f0b00bb
			public const int textViewMessageItem = 2131427515;
			
			// aapt resource value: 0x7f0b003f
			public const int title = 2131427391;
			
			// aapt resource value: 0x7f0b0137
			public const int titleLayout = 2131427639;
			
			// aapt resource value: 0x7f0b0057
			public const int titleTextView = 2131427415;
			
			// aapt resource value: 0x7f0b0034
			public const int top_action_bar = 2131427380;
			
			// aapt resource value: 0x7f0b0035
			public const int up = 2131427381;
			
			// aapt resource value: 0x7f0b00e4
			public const int updatePhotosGridView = 2131427556;
			
			// aapt resource value: 0x7f0b000e
			public const int useLogo = 2131427342;
			
			// aapt resource value: 0x7f0b00e5
			public const int webview = 2131427557;
			
			// aapt resource value: 0x7f0b0013
			public const int withText = 2131427347;
			
			// aapt resource value: 0x7f0b0025
			public const int wrap_content = 2131427365;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Integer
		{
			// aapt resource value: 0x7f0a0000
			public const int abc_max_action_buttons = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int google_play_services_version = 2131361793;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public partial class Layout
		{
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_decor = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_decor_include = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_bar_decor_overlay = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_bar_home = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_bar_tab = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_bar_tabbar = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_action_bar_title_item = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_action_bar_view_list_nav_layout = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_action_menu_item_layout = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_action_menu_layout = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_action_mode_bar = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_action_mode_close_item = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_activity_chooser_view = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_activity_chooser_view_include = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_activity_chooser_view_list_item = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_expanded_menu_layout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_list_menu_item_checkbox = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_list_menu_item_icon = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_list_menu_item_layout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_list_menu_item_radio = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_popup_menu_item_layout = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_search_dropdown_item_icons_2line = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_search_view = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int abc_simple_decor = 2130903063;
			
			// aapt resource value: 0x7f03003c
			public const int AllowGps = 2130903100;
			
			// aapt resource value: 0x7f030018
			public const int BannerListView = 2130903064;
			
			// aapt resource value: 0x7f03003d
			public const int Categories = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int CategoriesLayout = 2130903102;
			
			// aapt resource value: 0x7f030019
			public const int CategoryItemLayout = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int com_facebook_friendpickerfragment = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int com_facebook_login_activity_layout = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int com_facebook_picker_activity_circle_row = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int com_facebook_picker_checkbox = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int com_facebook_picker_image = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int com_facebook_picker_list_row = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int com_facebook_picker_list_section_header = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int com_facebook_picker_search_box = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int com_facebook_picker_title_bar = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int com_facebook_picker_title_bar_stub = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int com_facebook_placepickerfragment = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int com_facebook_placepickerfragment_list_row = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int com_facebook_search_bar_layout = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int com_facebook_tooltip_bubble = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int com_facebook_usersettingsfragment = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int FrienditCreate = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int FrienditLogin = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int intercept_suggestion_layout = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int LinearLayout = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int LoginLayout = 2130903085;
			
			// aapt resource value: 0x7f03003f
			public const int Matches = 2130903103;
			
			// aapt resource value: 0x7f03002e
			public const int MatchesItemLayout = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int MessageItemLayout = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int MessagesLayout = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int mr_media_route_chooser_dialog = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int mr_media_route_controller_dialog = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int mr_media_route_list_item = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int PhotoLayout = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int ProspectLayout = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int SettingsLayout = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int Spinner = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int SpinnerItems = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int support_simple_spinner_dropdown_item = 2130903097;
			
			// aapt resource value: 0x7f030040
			public const int Tabbed = 2130903104;
			
			// aapt resource value: 0x7f03003a
			public const int UpdatePhotosGridView = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int WebViewLayout = 2130903099;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class String
		{
			// aapt resource value: 0x7f050049
			public const int ApplicationName = 2131034185;
			
			// aapt resource value: 0x7f050048
			public const int Hello = 2131034184;
			
			// aapt resource value: 0x7f050007
			public const int abc_action_bar_home_description = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int abc_action_bar_up_description = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int abc_action_menu_overflow_description = 2131034121;
			
			// aapt resource value: 0x7f050006
			public const int abc_action_mode_done = 2131034118;
			
			// aapt resource value: 0x7f050010
			public const int abc_activity_chooser_view_see_all = 2131034128;
			
			// aapt resource value: 0x7f05000f
			public const int abc_activitychooserview_choose_application = 2131034127;
			
			// aapt resource value: 0x7f05000c
			public const int abc_searchview_description_clear = 2131034124;
			
			// aapt resource value: 0x7f05000b
			public const int abc_searchview_description_query = 2131034123;
			
			// aapt resource value: 0x7f05000a
			public const int abc_searchview_description_search = 2131034122;
			
			// aapt resource value: 0x7f05000d
			public const int abc_searchview_description_submit = 2131034125;
			
			// aapt resource value: 0x7f05000e
			public const int abc_searchview_description_voice = 2131034126;
			
			// aapt resource value: 0x7f050012
			public const int abc_shareactionprovider_share_with = 2131034130;
			
			// aapt resource value: 0x7f050011
			public const int abc_shareactionprovider_share_with_application = 2131034129;
			
			// aapt resource value: 0x7f05004b
			public const int app_id = 2131034187;
			
			// aapt resource value: 0x7f05003d
			public const int com_facebook_choose_friends = 2131034173;
			
			// aapt resource value: 0x7f05002e
			public const int com_facebook_dialogloginactivity_ok_button = 2131034158;
			
			// aapt resource value: 0x7f050041
			public const int com_facebook_internet_permission_error_message = 2131034177;
			
			// aapt resource value: 0x7f050040
			public const int com_facebook_internet_permission_error_title = 2131034176;
			
			// aapt resource value: 0x7f05003f
			public const int com_facebook_loading = 2131034175;
			
			// aapt resource value: 0x7f050034
			public const int com_facebook_loginview_cancel_action = 2131034164;
			
			// aapt resource value: 0x7f050030
			public const int com_facebook_loginview_log_in_button = 2131034160;
			
			// aapt resource value: 0x7f050033
			public const int com_facebook_loginview_log_out_action = 2131034163;
			
			// aapt resource value: 0x7f05002f
			public const int com_facebook_loginview_log_out_button = 2131034159;
			
			// aapt resource value: 0x7f050031
			public const int com_facebook_loginview_logged_in_as = 2131034161;
			
			// aapt resource value: 0x7f050032
			public const int com_facebook_loginview_logged_in_using_facebook = 2131034162;
			
			// aapt resource value: 0x7f050035
			public const int com_facebook_logo_content_description = 2131034165;
			
			// aapt resource value: 0x7f05003e
			public const int com_facebook_nearby = 2131034174;
			
			// aapt resource value: 0x7f05003c
			public const int com_facebook_picker_done_button_text = 2131034172;
			
			// aapt resource value: 0x7f05003a
			public const int com_facebook_placepicker_subtitle_catetory_only_format = 2131034170;
			
			// aapt resource value: 0x7f050039
			public const int com_facebook_placepicker_subtitle_format = 2131034169;
			
			// aapt resource value: 0x7f05003b
			public const int com_facebook_placepicker_subtitle_were_here_only_format = 2131034171;
			
			// aapt resource value: 0x7f050044
			public const int com_facebook_requesterror_password_changed = 2131034180;
			
			// aapt resource value: 0x7f050046
			public const int com_facebook_requesterror_permissions = 2131034182;
			
			// aapt resource value: 0x7f050045
			public const int com_facebook_requesterror_reconnect = 2131034181;
			
			// aapt resource value: 0x7f050043
			public const int com_facebook_requesterror_relogin = 2131034179;
			
			// aapt resource value: 0x7f050042
			public const int com_facebook_requesterror_web_login = 2131034178;
			
			// aapt resource value: 0x7f050047
			public const int com_facebook_tooltip_default = 2131034183;
			
			// aapt resource value: 0x7f050036
			public const int com_facebook_usersettingsfragment_log_in_button = 2131034166;
			
			// aapt resource value: 0x7f050037
			public const int com_facebook_usersettingsfragment_logged_in = 2131034167;
			
			// aapt resource value: 0x7f050038
			public const int com_facebook_usersettingsfragment_not_logged_in = 2131034168;
			
			// aapt resource value: 0x7f05001e
			public const int common_google_play_services_enable_button = 2131034142;
			
			// aapt resource value: 0x7f05001d
			public const int common_google_play_services_enable_text = 2131034141;
			
			// aapt resource value: 0x7f05001c
			public const int common_google_play_services_enable_title = 2131034140;
			
			// aapt resource value: 0x7f050017
			public const int common_google_play_services_error_notification_requested_by_msg = 2131034135;
			
			// aapt resource value: 0x7f05001b
			public const int common_google_play_services_install_button = 2131034139;
			
			// aapt resource value: 0x7f050019
			public const int common_google_play_services_install_text_phone = 2131034137;
			
			// aapt resource value: 0x7f05001a
			public const int common_google_play_services_install_text_tablet = 2131034138;
			
			// aapt resource value: 0x7f050018
			public const int common_google_play_services_install_title = 2131034136;
			
			// aapt resource value: 0x7f050024
			public const int common_google_play_services_invalid_account_text = 2131034148;
			
			// aapt resource value: 0x7f050023
			public const int common_google_play_services_invalid_account_title = 2131034147;
			
			// aapt resource value: 0x7f050016
			public const int common_google_play_services_needs_enabling_title = 2131034134;
			
			// aapt resource value: 0x7f050022
			public const int common_google_play_services_network_error_text = 2131034146;
			
			// aapt resource value: 0x7f050021
			public const int common_google_play_services_network_error_title = 2131034145;
			
			// aapt resource value: 0x7f050014
			public const int common_google_play_services_notification_needs_installation_title = 2131034132;
			
			// aapt resource value: 0x7f050015
			public const int common_google_play_services_notification_needs_update_title = 2131034133;
			
			// aapt resource value: 0x7f050013
			public const int common_google_play_services_notification_ticker = 2131034131;
			
			// aapt resource value: 0x7f050025
			public const int common_google_play_services_unknown_issue = 2131034149;
			
			// aapt resource value: 0x7f050028
			public const int common_google_play_services_unsupported_date_text = 2131034152;
			
			// aapt resource value: 0x7f050027
			public const int common_google_play_services_unsupported_text = 2131034151;
			
			// aapt resource value: 0x7f050026
			public const int common_google_play_services_unsupported_title = 2131034150;
			
			// aapt resource value: 0x7f050029
			public const int common_google_play_services_update_button = 2131034153;
			
			// aapt resource value: 0x7f050020
			public const int common_google_play_services_update_text = 2131034144;
			
			// aapt resource value: 0x7f05001f
			public const int common_google_play_services_update_title = 2131034143;
			
			// aapt resource value: 0x7f05002a
			public const int common_signin_button_text = 2131034154;
			
			// aapt resource value: 0x7f05002b
			public const int common_signin_button_text_long = 2131034155;
			
			// aapt resource value: 0x7f05002d
			public const int library_name = 2131034157;
			
			// aapt resource value: 0x7f050002
			public const int mr_media_route_button_content_description = 2131034114;
			
			// aapt resource value: 0x7f050004
			public const int mr_media_route_chooser_searching = 2131034116;
			
			// aapt resource value: 0x7f050003
			public const int mr_media_route_chooser_title = 2131034115;
			
			// aapt resource value: 0x7f050005
			public const int mr_media_route_controller_disconnect = 2131034117;
			
			// aapt resource value: 0x7f050000
			public const int mr_system_route_name = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int mr_user_route_category_name = 2131034113;
			
			// aapt resource value: 0x7f05004a
			public const int states_prompt = 2131034186;
			
			// aapt resource value: 0x7f05004f
			public const int strDelete = 2131034191;
			
			// aapt resource value: 0x7f05004c
			public const int strMatches = 2131034188;
			
			// aapt resource value: 0x7f050051
			public const int strMessage = 2131034193;
			
			// aapt resource value: 0x7f050050
			public const int strProfile = 2131034192;
			
			// aapt resource value: 0x7f05004d
			public const int strProspect = 2131034189;
			
			// aapt resource value: 0x7f05004e
			public const int strSettings = 2131034190;
			
			// aapt resource value: 0x7f05002c
			public const int wallet_buy_button_place_holder = 2131034156;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			// aapt resource value: 0x7f060067
			public const int TextAppearance_AppCompat_Base_CompactMenu_Dialog = 2131099751;
			
			// aapt resource value: 0x7f060071
			public const int TextAppearance_AppCompat_Base_SearchResult = 2131099761;
			
			// aapt resource value: 0x7f060073
			public const int TextAppearance_AppCompat_Base_SearchResult_Subtitle = 2131099763;
			
			// aapt resource value: 0x7f060072
			public const int TextAppearance_AppCompat_Base_SearchResult_Title = 2131099762;
			
			// aapt resource value: 0x7f06006d
			public const int TextAppearance_AppCompat_Base_Widget_PopupMenu_Large = 2131099757;
			
			// aapt resource value: 0x7f06006e
			public const int TextAppearance_AppCompat_Base_Widget_PopupMenu_Small = 2131099758;
			
			// aapt resource value: 0x7f060074
			public const int TextAppearance_AppCompat_Light_Base_SearchResult = 2131099764;
			
			// aapt resource value: 0x7f060076
			public const int TextAppearance_AppCompat_Light_Base_SearchResult_Subtitle = 2131099766;
			
			// aapt resource value: 0x7f060075
			public const int TextAppearance_AppCompat_Light_Base_SearchResult_Title = 2131099765;
			
			// aapt resource value: 0x7f06006f
			public const int TextAppearance_AppCompat_Light_Base_Widget_PopupMenu_Large = 2131099759;
			
			// aapt resource value: 0x7f060070
			public const int TextAppearance_AppCompat_Light_Base_Widget_PopupMenu_Small = 2131099760;
			
			// aapt resource value: 0x7f060039
			public const int TextAppearance_AppCompat_Light_SearchResult_Subtitle = 2131099705;
			
			// aapt resource value: 0x7f060038
			public const int TextAppearance_AppCompat_Light_SearchResult_Title = 2131099704;
			
			// aapt resource value: 0x7f060034
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = 2131099700;
			
			// aapt resource value: 0x7f060035
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = 2131099701;
			
			// aapt resource value: 0x7f060037
			public const int TextAppearance_AppCompat_SearchResult_Subtitle = 2131099703;
			
			// aapt resource value: 0x7f060036
			public const int TextAppearance_AppCompat_SearchResult_Title = 2131099702;
			
			// aapt resource value: 0x7f06001e
			public const int TextAppearance_AppCompat_Widget_ActionBar_Menu = 2131099678;
			
			// aapt resource value: 0x7f06000a
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle = 2131099658;
			
			// aapt resource value: 0x7f06000c
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = 2131099660;
			
			// aapt resource value: 0x7f060009
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title = 2131099657;
			
			// aapt resource value: 0x7f06000b
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = 2131099659;
			
			// aapt resource value: 0x7f060022
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle = 2131099682;
			
			// aapt resource value: 0x7f060024
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse = 2131099684;
			
			// aapt resource value: 0x7f060021
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title = 2131099681;
			
			// aapt resource value: 0x7f060023
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse = 2131099683;
			
			// aapt resource value: 0x7f060058
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Menu = 2131099736;
			
			// aapt resource value: 0x7f06005a
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Subtitle = 2131099738;
			
			// aapt resource value: 0x7f06005c
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Subtitle_Inverse = 2131099740;
			
			// aapt resource value: 0x7f060059
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Title = 2131099737;
			
			// aapt resource value: 0x7f06005b
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Title_Inverse = 2131099739;
			
			// aapt resource value: 0x7f060055
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Subtitle = 2131099733;
			
			// aapt resource value: 0x7f060057
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Subtitle_Inverse = 2131099735;
			
			// aapt resource value: 0x7f060054
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Title = 2131099732;
			
			// aapt resource value: 0x7f060056
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Title_Inverse = 2131099734;
			
			// aapt resource value: 0x7f060065
			public const int TextAppearance_AppCompat_Widget_Base_DropDownItem = 2131099749;
			
			// aapt resource value: 0x7f060025
			public const int TextAppearance_AppCompat_Widget_DropDownItem = 2131099685;
			
			// aapt resource value: 0x7f060032
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Large = 2131099698;
			
			// aapt resource value: 0x7f060033
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Small = 2131099699;
			
			// aapt resource value: 0x7f060066
			public const int TextAppearance_Widget_AppCompat_Base_ExpandedMenu_Item = 2131099750;
			
			// aapt resource value: 0x7f06002c
			public const int TextAppearance_Widget_AppCompat_ExpandedMenu_Item = 2131099692;
			
			// aapt resource value: 0x7f06007b
			public const int Theme_AppCompat = 2131099771;
			
			// aapt resource value: 0x7f060087
			public const int Theme_AppCompat_Base_CompactMenu = 2131099783;
			
			// aapt resource value: 0x7f060088
			public const int Theme_AppCompat_Base_CompactMenu_Dialog = 2131099784;
			
			// aapt resource value: 0x7f060080
			public const int Theme_AppCompat_CompactMenu = 2131099776;
			
			// aapt resource value: 0x7f060081
			public const int Theme_AppCompat_CompactMenu_Dialog = 2131099777;
			
			// aapt resource value: 0x7f06007e
			public const int Theme_AppCompat_DialogWhenLarge = 2131099774;
			
			// aapt resource value: 0x7f06007c
			public const int Theme_AppCompat_Light = 2131099772;
			
			// aapt resource value: 0x7f06007d
			public const int Theme_AppCompat_Light_DarkActionBar = 2131099773;
			
			// aapt resource value: 0x7f06007f
			public const int Theme_AppCompat_Light_DialogWhenLarge = 2131099775;
			
			// aapt resource value: 0x7f060082
			public const int Theme_Base = 2131099778;
			
			// aapt resource value: 0x7f060084
			public const int Theme_Base_AppCompat = 2131099780;
			
			// aapt resource value: 0x7f06008b
			public const int Theme_Base_AppCompat_Dialog_FixedSize = 2131099787;
			
			// aapt resource value: 0x7f06008c
			public const int Theme_Base_AppCompat_Dialog_Light_FixedSize = 2131099788;
			
			// aapt resource value: 0x7f060089
			public const int Theme_Base_AppCompat_DialogWhenLarge = 2131099785;
			
			// aapt resource value: 0x7f06008d
			public const int Theme_Base_AppCompat_DialogWhenLarge_Base = 2131099789;
			
			// aapt resource value: 0x7f060085
			public const int Theme_Base_AppCompat_Light = 2131099781;
			
			// aapt resource value: 0x7f060086
			public const int Theme_Base_AppCompat_Light_DarkActionBar = 2131099782;
			
			// aapt resource value: 0x7f06008a
			public const int Theme_Base_AppCompat_Light_DialogWhenLarge = 2131099786;
			
			// aapt resource value: 0x7f06008e
			public const int Theme_Base_AppCompat_Light_DialogWhenLarge_Base = 2131099790;
			
			// aapt resource value: 0x7f060083
			public const int Theme_Base_Light = 2131099779;
			
			// aapt resource value: 0x7f06008f
			public const int Theme_IAPTheme = 2131099791;
			
			// aapt resource value: 0x7f060002
			public const int Theme_MediaRouter = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int Theme_MediaRouter_Light = 2131099651;
			
			// aapt resource value: 0x7f060092
			public const int WalletFragmentDefaultButtonTextAppearance = 2131099794;
			
			// aapt resource value: 0x7f060091
			public const int WalletFragmentDefaultDetailsHeaderTextAppearance = 2131099793;
			
			// aapt resource value: 0x7f060090
			public const int WalletFragmentDefaultDetailsTextAppearance = 2131099792;
			
			// aapt resource value: 0x7f060093
			public const int WalletFragmentDefaultStyle = 2131099795;
			
			// aapt resource value: 0x7f060004
			public const int Widget_AppCompat_ActionBar = 2131099652;
			
			// aapt resource value: 0x7f060006
			public const int Widget_AppCompat_ActionBar_Solid = 2131099654;
			
			// aapt resource value: 0x7f060015
			public const int Widget_AppCompat_ActionBar_TabBar = 2131099669;
			
			// aapt resource value: 0x7f06001b
			public const int Widget_AppCompat_ActionBar_TabText = 2131099675;
			
			// aapt resource value: 0x7f060018
			public const int Widget_AppCompat_ActionBar_TabView = 2131099672;
			
			// aapt resource value: 0x7f06000f
			public const int Widget_AppCompat_ActionButton = 2131099663;
			
			// aapt resource value: 0x7f060011
			public const int Widget_AppCompat_ActionButton_CloseMode = 2131099665;
			
			// aapt resource value: 0x7f060013
			public const int Widget_AppCompat_ActionButton_Overflow = 2131099667;
			
			// aapt resource value: 0x7f06001f
			public const int Widget_AppCompat_ActionMode = 2131099679;
			
			// aapt resource value: 0x7f06003c
			public const int Widget_AppCompat_ActivityChooserView = 2131099708;
			
			// aapt resource value: 0x7f06003a
			public const int Widget_AppCompat_AutoCompleteTextView = 2131099706;
			
			// aapt resource value: 0x7f06003e
			public const int Widget_AppCompat_Base_ActionBar = 2131099710;
			
			// aapt resource value: 0x7f060040
			public const int Widget_AppCompat_Base_ActionBar_Solid = 2131099712;
			
			// aapt resource value: 0x7f060049
			public const int Widget_AppCompat_Base_ActionBar_TabBar = 2131099721;
			
			// aapt resource value: 0x7f06004f
			public const int Widget_AppCompat_Base_ActionBar_TabText = 2131099727;
			
			// aapt resource value: 0x7f06004c
			public const int Widget_AppCompat_Base_ActionBar_TabView = 2131099724;
			
			// aapt resource value: 0x7f060043
			public const int Widget_AppCompat_Base_ActionButton = 2131099715;
			
			// aapt resource value: 0x7f060045
			public const int Widget_AppCompat_Base_ActionButton_CloseMode = 2131099717;
			
			// aapt resource value: 0x7f060047
			public const int Widget_AppCompat_Base_ActionButton_Overflow = 2131099719;
			
			// aapt resource value: 0x7f060052
			public const int Widget_AppCompat_Base_ActionMode = 2131099730;
			
			// aapt resource value: 0x7f060079
			public const int Widget_AppCompat_Base_ActivityChooserView = 2131099769;
			
			// aapt resource value: 0x7f060077
			public const int Widget_AppCompat_Base_AutoCompleteTextView = 2131099767;
			
			// aapt resource value: 0x7f060061
			public const int Widget_AppCompat_Base_DropDownItem_Spinner = 2131099745;
			
			// aapt resource value: 0x7f060069
			public const int Widget_AppCompat_Base_ListPopupWindow = 2131099753;
			
			// aapt resource value: 0x7f060063
			public const int Widget_AppCompat_Base_ListView_DropDown = 2131099747;
			
			// aapt resource value: 0x7f060068
			public const int Widget_AppCompat_Base_ListView_Menu = 2131099752;
			
			// aapt resource value: 0x7f06006b
			public const int Widget_AppCompat_Base_PopupMenu = 2131099755;
			
			// aapt resource value: 0x7f06005e
			public const int Widget_AppCompat_Base_ProgressBar = 2131099742;
			
			// aapt resource value: 0x7f06005d
			public const int Widget_AppCompat_Base_ProgressBar_Horizontal = 2131099741;
			
			// aapt resource value: 0x7f06005f
			public const int Widget_AppCompat_Base_Spinner = 2131099743;
			
			// aapt resource value: 0x7f060028
			public const int Widget_AppCompat_DropDownItem_Spinner = 2131099688;
			
			// aapt resource value: 0x7f060005
			public const int Widget_AppCompat_Light_ActionBar = 2131099653;
			
			// aapt resource value: 0x7f060007
			public const int Widget_AppCompat_Light_ActionBar_Solid = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int Widget_AppCompat_Light_ActionBar_Solid_Inverse = 2131099656;
			
			// aapt resource value: 0x7f060016
			public const int Widget_AppCompat_Light_ActionBar_TabBar = 2131099670;
			
			// aapt resource value: 0x7f060017
			public const int Widget_AppCompat_Light_ActionBar_TabBar_Inverse = 2131099671;
			
			// aapt resource value: 0x7f06001c
			public const int Widget_AppCompat_Light_ActionBar_TabText = 2131099676;
			
			// aapt resource value: 0x7f06001d
			public const int Widget_AppCompat_Light_ActionBar_TabText_Inverse = 2131099677;
			
			// aapt resource value: 0x7f060019
			public const int Widget_AppCompat_Light_ActionBar_TabView = 2131099673;
			
			// aapt resource value: 0x7f06001a
			public const int Widget_AppCompat_Light_ActionBar_TabView_Inverse = 2131099674;
			
			// aapt resource value: 0x7f060010
			public const int Widget_AppCompat_Light_ActionButton = 2131099664;
			
			// aapt resource value: 0x7f060012
			public const int Widget_AppCompat_Light_ActionButton_CloseMode = 2131099666;
			
			// aapt resource value: 0x7f060014
			public const int Widget_AppCompat_Light_ActionButton_Overflow = 2131099668;
			
			// aapt resource value: 0x7f060020
			public const int Widget_AppCompat_Light_ActionMode_Inverse = 2131099680;
			
			// aapt resource value: 0x7f06003d
			public const int Widget_AppCompat_Light_ActivityChooserView = 2131099709;
			
			// aapt resource value: 0x7f06003b
			public const int Widget_AppCompat_Light_AutoCompleteTextView = 2131099707;
			
			// aapt resource value: 0x7f06003f
			public const int Widget_AppCompat_Light_Base_ActionBar = 2131099711;
			
			// aapt resource value: 0x7f060041
			public const int Widget_AppCompat_Light_Base_ActionBar_Solid = 2131099713;
			
			// aapt resource value: 0x7f060042
			public const int Widget_AppCompat_Light_Base_ActionBar_Solid_Inverse = 2131099714;
			
			// aapt resource value: 0x7f06004a
			public const int Widget_AppCompat_Light_Base_ActionBar_TabBar = 2131099722;
			
			// aapt resource value: 0x7f06004b
			public const int Widget_AppCompat_Light_Base_ActionBar_TabBar_Inverse = 2131099723;
			
			// aapt resource value: 0x7f060050
			public const int Widget_AppCompat_Light_Base_ActionBar_TabText = 2131099728;
			
			// aapt resource value: 0x7f060051
			public const int Widget_AppCompat_Light_Base_ActionBar_TabText_Inverse = 2131099729;
			
			// aapt resource value: 0x7f06004d
			public const int Widget_AppCompat_Light_Base_ActionBar_TabView = 2131099725;
			
			// aapt resource value: 0x7f06004e
			public const int Widget_AppCompat_Light_Base_ActionBar_TabView_Inverse = 2131099726;
			
			// aapt resource value: 0x7f060044
			public const int Widget_AppCompat_Light_Base_ActionButton = 2131099716;
			
			// aapt resource value: 0x7f060046
			public const int Widget_AppCompat_Light_Base_ActionButton_CloseMode = 2131099718;
			
			// aapt resource value: 0x7f060048
			public const int Widget_AppCompat_Light_Base_ActionButton_Overflow = 2131099720;
			
			// aapt resource value: 0x7f060053
			public const int Widget_AppCompat_Light_Base_ActionMode_Inverse = 2131099731;
			
			// aapt resource value: 0x7f06007a
			public const int Widget_AppCompat_Light_Base_ActivityChooserView = 2131099770;
			
			// aapt resource value: 0x7f060078
			public const int Widget_AppCompat_Light_Base_AutoCompleteTextView = 2131099768;
			
			// aapt resource value: 0x7f060062
			public const int Widget_AppCompat_Light_Base_DropDownItem_Spinner = 2131099746;
			
			// aapt resource value: 0x7f06006a
			public const int Widget_AppCompat_Light_Base_ListPopupWindow = 2131099754;
			
			// aapt resource value: 0x7f060064
			public const int Widget_AppCompat_Light_Base_ListView_DropDown = 2131099748;
			
			// aapt resource value: 0x7f06006c
			public const int Widget_AppCompat_Light_Base_PopupMenu = 2131099756;
			
			// aapt resource value: 0x7f060060
			public const int Widget_AppCompat_Light_Base_Spinner = 2131099744;
			
			// aapt resource value: 0x7f060029
			public const int Widget_AppCompat_Light_DropDownItem_Spinner = 2131099689;
			
			// aapt resource value: 0x7f06002e
			public const int Widget_AppCompat_Light_ListPopupWindow = 2131099694;
			
			// aapt resource value: 0x7f06002b
			public const int Widget_AppCompat_Light_ListView_DropDown = 2131099691;
			
			// aapt resource value: 0x7f060030
			public const int Widget_AppCompat_Light_PopupMenu = 2131099696;
			
			// aapt resource value: 0x7f060027
			public const int Widget_AppCompat_Light_Spinner_DropDown_ActionBar = 2131099687;
			
			// aapt resource value: 0x7f06002d
			public const int Widget_AppCompat_ListPopupWindow = 2131099693;
			
			// aapt resource value: 0x7f06002a
			public const int Widget_AppCompat_ListView_DropDown = 2131099690;
			
			// aapt resource value: 0x7f060031
			public const int Widget_AppCompat_ListView_Menu = 2131099697;
			
			// aapt resource value: 0x7f06002f
			public const int Widget_AppCompat_PopupMenu = 2131099695;
			
			// aapt resource value: 0x7f06000e
			public const int Widget_AppCompat_ProgressBar = 2131099662;
			
			// aapt resource value: 0x7f06000d
			public const int Widget_AppCompat_ProgressBar_Horizontal = 2131099661;
			
			// aapt resource value: 0x7f060026
			public const int Widget_AppCompat_Spinner_DropDown_ActionBar = 2131099686;
			
			// aapt resource value: 0x7f060001
			public const int Widget_MediaRouter_Light_MediaRouteButton = 2131099649;
			
			// aapt resource value: 0x7f060000
			public const int Widget_MediaRouter_MediaRouteButton = 2131099648;
			
			// aapt resource value: 0x7f06009c
			public const int button_text = 2131099804;
			
			// aapt resource value: 0x7f060094
			public const int com_facebook_loginview_default_style = 2131099796;
			
			// aapt resource value: 0x7f060095
			public const int com_facebook_loginview_silver_style = 2131099797;
			
			// aapt resource value: 0x7f06009b
			public const int intercept_suggestion_background = 2131099803;
			
			// aapt resource value: 0x7f060098
			public const int intercept_suggestion_commentstyle = 2131099800;
			
			// aapt resource value: 0x7f060099
			public const int intercept_suggestion_donebuttonstyle = 2131099801;
			
			// aapt resource value: 0x7f060097
			public const int intercept_suggestion_headerstyle = 2131099799;
			
			// aapt resource value: 0x7f06009a
			public const int intercept_suggestion_idstyle = 2131099802;
			
			// aapt resource value: 0x7f060096
			public const int tooltip_bubble_text = 2131099798;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public partial class Styleable
		{
			public static int[] ActionBar = new int[] {
					2130772010,
					2130772011,
					2130772012,
					2130772013,
					2130772014,
					2130772015,
					2130772016,
					2130772017,
					2130772018,
					2130772019,
					2130772020,
					2130772021,
					2130772022,
					2130772023,
					2130772024,
					2130772025,
					2130772026,
					2130772027,
					2130772028};
			
			// aapt resource value: 10
			public const int ActionBar_background = 10;
			
			// aapt resource value: 12
			public const int ActionBar_backgroundSplit = 12;
			
			// aapt resource value: 11
			public const int ActionBar_backgroundStacked = 11;
			
			// aapt resource value: 13
			public const int ActionBar_customNavigationLayout = 13;
			
			// aapt resource value: 3
			public const int ActionBar_displayOptions = 3;
			
			// aapt resource value: 9
			public const int ActionBar_divider = 9;
			
			// aapt resource value: 1
			public const int ActionBar_height = 1;
			
			// aapt resource value: 14
			public const int ActionBar_homeLayout = 14;
			
			// aapt resource value: 7
			public const int ActionBar_icon = 7;
			
			// aapt resource value: 16
			public const int ActionBar_indeterminateProgressStyle = 16;
			
			// aapt resource value: 18
			public const int ActionBar_itemPadding = 18;
			
			// aapt resource value: 8
			public const int ActionBar_logo = 8;
			
			// aapt resource value: 2
			public const int ActionBar_navigationMode = 2;
			
			// aapt resource value: 17
			public const int ActionBar_progressBarPadding = 17;
			
			// aapt resource value: 15
			public const int ActionBar_progressBarStyle = 15;
			
			// aapt resource value: 4
			public const int ActionBar_subtitle = 4;
			
			// aapt resource value: 6
			public const int ActionBar_subtitleTextStyle = 6;
			
			// aapt resource value: 0
			public const int ActionBar_title = 0;
			
			// aapt resource value: 5
			public const int ActionBar_titleTextStyle = 5;
			
			public static int[] ActionBarLayout = new int[] {
					16842931};
			
			// aapt resource value: 0
			public const int ActionBarLayout_android_layout_gravity = 0;
			
			public static int[] ActionBarWindow = new int[] {
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979};
			
			// aapt resource value: 0
			public const int ActionBarWindow_windowActionBar = 0;
			
			// aapt resource value: 1
			public const int ActionBarWindow_windowActionBarOverlay = 1;
			
			// aapt resource value: 6
			public const int ActionBarWindow_windowFixedHeightMajor = 6;
			
			// aapt resource value: 4
			public const int ActionBarWindow_windowFixedHeightMinor = 4;
			
			// aapt resource value: 3
			public const int ActionBarWindow_windowFixedWidthMajor = 3;
			
			// aapt resource value: 5
			public const int ActionBarWindow_windowFixedWidthMinor = 5;
			
			// aapt resource value: 2
			public const int ActionBarWindow_windowSplitActionBar = 2;
			
			public static int[] ActionMenuItemView = new int[] {
					16843071};
			
			// aapt resource value: 0
			public const int ActionMenuItemView_android_minWidth = 0;
			
			public static int[] ActionMenuView;
			
			public static int[] ActionMode = new int[] {
					2130772011,
					2130772015,
					2130772016,
					2130772020,
					2130772022};
			
			// aapt resource value: 3
			public const int ActionMode_background = 3;
			
			// aapt resource value: 4
			public const int ActionMode_backgroundSplit = 4;
			
			// aapt resource value: 0
			public const int ActionMode_height = 0;
			
			// aapt resource value: 2
			public const int ActionMode_subtitleTextStyle = 2;
			
			// aapt resource value: 1
			public const int ActionMode_titleTextStyle = 1;
			
			public static int[] ActivityChooserView = new int[] {
					2130772079,
					2130772080};
			
			// aapt resource value: 1
			public const int ActivityChooserView_expandActivityOverflowButtonDrawable = 1;
			
			// aapt resource value: 0
			public const int ActivityChooserView_initialActivityCount = 0;
			
			public static int[] AdsAttrs = new int[] {
					2130772083,
					2130772084,
					2130772085};
			
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;
			
			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;
			
			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			
			public static int[] CompatTextView = new int[] {
					2130772082};
			
			// aapt resource value: 0
			public const int CompatTextView_textAllCaps = 0;
			
			public static int[] LinearLayoutICS = new int[] {
					2130772019,
					2130772058,
					2130772059};
			
			// aapt resource value: 0
			public const int LinearLayoutICS_divider = 0;
			
			// aapt resource value: 2
			public const int LinearLayoutICS_dividerPadding = 2;
			
			// aapt resource value: 1
			public const int LinearLayoutICS_showDividers = 1;
			
			public static int[] MapAttrs = new int[] {
					2130772086,
					2130772087,
					2130772088,
					2130772089,
					2130772090,
					2130772091,
					2130772092,
					2130772093,
					2130772094,
					2130772095,
					2130772096,
					2130772097,
					2130772098,
					2130772099};
			
			// aapt resource value: 1
			public const int MapAttrs_cameraBearing = 1;
			
			// aapt resource value: 2
			public const int MapAttrs_cameraTargetLat = 2;
			
			// aapt resource value: 3
			public const int MapAttrs_cameraTargetLng = 3;
			
			// aapt resource value: 4
			public const int MapAttrs_cameraTilt = 4;
			
			// aapt resource value: 5
			public const int MapAttrs_cameraZoom = 5;
			
			// aapt resource value: 0
			public const int MapAttrs_mapType = 0;
			
			// aapt resource value: 6
			public const int MapAttrs_uiCompass = 6;
			
			// aapt resource value: 7
			public const int MapAttrs_uiRotateGestures = 7;
			
			// aapt resource value: 8
			public const int MapAttrs_uiScrollGestures = 8;
			
			// aapt resource value: 9
			public const int MapAttrs_uiTiltGestures = 9;
			
			// aapt resource value: 10
			public const int MapAttrs_uiZoomControls = 10;
			
			// aapt resource value: 11
			public const int MapAttrs_uiZoomGestures = 11;
			
			// aapt resource value: 12
			public const int MapAttrs_useViewLifecycle = 12;
			
			// aapt resource value: 13
			public const int MapAttrs_zOrderOnTop = 13;
			
			public static int[] MediaRouteButton = new int[] {
					16843071,
					16843072,
					2130771968};
			
			// aapt resource value: 1
			public const int MediaRouteButton_android_minHeight = 1;
			
			// aapt resource value: 0
			public const int MediaRouteButton_android_minWidth = 0;
			
			// aapt resource value: 2
			public const int MediaRouteButton_externalRouteEnabledDrawable = 2;
			
			public static int[] MenuGroup = new int[] {
					16842766,
					16842960,
					16843156,
					16843230,
					16843231,
					16843232};
			
			// aapt resource value: 5
			public const int MenuGroup_android_checkableBehavior = 5;
			
			// aapt resource value: 0
			public const int MenuGroup_android_enabled = 0;
			
			// aapt resource value: 1
			public const int MenuGroup_android_id = 1;
			
			// aapt resource value: 3
			public const int MenuGroup_android_menuCategory = 3;
			
			// aapt resource value: 4
			public const int MenuGroup_android_orderInCategory = 4;
			
			// aapt resource value: 2
			public const int MenuGroup_android_visible = 2;
			
			public static int[] MenuItem = new int[] {
					16842754,
					16842766,
					16842960,
					16843014,
					16843156,
					16843230,
					16843231,
					16843233,
					16843234,
					16843235,
					16843236,
					16843237,
					16843375,
					2130772050,
					2130772051,
					2130772052,
					2130772053};
			
			// aapt resource value: 14
			public const int MenuItem_actionLayout = 14;
			
			// aapt resource value: 16
			public const int MenuItem_actionProviderClass = 16;
			
			// aapt resource value: 15
			public const int MenuItem_actionViewClass = 15;
			
			// aapt resource value: 9
			public const int MenuItem_android_alphabeticShortcut = 9;
			
			// aapt resource value: 11
			public const int MenuItem_android_checkable = 11;
			
			// aapt resource value: 3
			public const int MenuItem_android_checked = 3;
			
			// aapt resource value: 1
			public const int MenuItem_android_enabled = 1;
			
			// aapt resource value: 0
			public const int MenuItem_android_icon = 0;
			
			// aapt resource value: 2
			public const int MenuItem_android_id = 2;
			
			// aapt resource value: 5
			public const int MenuItem_android_menuCategory = 5;
			
			// aapt resource value: 10
			public const int MenuItem_android_numericShortcut = 10;
			
			// aapt resource value: 12
			public const int MenuItem_android_onClick = 12;
			
			// aapt resource value: 6
			public const int MenuItem_android_orderInCategory = 6;
			
			// aapt resource value: 7
			public const int MenuItem_android_title = 7;
			
			// aapt resource value: 8
			public const int MenuItem_android_titleCondensed = 8;
			
			// aapt resource value: 4
			public const int MenuItem_android_visible = 4;
			
			// aapt resource value: 13
			public const int MenuItem_showAsAction = 13;
			
			public static int[] MenuView = new int[] {
					16842926,
					16843052,
					16843053,
					16843054,
					16843055,
					16843056,
					16843057,
					16843754};
			
			// aapt resource value: 4
			public const int MenuView_android_headerBackground = 4;
			
			// aapt resource value: 2
			public const int MenuView_android_horizontalDivider = 2;
			
			// aapt resource value: 5
			public const int MenuView_android_itemBackground = 5;
			
			// aapt resource value: 6
			public const int MenuView_android_itemIconDisabledAlpha = 6;
			
			// aapt resource value: 1
			public const int MenuView_android_itemTextAppearance = 1;
			
			// aapt resource value: 7
			public const int MenuView_android_preserveIconSpacing = 7;
			
			// aapt resource value: 3
			public const int MenuView_android_verticalDivider = 3;
			
			// aapt resource value: 0
			public const int MenuView_android_windowAnimationStyle = 0;
			
			public static int[] SearchView = new int[] {
					16843039,
					16843296,
					16843364,
					2130772063,
					2130772064};
			
			// aapt resource value: 2
			public const int SearchView_android_imeOptions = 2;
			
			// aapt resource value: 1
			public const int SearchView_android_inputType = 1;
			
			// aapt resource value: 0
			public const int SearchView_android_maxWidth = 0;
			
			// aapt resource value: 3
			public const int SearchView_iconifiedByDefault = 3;
			
			// aapt resource value: 4
			public const int SearchView_queryHint = 4;
			
			public static int[] Spinner = new int[] {
					16842927,
					16843125,
					16843126,
					16843362,
					16843436,
					16843437,
					2130772054,
					2130772055,
					2130772056,
					2130772057};
			
			// aapt resource value: 4
			public const int Spinner_android_dropDownHorizontalOffset = 4;
			
			// aapt resource value: 1
			public const int Spinner_android_dropDownSelector = 1;
			
			// aapt resource value: 5
			public const int Spinner_android_dropDownVerticalOffset = 5;
			
			// aapt resource value: 3
			public const int Spinner_android_dropDownWidth = 3;
			
			// aapt resource value: 0
			public const int Spinner_android_gravity = 0;
			
			// aapt resource value: 2
			public const int Spinner_android_popupBackground = 2;
			
			// aapt resource value: 9
			public const int Spinner_disableChildrenWhenDisabled = 9;
			
			// aapt resource value: 8
			public const int Spinner_popupPromptView = 8;
			
			// aapt resource value: 6
			public const int Spinner_prompt = 6;
			
			// aapt resource value: 7
			public const int Spinner_spinnerMode = 7;
			
			public static int[] Theme = new int[] {
					2130772044,
					2130772045,
					2130772046,
					2130772047,
					2130772048,
					2130772049};
			
			// aapt resource value: 0
			public const int Theme_actionDropDownStyle = 0;
			
			// aapt resource value: 1
			public const int Theme_dropdownListPreferredItemHeight = 1;
			
			// aapt resource value: 5
			public const int Theme_listChoiceBackgroundIndicator = 5;
			
			// aapt resource value: 4
			public const int Theme_panelMenuListTheme = 4;
			
			// aapt resource value: 3
			public const int Theme_panelMenuListWidth = 3;
			
			// aapt resource value: 2
			public const int Theme_popupMenuStyle = 2;
			
			public static int[] View = new int[] {
					16842970,
					2130772029,
					2130772030};
			
			// aapt resource value: 0
			public const int View_android_focusable = 0;
			
			// aapt resource value: 2
			public const int View_paddingEnd = 2;
			
			// aapt resource value: 1
			public const int View_paddingStart = 1;
			
			public static int[] WalletFragmentOptions = new int[] {
					2130772100,
					2130772101,
					2130772102,
					2130772103};
			
			// aapt resource value: 1
			public const int WalletFragmentOptions_environment = 1;
			
			// aapt resource value: 3
			public const int WalletFragmentOptions_fragmentMode = 3;
			
			// aapt resource value: 2
			public const int WalletFragmentOptions_fragmentStyle = 2;
			
			// aapt resource value: 0
			public const int WalletFragmentOptions_theme = 0;
			
			public static int[] WalletFragmentStyle = new int[] {
					2130772104,
					2130772105,
					2130772106,
					2130772107,
					2130772108,
					2130772109,
					2130772110,
					2130772111,
					2130772112,
					2130772113,
					2130772114};
			
			// aapt resource value: 3
			public const int WalletFragmentStyle_buyButtonAppearance = 3;
			
			// aapt resource value: 0
			public const int WalletFragmentStyle_buyButtonHeight = 0;
			
			// aapt resource value: 2
			public const int WalletFragmentStyle_buyButtonText = 2;
			
			// aapt resource value: 1
			public const int WalletFragmentStyle_buyButtonWidth = 1;
			
			// aapt resource value: 6
			public const int WalletFragmentStyle_maskedWalletDetailsBackground = 6;
			
			// aapt resource value: 8
			public const int WalletFragmentStyle_maskedWalletDetailsButtonBackground = 8;
			
			// aapt resource value: 7
			public const int WalletFragmentStyle_maskedWalletDetailsButtonTextAppearance = 7;
			
			// aapt resource value: 5
			public const int WalletFragmentStyle_maskedWalletDetailsHeaderTextAppearance = 5;
			
			// aapt resource value: 10
			public const int WalletFragmentStyle_maskedWalletDetailsLogoImageType = 10;
			
			// aapt resource value: 9
			public const int WalletFragmentStyle_maskedWalletDetailsLogoTextColor = 9;
			
			// aapt resource value: 4
			public const int WalletFragmentStyle_maskedWalletDetailsTextAppearance = 4;
			
			public static int[] com_facebook_friend_picker_fragment = new int[] {
					2130772122};
			
			// aapt resource value: 0
			public const int com_facebook_friend_picker_fragment_multi_select = 0;
			
			public static int[] com_facebook_login_view = new int[] {
					2130772127,
					2130772128,
					2130772129,
					2130772130};
			
			// aapt resource value: 0
			public const int com_facebook_login_view_confirm_logout = 0;
			
			// aapt resource value: 1
			public const int com_facebook_login_view_fetch_user_info = 1;
			
			// aapt resource value: 2
			public const int com_facebook_login_view_login_text = 2;
			
			// aapt resource value: 3
			public const int com_facebook_login_view_logout_text = 3;
			
			public static int[] com_facebook_picker_fragment = new int[] {
					2130772115,
					2130772116,
					2130772117,
					2130772118,
					2130772119,
					2130772120,
					2130772121};
			
			// aapt resource value: 6
			public const int com_facebook_picker_fragment_done_button_background = 6;
			
			// aapt resource value: 4
			public const int com_facebook_picker_fragment_done_button_text = 4;
			
			// aapt resource value: 1
			public const int com_facebook_picker_fragment_extra_fields = 1;
			
			// aapt resource value: 0
			public const int com_facebook_picker_fragment_show_pictures = 0;
			
			// aapt resource value: 2
			public const int com_facebook_picker_fragment_show_title_bar = 2;
			
			// aapt resource value: 5
			public const int com_facebook_picker_fragment_title_bar_background = 5;
			
			// aapt resource value: 3
			public const int com_facebook_picker_fragment_title_text = 3;
			
			public static int[] com_facebook_place_picker_fragment = new int[] {
					2130772123,
					2130772124,
					2130772125,
					2130772126};
			
			// aapt resource value: 0
			public const int com_facebook_place_picker_fragment_radius_in_meters = 0;
			
			// aapt resource value: 1
			public const int com_facebook_place_picker_fragment_results_limit = 1;
			
			// aapt resource value: 2
			public const int com_facebook_place_picker_fragment_search_text = 2;
			
			// aapt resource value: 3
			public const int com_facebook_place_picker_fragment_show_search_box = 3;
			
			public static int[] com_facebook_profile_picture_view = new int[] {
					2130772131,
					2130772132};
			
			// aapt resource value: 1
			public const int com_facebook_profile_picture_view_is_cropped = 1;
			
			// aapt resource value: 0
			public const int com_facebook_profile_picture_view_preset_size = 0;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
