/*
 * Collects string constants grouped by feature: password, safebox, shop, room entry, VIP,
 * recharge, hotfix download, safe binding, sharing and web address entries. For nearly all of them
 * the value repeats the field name exactly, character for character and case included. Referring
 * to a field instead of typing the text turns a misspelled name into a compile error rather than a
 * different string. The class has no state and no methods. Because these are const fields, their
 * values are copied into each assembly that references them when that assembly is compiled, so
 * changing a value needs those assemblies rebuilt.
 */
using ETModel;
using UnityEngine;

namespace ETModel
{
    /// <summary>
    /// Being static, the class cannot be instantiated or subclassed; a new entry is added as one
    /// more public const string.
    /// </summary>
    public static class ConfigConstant
    {
        /// <summary>
        /// 网络超时
        /// </summary>
        public const string common_hint_network_timeout = "common_hint_network_timeout";
        /// <summary>
        /// Renaming a field here does not change the string it carries; only editing the quoted
        /// value does, and that changes what every reference receives.
        /// </summary>
        public const string back_room_tip = "back_room_tip";

        /// <summary>
        /// Six password entries in one block; C# string equality with == is case-sensitive, so
        /// mixed case such as the minSix ending must be kept exactly as written.
        /// </summary>
        public const string password_verify_old_new_same = "password_verify_old_new_same";
        public const string password_verify_confirm_differ = "password_verify_confirm_differ";
        public const string password_verify_empty = "password_verify_empty";
        public const string password_verify_format_minSix = "password_verify_format_minSix";
        public const string password_no_authen = "password_no_authen";
        public const string password_format_error = "password_format_error";

        /// <summary>
        /// A lone exchange entry sits between the password and safebox blocks; its position has no
        /// effect, since each const stands on its own.
        /// </summary>
        public const string exchange_phone_error = "exchange_phone_error";

        // safebox
        public const string safebox_fail_tooFast = "safebox_fail_tooFast";
        public const string safebox_fail_noUser = "safebox_fail_noUser";
        public const string safebox_money_tip = "safebox_money_tip";
        public const string safebox_money_deposit_tip = "safebox_money_deposit_tip";
        public const string safebox_autosave_tip = "safebox_autosave_tip";
        public const string safebox_draw_tip = "safebox_draw_tip";
        /// <summary>
        /// currency_money and currency_jetton sit inside the safebox block but carry no safebox_
        /// prefix in either name or value.
        /// </summary>
        public const string currency_money = "currency_money";
        public const string currency_jetton = "currency_jetton";
        /// <summary>
        /// The two vip_limit_level entries differ only in draw versus open, so picking the wrong
        /// one still compiles and yields the other string.
        /// </summary>
        public const string safebox_draw_vip_limit_level = "safebox_draw_vip_limit_level";
        public const string safebox_open_vip_limit_level = "safebox_open_vip_limit_level";

        /// <summary>
        /// Eleven entries for setting and changing the safebox password; change failures are split
        /// by suffix, inGame, oldWrong, newMin and netBusy, each its own distinct value.
        /// </summary>
        public const string safebox_not_set_password = "safebox_not_set_password";
        public const string safebox_set_password_first = "safebox_set_password_first";
        public const string safebox_find_password = "safebox_find_password";
        public const string safebox_set_password_fail = "safebox_set_password_fail";
        public const string safebox_set_password_success = "safebox_set_password_success";
        public const string safebox_change_password_fail = "safebox_change_password_fail";
        public const string safebox_change_password_success = "safebox_change_password_success";
        public const string safebox_change_password_fail_inGame = "safebox_change_password_fail_inGame";
        public const string safebox_change_password_fail_oldWrong = "safebox_change_password_fail_oldWrong";
        public const string safebox_change_password_fail_newMin = "safebox_change_password_fail_newMin";
        public const string safebox_change_password_fail_netBusy = "safebox_change_password_fail_netBusy";

