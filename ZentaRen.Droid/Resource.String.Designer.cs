#pragma warning disable 1591

namespace ZentaRen.Droid {
	
	
	/// <summary>
	///  Вспомогательный класс для доступа ко всем ресурсам в этом проекте.
	/// </summary>
	public partial class Resource {
		
		public partial class String {
			
			public const int abc_action_bar_home_description = 2131558410;
			
			public const int abc_action_bar_up_description = 2131558411;
			
			public const int abc_action_menu_overflow_description = 2131558412;
			
			public const int abc_action_mode_done = 2131558413;
			
			public const int abc_activitychooserview_choose_application = 2131558415;
			
			public const int abc_activity_chooser_view_see_all = 2131558414;
			
			public const int abc_capital_off = 2131558416;
			
			public const int abc_capital_on = 2131558417;
			
			public const int abc_font_family_body_1_material = 2131558418;
			
			public const int abc_font_family_body_2_material = 2131558419;
			
			public const int abc_font_family_button_material = 2131558420;
			
			public const int abc_font_family_caption_material = 2131558421;
			
			public const int abc_font_family_display_1_material = 2131558422;
			
			public const int abc_font_family_display_2_material = 2131558423;
			
			public const int abc_font_family_display_3_material = 2131558424;
			
			public const int abc_font_family_display_4_material = 2131558425;
			
			public const int abc_font_family_headline_material = 2131558426;
			
			public const int abc_font_family_menu_material = 2131558427;
			
			public const int abc_font_family_subhead_material = 2131558428;
			
			public const int abc_font_family_title_material = 2131558429;
			
			public const int abc_menu_alt_shortcut_label = 2131558430;
			
			public const int abc_menu_ctrl_shortcut_label = 2131558431;
			
			public const int abc_menu_delete_shortcut_label = 2131558432;
			
			public const int abc_menu_enter_shortcut_label = 2131558433;
			
			public const int abc_menu_function_shortcut_label = 2131558434;
			
			public const int abc_menu_meta_shortcut_label = 2131558435;
			
			public const int abc_menu_shift_shortcut_label = 2131558436;
			
			public const int abc_menu_space_shortcut_label = 2131558437;
			
			public const int abc_menu_sym_shortcut_label = 2131558438;
			
			public const int abc_prepend_shortcut_label = 2131558439;
			
			public const int abc_searchview_description_clear = 2131558441;
			
			public const int abc_searchview_description_query = 2131558442;
			
			public const int abc_searchview_description_search = 2131558443;
			
			public const int abc_searchview_description_submit = 2131558444;
			
			public const int abc_searchview_description_voice = 2131558445;
			
			public const int abc_search_hint = 2131558440;
			
			public const int abc_shareactionprovider_share_with = 2131558446;
			
			public const int abc_shareactionprovider_share_with_application = 2131558447;
			
			public const int abc_toolbar_collapse_description = 2131558448;
			
			public const int appbar_scrolling_view_behavior = 2131558449;
			
			public const int ApplicationName = 2131558400;
			
			public const int bottom_sheet_behavior = 2131558450;
			
			public const int character_counter_content_description = 2131558451;
			
			public const int character_counter_pattern = 2131558452;
			
			public const int common_google_play_services_enable_button = 2131558453;
			
			public const int common_google_play_services_enable_text = 2131558454;
			
			public const int common_google_play_services_enable_title = 2131558455;
			
			public const int common_google_play_services_install_button = 2131558456;
			
			public const int common_google_play_services_install_text = 2131558457;
			
			public const int common_google_play_services_install_title = 2131558458;
			
			public const int common_google_play_services_notification_channel_name = 2131558459;
			
			public const int common_google_play_services_notification_ticker = 2131558460;
			
			public const int common_google_play_services_unknown_issue = 2131558461;
			
			public const int common_google_play_services_unsupported_text = 2131558462;
			
			public const int common_google_play_services_update_button = 2131558463;
			