        /// <summary>
        /// Ten draw entries: seven fail_ outcomes and a success, plus verify_zero and max.
        /// </summary>
        public const string safebox_draw_fail_default = "safebox_draw_fail_default";
        public const string safebox_draw_fail_lock = "safebox_draw_fail_lock";
        public const string safebox_draw_fail_lack = "safebox_draw_fail_lack";
        public const string safebox_draw_fail_except = "safebox_draw_fail_except";
        public const string safebox_draw_fail_inPlaying = "safebox_draw_fail_inPlaying";
        public const string safebox_draw_fail_password = "safebox_draw_fail_password";
        public const string safebox_draw_fail_inGame = "safebox_draw_fail_inGame";
        public const string safebox_draw_success = "safebox_draw_success";
        public const string safebox_draw_verify_zero = "safebox_draw_verify_zero";
        public const string safebox_draw_max = "safebox_draw_max";

        /// <summary>
        /// The save entries share the draw block's suffixes default, lack, except, inPlaying,
        /// password, inGame, success and verify_zero; lock and max appear only among the draw
        /// entries.
        /// </summary>
        public const string safebox_save_fail_default = "safebox_save_fail_default";
        public const string safebox_save_fail_lack = "safebox_save_fail_lack";
        public const string safebox_save_fail_except = "safebox_save_fail_except";
        public const string safebox_save_fail_inPlaying = "safebox_save_fail_inPlaying";
        public const string safebox_save_fail_password = "safebox_save_fail_password";
        public const string safebox_save_fail_inGame = "safebox_save_fail_inGame";
        public const string safebox_save_success = "safebox_save_success";
        public const string safebox_save_verify_zero = "safebox_save_verify_zero";
        public const string safebox_match_room = "safebox_match_room";

        /// <summary>
        /// Buy and exchange each have a success and a fail value, with batch exchange success as a
        /// third success form.
        /// </summary>
        public const string shop_buy_success = "shop_buy_success";
        public const string shop_exchange_success = "shop_exchange_success";
        public const string shop_batch_exchange_success = "shop_batch_exchange_success";
        public const string shop_buy_fail = "shop_buy_fail";
        public const string shop_exchange_fail = "shop_exchange_fail";
        /// <summary>
        /// Four add_gem entries exist: this one, the _web one right below, and _web_room and
        /// _web_game in the web block further down.
        /// </summary>
        public const string shop_buy_add_gem = "shop_buy_add_gem";
        public const string shop_buy_add_gem_web = "shop_buy_add_gem_web";
        /// <summary>
        /// One add_jetton entry followed by nine lack_ entries, each naming a different requirement
        /// by its suffix.
        /// </summary>
        public const string enter_game_add_jetton = "enter_game_add_jetton";
        public const string enter_game_lack_jetton = "enter_game_lack_jetton";
        public const string enter_game_lack_goldMoney = "enter_game_lack_goldMoney";
        public const string enter_game_lack_score = "enter_game_lack_score";
        public const string enter_game_lack_hornour = "enter_game_lack_hornour";
        public const string enter_game_lack_goldIngot = "enter_game_lack_goldIngot";
        public const string enter_game_lack_goldPoint = "enter_game_lack_goldPoint";
        public const string enter_game_lack_vip = "enter_game_lack_vip";
        public const string enter_game_lack_matchTicket = "enter_game_lack_matchTicket";
        public const string enter_game_lack_masterScore = "enter_game_lack_masterScore";
        /// <summary>
        /// jump_room_download_tip and jump_room_download_tipname differ only by the trailing name,
        /// so they are separate values.
        /// </summary>
        public const string jump_room_download_tip = "jump_room_download_tip";
        public const string jump_room_download_tipname = "jump_room_download_tipname";
        public const string jump_room_fail_tip = "jump_room_fail_tip";
        public const string room_close = "room_close";


        /// <summary>
        /// Four rename entries; three more, rename_success, rename_inputname and rename_same, are
        /// declared near the end of the class, so a search by prefix has to cover both places.
        /// </summary>
        public const string rename_notvip = "rename_notvip";
        public const string rename_vipError = "rename_vipError";
        public const string rename_formatError = "rename_formatError";
        public const string rename_seventLimit = "rename_seventLimit";

        // web
        public const string web_jump_room_error = "web_jump_room_error";
        /// <summary>
        /// The two timeout entries carry values distinct from shop_buy_fail and shop_exchange_fail
        /// in the shop block above.
        /// </summary>
        public const string shop_buy_add_gem_web_room = "shop_buy_add_gem_web_room";
        public const string shop_buy_add_gem_web_game = "shop_buy_add_gem_web_game";
        public const string shop_buy_timeout = "shop_buy_timeout";
        public const string shop_exchange_timeout = "shop_exchange_timeout";

        public const string charge_completion = "charge_completion";

        /// <summary>
        /// The HintInfo_ entries keep their capitalised prefix in the value, unlike the lower-case
        /// entries around them.
        /// </summary>
        public const string HintInfo_BankServerCut_MainServer = "HintInfo_BankServerCut_MainServer";
        public const string HintInfo_ReLogin_Connecting = "HintInfo_ReLogin_Connecting";
        public const string HintInfo_Network_Error = "HintInfo_Network_Error";
        /// <summary>
        /// client_timeout is one of several timeout values, alongside common_hint_network_timeout
        /// at the top, the shop timeouts above and the hotfix_http timeouts below; each is a
        /// separate string.
        /// </summary>
        public const string client_timeout = "client_timeout";
        public const string avatar_frame_not_bindwechat = "avatar_frame_not_bindwechat";
        public const string avatar_frame_not_inhall = "avatar_frame_not_inhall";
        /// <summary>
        /// table_need_queue and table_queue_cant_setpsw precede the table_lock block below, which
        /// holds three table_lock entries and table_limit.
        /// </summary>
        public const string table_need_queue = "table_need_queue";
        public const string table_queue_cant_setpsw = "table_queue_cant_setpsw";

        public const string table_lock_lessvip = "table_lock_lessvip";
        public const string table_lock_vipoutdate = "table_lock_vipoutdate";
        public const string table_lock_success = "table_lock_success";
        public const string table_limit = "table_limit";

        /// <summary>
        /// Ten authentication entries; the format_ ones split into name checks and ident or id
        /// checks, each a separate value.
        /// </summary>
        public const string authentication_success = "authentication_success";
        public const string authentication_format_error = "authentication_format_error";
        public const string authentication_format_name_empty = "authentication_format_name_empty";
        public const string authentication_format_name_error = "authentication_format_name_error";
        public const string authentication_format_name_amount = "authentication_format_name_amount";
        public const string authentication_format_name = "authentication_format_name";
        public const string authentication_format_ident_error = "authentication_format_ident_error";
        public const string authentication_format_ident_child = "authentication_format_ident_child";
        public const string authentication_format_id_empty = "authentication_format_id_empty";
        public const string authentication_al_realname = "authentication_al_realname";

        //Hotfix
        public const string title_updateTip = "title_updateTip";
        public const string title_update_force = "title_update_force";
        public const string title_update_alternative = "title_update_alternative";
        public const string title_confirm = "title_confirm";
        public const string title_updateFail = "title_updateFail";
        public const string title_recharge_agreement = "title_recharge_agreement";
        public const string title_parent_agreement = "title_parent_agreement";
        public const string title_service_agreement = "title_service_agreement";
        public const string title_copyright_agreement = "title_copyright_agreement";
        public const string title_tip = "title_tip";
        /// <summary>
        /// Its value ends in _iso while the field name ends in _ios; the value, not the name, is
        /// the string every reference receives.
        /// </summary>
        public const string hotfix_force_update_ios = "hotfix_force_update_iso";
        public const string hotfix_force_update = "hotfix_force_update";
        public const string hotfix_alternative_update = "hotfix_alternative_update";
        public const string hotfix_download_fail_retry = "hotfix_download_fail_retry";
        /// <summary>
        /// The res download progress entries come as an unnumbered base plus suffixes 1, 2 and 3;
        /// each is its own value and is picked by name.
        /// </summary>
        public const string hotfix_res_progress_download = "hotfix_res_progress_download";
        public const string hotfix_res_progress_download1 = "hotfix_res_progress_download1";
        public const string hotfix_res_progress_download2 = "hotfix_res_progress_download2";
        public const string hotfix_res_progress_download3 = "hotfix_res_progress_download3";
        public const string hotfix_res_progress_load = "hotfix_res_progress_load";
        public const string hotfix_res_progress_success = "hotfix_res_progress_success";
        public const string hotfix_download_tip = "hotfix_download_tip";
        public const string hotfix_download_tip2 = "hotfix_download_tip2";
        public const string hotfix_test = "hotfix_test";
        /// <summary>
        /// hotfix_app_progress_download is separate from the hotfix_res_progress_ entries above;
        /// the app and res words give distinct values.
        /// </summary>
        public const string hotfix_app_progress_download = "hotfix_app_progress_download";
        public const string hotfix_downloading_tip = "hotfix_downloading_tip";
        public const string game_loading_progress = "game_loading_progress";
        public const string hotfix_install_fail = "hotfix_install_fail";
        public const string hotfix_check = "hotfix_check";
        /// <summary>
        /// Nine consecutive hotfix_http_ entries; a tenth, hotfix_http_goto_down, follows after the
        /// hotfix_about_ block.
        /// </summary>
        public const string hotfix_http_nonetwork = "hotfix_http_nonetwork";
        public const string hotfix_http_timeout = "hotfix_http_timeout";
        public const string hotfix_http_download_timeout = "hotfix_http_download_timeout";
        public const string hotfix_http_md5fail = "hotfix_http_md5fail";
        public const string hotfix_http_webexp = "hotfix_http_webexp";
        public const string hotfix_http_exp = "hotfix_http_exp";
        public const string hotfix_http_notfound = "hotfix_http_notfound";
        public const string hotfix_http_notstart = "hotfix_http_notstart";
        public const string hotfix_http_decompressfail = "hotfix_http_decompressfail";
        /// <summary>
        /// Six hotfix_about_ entries; fail, fail_retry and fail_isretry are three distinct values,
        /// as are new_res and new_app.
        /// </summary>
        public const string hotfix_about_fail = "hotfix_about_fail";
        public const string hotfix_about_newest = "hotfix_about_newest";
        public const string hotfix_about_fail_retry = "hotfix_about_fail_retry";
        public const string hotfix_about_fail_isretry = "hotfix_about_fail_isretry";
        public const string hotfix_about_new_res = "hotfix_about_new_res";
        public const string hotfix_about_new_app = "hotfix_about_new_app";
        public const string hotfix_http_goto_down = "hotfix_http_goto_down";
        public const string hotfix_open_market_fail = "hotfix_open_market_fail";