			public const int common_google_play_services_update_text = 2131558464;
			
			public const int common_google_play_services_update_title = 2131558465;
			
			public const int common_google_play_services_updating_text = 2131558466;
			
			public const int common_google_play_services_wear_update_text = 2131558467;
			
			public const int common_open_on_phone = 2131558468;
			
			public const int common_signin_button_text = 2131558469;
			
			public const int common_signin_button_text_long = 2131558470;
			
			public const int fab_transformation_scrim_behavior = 2131558471;
			
			public const int fab_transformation_sheet_behavior = 2131558472;
			
			public const int Hello = 2131558401;
			
			public const int hide_bottom_view_on_scroll_behavior = 2131558473;
			
			public const int library_name = 2131558474;
			
			public const int mtrl_chip_close_icon_content_description = 2131558475;
			
			public const int password_toggle_content_description = 2131558476;
			
			public const int path_password_eye = 2131558477;
			
			public const int path_password_eye_mask_strike_through = 2131558478;
			
			public const int path_password_eye_mask_visible = 2131558479;
			
			public const int path_password_strike_through = 2131558480;
			
			public const int search_menu_title = 2131558481;
			
			public const int SfPdfViewerCancel = 2131558402;
			
			public const int SfPdfViewerCopy = 2131558403;
			
			public const int SfPdfViewerHighlight = 2131558404;
			
			public const int SfPdfViewerHyperlinkMessage = 2131558405;
			
			public const int SfPdfViewerHyperlinkMessageTitle = 2131558406;
			
			public const int SfPdfViewerHyperlinkOpen = 2131558407;
			
			public const int SfPdfViewerStrikethrough = 2131558408;
			
			public const int SfPdfViewerUnderline = 2131558409;
			
			public const int sfpdfviewer_annotationsbackbutton = 2131558482;
			
			public const int sfpdfviewer_annotationsbutton = 2131558483;
			
			public const int sfpdfviewer_arrowbackbutton = 2131558484;
			
			public const int sfpdfviewer_arrowbutton = 2131558485;
			
			public const int sfpdfviewer_backbutton = 2131558486;
			
			public const int sfpdfviewer_blackcolorbutton = 2131558487;
			
			public const int sfpdfviewer_bookmarksbackbutton = 2131558488;
			
			public const int sfpdfviewer_bookmarksbutton = 2131558489;
			
			public const int sfpdfviewer_bookmarksclosebutton = 2131558490;
			
			public const int sfpdfviewer_cancel = 2131558491;
			
			public const int sfpdfviewer_cancelsearchbutton = 2131558492;
			
			public const int sfpdfviewer_clearsearchbutton = 2131558493;
			
			public const int sfpdfviewer_colorbutton = 2131558494;
			
			public const int sfpdfviewer_continuouspagebutton = 2131558495;
			
			public const int sfpdfviewer_cyancolorbutton = 2131558496;
			
			public const int sfpdfviewer_deletebutton = 2131558497;
			
			public const int sfpdfviewer_done = 2131558498;
			
			public const int sfpdfviewer_ellipsebackbutton = 2131558499;
			
			public const int sfpdfviewer_ellipsebutton = 2131558500;
			
			public const int sfpdfviewer_fontsizebutton = 2131558501;
			
			public const int sfpdfviewer_freetextbutton = 2131558502;
			
			public const int sfpdfviewer_greencolorbutton = 2131558503;
			
			public const int sfpdfviewer_highlightbutton = 2131558504;
			
			public const int sfpdfviewer_highlighttextbackbutton = 2131558505;
			
			public const int sfpdfviewer_hinttext = 2131558506;
			
			public const int sfpdfviewer_inkbackbutton = 2131558507;
			
			public const int sfpdfviewer_inkbutton = 2131558508;
			
			public const int sfpdfviewer_linebackbutton = 2131558509;
			
			public const int sfpdfviewer_linebutton = 2131558510;
			
			public const int sfpdfviewer_magentacolorbutton = 2131558511;
			