        //network
        public const string network_no_tip = "network_no_tip";
        /// <summary>
        /// With network_no_tip these make three network entries; the unprefixed reconnect entry
        /// further down is a separate value.
        /// </summary>
        public const string network_reconnect_time_tip = "network_reconnect_time_tip";
        public const string network_reconnect_tip = "network_reconnect_tip";

        //safe
        public const string safe_contact_GM = "safe_contact_GM";
        /// <summary>
        /// Together with safe_contact_GM just above, twelve safe_ entries; safe_bind_phone_05 keeps
        /// its numeric suffix as part of the value.
        /// </summary>
        public const string safe_bind_phone_phonecode = "safe_bind_phone_phonecode";
        public const string safe_bind_phone_logincode = "safe_bind_phone_logincode";
        public const string safe_contact = "safe_contact";
        public const string safe_bind_phone_05 = "safe_bind_phone_05";
        public const string safe_bind_info = "safe_bind_info";
        public const string safe_unbind_confirm = "safe_unbind_confirm";
        public const string safe_bind_max = "safe_bind_max";
        public const string safe_unbind_tip = "safe_unbind_tip";
        public const string safe_maccode_empty = "safe_maccode_empty";
        public const string safe_phonecode_empty = "safe_phonecode_empty";
        public const string safe_phonecode = "safe_phonecode";

        /// <summary>
        /// From here the block runs game, room, kick, button, nickname colour, VIP and recharge
        /// entries with no blank line between them.
        /// </summary>
        public const string game_inGame_tip = "game_inGame_tip";
        public const string game_hasno_lookon = "game_hasno_lookon";
        public const string room_password_six = "room_password_six";
        /// <summary>
        /// The three kick entries are told apart by suffix: room versus table, and GM versus
        /// player.
        /// </summary>
        public const string kick_from_room_GM = "kick_from_room_GM";
        public const string kick_from_table_GM = "kick_from_table_GM";
        public const string kick_from_table_player = "kick_from_table_player";
        public const string room_enter_fail = "room_enter_fail";
        public const string room_enter_timeout = "room_enter_timeout";
        public const string room_enter_queue_timeout = "room_enter_queue_timeout";
        public const string room_lock = "room_lock";
        /// <summary>
        /// Eight btn_ entries; btn_update and btn_update_rightnow are separate values even though
        /// one name extends the other.
        /// </summary>
        public const string btn_update = "btn_update";
        public const string btn_cancle = "btn_cancle";
        public const string btn_confirm = "btn_confirm";
        public const string btn_quit = "btn_quit";
        public const string btn_update_rightnow = "btn_update_rightnow";
        public const string btn_play_rightnow = "btn_play_rightnow";
        public const string btn_goto = "btn_goto";
        public const string btn_connnect = "btn_connnect";
        /// <summary>
        /// Eight nickname colour entries suffixed 0 through 7; the vip_color_ set further down
        /// covers the same range in five entries, as 0, 1_2, 3_4, 5_6 and 7.
        /// </summary>
        public const string nickname_color_vip_0 = "nickname_color_vip_0";
        public const string nickname_color_vip_1 = "nickname_color_vip_1";
        public const string nickname_color_vip_2 = "nickname_color_vip_2";
        public const string nickname_color_vip_3 = "nickname_color_vip_3";
        public const string nickname_color_vip_4 = "nickname_color_vip_4";
        public const string nickname_color_vip_5 = "nickname_color_vip_5";
        public const string nickname_color_vip_6 = "nickname_color_vip_6";
        public const string nickname_color_vip_7 = "nickname_color_vip_7";
        /// <summary>
        /// vip_need_recharge and vip_need_recharge2 are distinct values; the 2 is part of the
        /// string.
        /// </summary>
        public const string vip_recharge_tip = "vip_recharge_tip";
        public const string vip_need_recharge = "vip_need_recharge";
        public const string vip_need_recharge2 = "vip_need_recharge2";
        public const string vip_max = "vip_max";
        public const string vip_law_tip = "vip_law_tip";
        public const string vip_recharge_agreement = "vip_recharge_agreement";
        public const string vip_need_authen = "vip_need_authen";
        public const string vip_need_agree = "vip_need_agree";
        public const string vip_order = "vip_order";
        public const string vip_order_info = "vip_order_info";
        /// <summary>
        /// vip_item_exchange is a value of its own, and the entries named with it as a prefix are
        /// further separate values.
        /// </summary>
        public const string vip_card_des = "vip_card_des";
        public const string vip_card = "vip_card";
        public const string vip_item_exchange = "vip_item_exchange";
        public const string vip_item_exchange_add_percent = "vip_item_exchange_add_percent";
        public const string vip_item_exchange_nedd_gem = "vip_item_exchange_nedd_gem";
        public const string vip_item_exchange_add = "vip_item_exchange_add";
        public const string vip_cur_gem = "vip_cur_gem";
        public const string vip_item_price = "vip_item_price";
        /// <summary>
        /// The auto_exchange forms of vip_order and vip_order_info are separate values from the
        /// plain vip_order pair above.
        /// </summary>
        public const string vip_order_auto_exchange = "vip_order_auto_exchange";
        public const string vip_order_info_auto_exchange = "vip_order_info_auto_exchange";
        public const string vip_shop_item_extra = "vip_shop_item_extra";
        public const string vip_shop_item_price = "vip_shop_item_price";
        public const string vip_auto_exchange_tip = "vip_auto_exchange_tip";
        public const string vip_exchange_tip = "vip_exchange_tip";
        public const string vip_exchange_vipcard_tip = "vip_exchange_vipcard_tip";
        public const string vip_goldingot_lack = "vip_goldingot_lack";
        /// <summary>
        /// Five vip_detail entries: plain, outdate and notvip, plus second forms of plain and
        /// outdate ending in 2.
        /// </summary>
        public const string vip_detail = "vip_detail";
        public const string vip_detail_outdate = "vip_detail_outdate";
        public const string vip_detail_notvip = "vip_detail_notvip";
        public const string vip_detail2 = "vip_detail2";
        public const string vip_detail_outdate2 = "vip_detail_outdate2";
        public const string vip_order_gift_package = "vip_order_gift_package";
        /// <summary>
        /// The two-number suffixes such as 1_2 are whole parts of the value, so vip_color_1 or
        /// vip_color_2 alone are not entries here.
        /// </summary>
        public const string vip_color_0 = "vip_color_0";
        public const string vip_color_1_2 = "vip_color_1_2";
        public const string vip_color_3_4 = "vip_color_3_4";
        public const string vip_color_5_6 = "vip_color_5_6";
        public const string vip_color_7 = "vip_color_7";
        /// <summary>
        /// Three beautiful entries for up, down and outline sit with the colour entries.
        /// </summary>
        public const string vip_color_beautiful_up = "vip_color_beautiful_up";
        public const string vip_color_beautiful_down = "vip_color_beautiful_down";
        public const string vip_color_beautiful_outline = "vip_color_beautiful_outline";
        /// <summary>
        /// vip_item_recharge_extra and vip_item_recharge_extra0 differ only by the trailing 0.
        /// </summary>
        public const string vip_item_recharge_extra = "vip_item_recharge_extra";
        public const string vip_item_recharge_extra0 = "vip_item_recharge_extra0";
        public const string vip_ios_enterprise = "vip_ios_enterprise";
        /// <summary>
        /// Nine recharge_ entries in a row; recharge_goal_RMB_eachMonth near the end of the class
        /// is a tenth, named in a different style.
        /// </summary>
        public const string recharge_delay = "recharge_delay";
        public const string recharge_goldingot_success = "recharge_goldingot_success";
        public const string recharge_gold_success = "recharge_gold_success";
        public const string recharge_waiting = "recharge_waiting";
        public const string recharge_exp = "recharge_exp";
        public const string recharge_cancle = "recharge_cancle";
        public const string recharge_fail = "recharge_fail";
        public const string recharge_fail_usetip = "recharge_fail_usetip";
        public const string recharge_success = "recharge_success";
        public const string countdown = "countdown";