			public const int sfpdfviewer_moreoptionsbutton = 2131558512;
			
			public const int sfpdfviewer_nextlevelbookmarksbutton = 2131558513;
			
			public const int sfpdfviewer_opacitybutton = 2131558514;
			
			public const int sfpdfviewer_pagedownbutton = 2131558515;
			
			public const int sfpdfviewer_pageupbutton = 2131558516;
			
			public const int sfpdfviewer_passworddialogpassworddialogedittexthint = 2131558517;
			
			public const int sfpdfviewer_passworddialogviewcancelbutton = 2131558518;
			
			public const int sfpdfviewer_passworddialogviewcontent = 2131558519;
			
			public const int sfpdfviewer_passworddialogviewerrorcontent = 2131558520;
			
			public const int sfpdfviewer_passworddialogviewokbutton = 2131558521;
			
			public const int sfpdfviewer_passworddialogviewtitle = 2131558522;
			
			public const int sfpdfviewer_polygonbutton = 2131558523;
			
			public const int sfpdfviewer_previouslevelbookmarksbutton = 2131558524;
			
			public const int sfpdfviewer_printbutton = 2131558525;
			
			public const int sfpdfviewer_rectanglebackbutton = 2131558526;
			
			public const int sfpdfviewer_rectanglebutton = 2131558527;
			
			public const int sfpdfviewer_redcolorbutton = 2131558528;
			
			public const int sfpdfviewer_redobutton = 2131558529;
			
			public const int sfpdfviewer_redoinkbutton = 2131558530;
			
			public const int sfpdfviewer_savebutton = 2131558531;
			
			public const int sfpdfviewer_searchbackbutton = 2131558532;
			
			public const int sfpdfviewer_searchbarplaceholdertext = 2131558533;
			
			public const int sfpdfviewer_searchbutton = 2131558534;
			
			public const int sfpdfviewer_searchnextbutton = 2131558535;
			
			public const int sfpdfviewer_searchpreviousbutton = 2131558536;
			
			public const int sfpdfviewer_shapesbackbutton = 2131558537;
			
			public const int sfpdfviewer_shapesbutton = 2131558538;
			
			public const int sfpdfviewer_signaturebutton = 2131558539;
			
			public const int sfpdfviewer_signaturepad_cancel = 2131558540;
			
			public const int sfpdfviewer_signaturepad_clear = 2131558541;
			
			public const int sfpdfviewer_signaturepad_done = 2131558542;
			
			public const int sfpdfviewer_singlepagebutton = 2131558543;
			
			public const int sfpdfviewer_strikethroughbutton = 2131558544;
			
			public const int sfpdfviewer_strikethroughtextbackbutton = 2131558545;
			
			public const int sfpdfviewer_textbackbutton = 2131558546;
			
			public const int sfpdfviewer_textmarkupsbackbutton = 2131558547;
			
			public const int sfpdfviewer_textmarkupsbutton = 2131558548;
			
			public const int sfpdfviewer_thicknessbutton = 2131558549;
			
			public const int sfpdfviewer_thicknessfivebutton = 2131558550;
			
			public const int sfpdfviewer_thicknessninebutton = 2131558551;
			
			public const int sfpdfviewer_thicknessonebutton = 2131558552;
			
			public const int sfpdfviewer_thicknesssevenbutton = 2131558553;
			
			public const int sfpdfviewer_thicknesthreebutton = 2131558554;
			
			public const int sfpdfviewer_underlinebutton = 2131558555;
			
			public const int sfpdfviewer_underlinetextbackbutton = 2131558556;
			
			public const int sfpdfviewer_undobutton = 2131558557;
			
			public const int sfpdfviewer_undoinkbutton = 2131558558;
			
			public const int sfpdfviewer_viewmodebutton = 2131558559;
			
			public const int sfpdfviewer_yellowcolorbutton = 2131558560;
			
			public const int status_bar_notification_info_overflow = 2131558561;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