        public const string function_tip = "function_tip";

        public const string change_scene_tip = "change_scene_tip";
        public const string game_server_cut_tip = "game_server_cut_tip";
        /// <summary>
        /// The login_fail entries are split by cause: need_code, code, account_error and
        /// server_fail.
        /// </summary>
        public const string login_fail_need_code = "login_fail_need_code";
        public const string login_fail_code = "login_fail_code";
        public const string login_fail_account_error = "login_fail_account_error";
        public const string login_fail_server_fail = "login_fail_server_fail";

        public const string reconnect = "reconnect";

        public const string forbid_longtime_game = "forbid_longtime_game";
        public const string wechat_not_install = "wechat_not_install";
        public const string share_tip = "share_tip";
        /// <summary>
        /// The gamecity word sits at the end of the title entry but in the middle of the url entry,
        /// so the plain and gamecity pairs do not follow one naming pattern.
        /// </summary>
        public const string share_web_title = "share_web_title";
        public const string share_web_title_gamecity = "share_web_title_gamecity";
        public const string share_web_content = "share_web_content";
        public const string share_web_url = "share_web_url";
        public const string share_gamecity_web_url = "share_gamecity_web_url";
        public const string third_login_cancle = "third_login_cancle";
        public const string third_code_cancle = "third_code_cancle";
        public const string third_auth_fail = "third_auth_fail";
        /// <summary>
        /// Four bind_wechat entries, then four bind_code entries, plain, time, tip and error, then
        /// three more bind_ entries.
        /// </summary>
        public const string bind_wechat_tip = "bind_wechat_tip";
        public const string bind_wechat_fail = "bind_wechat_fail";
        public const string bind_wechat_other = "bind_wechat_other";
        public const string bind_wechat_success = "bind_wechat_success";
        public const string bind_code = "bind_code";
        public const string bind_code_time = "bind_code_time";
        public const string bind_code_tip = "bind_code_tip";
        public const string bind_code_error = "bind_code_error";
        public const string bind_alreay = "bind_alreay";
        public const string bind_clear_account = "bind_clear_account";
        public const string bind_already_no_reward = "bind_already_no_reward";
        /// <summary>
        /// download_url and download_gamecity_web_url repeat the plain-versus-gamecity split of the
        /// share url entries.
        /// </summary>
        public const string download_url = "download_url";
        public const string download_gamecity_web_url = "download_gamecity_web_url";
        public const string quit_app = "quit_app";
        public const string quit_login = "quit_login";

        /// <summary>
        /// find_seat_fail opens a mixed block; among the four input_ entries, phone has both an
        /// empty and an error value.
        /// </summary>
        public const string find_seat_fail = "find_seat_fail";
        public const string input_name_empty = "input_name_empty";
        public const string input_address_empty = "input_address_empty";
        public const string input_phone_empty = "input_phone_empty";
        public const string input_phone_error = "input_phone_error";
        /// <summary>
        /// match_info and match_simple_info are separate values, as are room_match and
        /// room_match_seat.
        /// </summary>
        public const string match_info = "match_info";
        public const string match_simple_info = "match_simple_info";
        public const string room_match = "room_match";
        public const string room_match_seat = "room_match_seat";
        public const string room_need_recharge = "room_need_recharge";
        public const string feedback_tip = "feedback_tip";
        public const string third_login_change = "third_login_change";
        public const string service = "service";
        public const string logout = "logout";

        /// <summary>
        /// The three _exdes entries differ only by their leading words: real_reward, gold and
        /// phonefee.
        /// </summary>
        public const string real_reward_exdes = "real_reward_exdes";
        public const string gold_exdes = "gold_exdes";
        public const string phonefee_exdes = "phonefee_exdes";
        /// <summary>
        /// Five succour_ entries: enough, tip, get, over_limit and not_bindwechat.
        /// </summary>
        public const string succour_enough = "succour_enough";
        public const string succour_tip = "succour_tip";
        public const string succour_get = "succour_get";
        public const string succour_over_limit = "succour_over_limit";
        public const string succour_not_bindwechat = "succour_not_bindwechat";

        public const string newuser_gift = "newuser_gift";

        /// <summary>
        /// offical_des1 through offical_des5 are numbered, while offical_des after them has no
        /// number; all six are separate values.
        /// </summary>
        public const string offical_des1 = "offical_des1";
        public const string offical_des2 = "offical_des2";
        public const string offical_des3 = "offical_des3";
        public const string offical_des4 = "offical_des4";
        public const string offical_des5 = "offical_des5";
        public const string offical_des = "offical_des";
        /// <summary>
        /// noBindWechat is camel-cased in both name and value, unlike the lower-case not_bindwechat
        /// entries above.
        /// </summary>
        public const string noBindWechat = "noBindWechat";
        public const string dupli_user_positive = "dupli_user_positive";
        public const string dupli_user_negative = "dupli_user_negative";
        /// <summary>
        /// rank_mine_none and rank_mine are distinct; the three rank_reset_ entries differ by
        /// richer, profit and gold.
        /// </summary>
        public const string rank_mine_none = "rank_mine_none";
        public const string rank_mine = "rank_mine";
        public const string rank_reset_richer = "rank_reset_richer";
        public const string rank_reset_profit = "rank_reset_profit";
        public const string rank_reset_gold = "rank_reset_gold";
        public const string agree_must = "agree_must";
        public const string channel_games = "channel_games";
        public const string copyright_company = "copyright_company";

        public const string copyright_version = "copyright_version";
        public const string copyright_version_hy = "copyright_version_hy";
        public const string about = "about";

        /// <summary>
        /// The two PartId_ entries keep their capitalised prefix in the value.
        /// </summary>
        public const string PartId_RechargeAgreement = "PartId_RechargeAgreement";
        public const string PartId_SportsQuiz = "PartId_SportsQuiz";
        /// <summary>
        /// Although these names end in address or url, each value is only the field's own text, not
        /// an address.
        /// </summary>
        public const string service_address = "service_address";
        public const string webview_common_url = "webview_common_url";
        public const string webview_sn_url = "webview_sn_url";
        public const string web_wechat_login_url = "web_wechat_login_url";

        public const string web_activity_url = "web_activity_url";
        public const string web_news_url = "web_news_url";
        public const string web_mac_url = "web_mac_url";
        /// <summary>
        /// The web_outer_sandbox_ entries match web_ entries below by name: shop_data, order,
        /// order_channel and exchange here, then three gift_package forms.
        /// </summary>
        public const string web_outer_sandbox_shop_data_url = "web_outer_sandbox_shop_data_url";
        public const string web_outer_sandbox_order_url = "web_outer_sandbox_order_url";
        public const string web_outer_sandbox_order_channel_url = "web_outer_sandbox_order_channel_url";
        public const string web_outer_sandbox_exchange_url = "web_outer_sandbox_exchange_url";
        
        public const string web_outer_sandbox_gift_package_data_url = "web_outer_sandbox_gift_package_data_url";
        public const string web_outer_sandbox_gift_package_order_url = "web_outer_sandbox_gift_package_order_url";
        public const string web_outer_sandbox_gift_package_order_channel_url = "web_outer_sandbox_gift_package_order_channel_url";

        /// <summary>
        /// Here sandbox comes after the callback name, as web_oppo_pay_cb_sandbox_url, rather than
        /// after web_outer as in the other sandbox entries.
        /// </summary>
        public const string web_oppo_pay_cb_sandbox_url = "web_oppo_pay_cb_sandbox_url";
        public const string web_shop_data_url = "web_shop_data_url";
        public const string web_order_url = "web_order_url";
        public const string web_order_channel_url = "web_order_channel_url";
        public const string web_exchange_url = "web_exchange_url";
        public const string web_oppo_pay_cb_url = "web_oppo_pay_cb_url";

        public const string web_gift_package_data_url = "web_gift_package_data_url";
        public const string web_gift_package_order_url = "web_gift_package_order_url";
        public const string web_gift_package_order_channel_url = "web_gift_package_order_channel_url";

        public const string webview_register_url = "webview_register_url";
        public const string web_aboutElectronicTag_url = "web_aboutElectronicTag_url";
        public const string web_copyright_url = "copyright_url";
        public const string web_userAgreement_url = "userAgreement_url";
        public const string webview_parentAgreement_url = "webview_parentAgreement_url";
        public const string web_privacy_treaty_url = "web_privacy_treaty_url";
        public const string recharge_goal_RMB_eachMonth = "recharge_goal_RMB_eachMonth";// 每月可充值

        public const string room_set_vip = "room_set_vip";// 牌桌设置密码
        /// <summary>
        /// version_update_day_start_time, random_BG_Count and wechat_offical_num are plain entries;
        /// random_BG_Count keeps its mixed case in the value.
        /// </summary>
        public const string version_update_day_start_time = "version_update_day_start_time";
        public const string random_BG_Count = "random_BG_Count";
        public const string wechat_offical_num = "wechat_offical_num";

        public const string banklevel_limit = "banklevel_limit";// 银行等级限制

        /// <summary>
        /// With the four near the top, these make seven rename_ values in the class.
        /// </summary>
        public const string rename_success = "rename_success";
        public const string rename_inputname = "rename_inputname";
        public const string rename_same = "rename_same";

        /// <summary>
        /// red_envelop_date is written without the e that the next three entries have, so a search
        /// for red_envelope misses it.
        /// </summary>
        public const string red_envelop_date = "red_envelop_date";
        public const string red_envelope_info = "red_envelope_info";
        public const string red_envelope_lordnum = "red_envelope_lordnum";
        public const string red_envelope_open_des = "red_envelope_open_des";

        public const string jump_game = "jump_game";

        /// <summary>
        /// rank_guide_info and rank_guide_rank_info are two distinct values.
        /// </summary>
        public const string rank_guide_info = "rank_guide_info";
        public const string rank_guide_rank_info = "rank_guide_rank_info";

        /// <summary>
        /// sign_tip1 and sign_tip2 are numbered; sign_can_modify_date_year extends
        /// sign_can_modify_date as a separate value.
        /// </summary>
        public const string sign_tip1 = "sign_tip1";
        public const string sign_tip2 = "sign_tip2";
        public const string sign_default = "sign_default";
        public const string sign_can_modify_date = "sign_can_modify_date";
        public const string sign_can_modify_date_year = "sign_can_modify_date_year";

        /// <summary>
        /// copy_btn_des and copy_btn_wechat_des differ only by the middle wechat word.
        /// </summary>
        public const string copy_btn_des = "copy_btn_des";
        public const string copy_btn_wechat_des = "copy_btn_wechat_des";

        /// <summary>
        /// Four piscation_ entries: tip, tip_gp, over_max_tip and, after the blank line, not_find.
        /// </summary>
        public const string piscation_tip = "piscation_tip";
        public const string piscation_tip_gp = "piscation_tip_gp";
        public const string piscation_over_max_tip = "piscation_over_max_tip";

        public const string piscation_not_find = "piscation_not_find";

        public const string privacy_tip = "privacy_tip";
        public const string privacy_title = "privacy_title";

        /// <summary>
        /// support and need_auth close the class as unprefixed entries.
        /// </summary>
        public const string support = "support";
        public const string need_auth = "need_auth";
    }
}
