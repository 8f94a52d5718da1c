/*
 * String constants used as keys, grouped loosely by feature with short marker comments. Each value
 * equals its own identifier, and member names in a class are unique, so no two keys collide and a
 * key can be traced by searching for its text. The class is static and holds only const fields, so
 * the strings are compile-time literals that the compiler copies into every place that uses them.
 * Code in another assembly keeps the old text until that assembly is rebuilt.
 */
using UnityEngine;

namespace ETModel
{
/// <summary>
/// CommonNotify
/// </summary>
public static class CommonNotify
{
    /// <summary>
    /// The parentheses around this literal and the others like it change nothing; the constant is
    /// still the plain string.
    /// </summary>
    public const string             Com_HeartBeatMissed                     = ("Com_HeartBeatMissed");                              //act:null;
    public const string             Com_DisconnectedUnnatural               = ("Com_DisconnectedUnnatural");                        //act:null;
    public const string             Com_LoginFail                           = ("Com_LoginFail");                                    //act:null;
    public const string             Com_DownloadingFinish                   = ("Com_DownloadingFinish");                            //act:null;
    public const string             Com_HallUpdateUserInfo                  = ("Com_HallUpdateUserInfo");                           //act:null;
    public const string             Com_HallUpdateScore                     = ("Com_HallUpdateScore");                              //act:null;
    public const string             Com_RedrawView                          = ("Com_RedrawView");                                   //act:null;
    //avatarframe
    public const string             Com_GetAvatarFrameList                  = ("Com_GetAvatarFrameList");                           //act:null;
    /// <summary>
    /// This key is kept distinct from Com_GetAvatarFrameList, so code that matches one key never
    /// matches the other.
    /// </summary>
    public const string             Com_ChangeAvatarFrame                   = ("Com_ChangeAvatarFrame");                            //act:null;

    //share
    public const string             Com_SDK_SHARE_SUCCESS                   = ("Com_SDK_SHARE_SUCCESS");                            //act:null;

    //shop
    public const string             Com_SHOP_GET_DATA_RET                   = ("Com_SHOP_GET_DATA_RET");                            //act:null;
    /// <summary>
    /// Success and failure of an order are separate keys rather than one key with a status, so each
    /// outcome has to be matched on its own.
    /// </summary>
    public const string             Com_SHOP_ORDER_SUCCESS                  = ("Com_SHOP_ORDER_SUCCESS");                           //act:null;
    public const string             Com_SHOP_ORDER_FAIL                     = ("Com_SHOP_ORDER_FAIL");                              //act:null;
    public const string             Com_SHOP_EXCHANGE_WEB_RESULT            = ("Com_SHOP_EXCHANGE_WEB_RESULT");                     //act:null;

    /// <summary>
    /// The Android and iOS variants are separate strings, so each one must be matched by its own
    /// key.
    /// </summary>
    public const string             Com_SHOP_ANDROID_CLIENT_OKAY            = "Com_SHOP_ANDROID_CLIENT_OKAY";                       //act:null;

    public const string             Com_SHOP_IOS_CLIENT_OKAY                = "Com_SHOP_IOS_CLIENT_OKAY";                           //act:null;

    public const string             Com_SHOP_UI_CLOSE                       = "Com_SHOP_UI_CLOSE";                                  //act:null;
    //vip
    public const string             Com_UPDATE_NEW_VIP_INFO                 = ("Com_UPDATE_NEW_VIP_INFO");                          //act:null;
    public const string             Com_UpdateWealth                        = ("Com_UpdateWealth");                                 //act:null;
    public const string             Com_SignIn                              = ("Com_SignIn");                                       //act:null;
    public const string             Com_GetVipData                          = ("Com_GetVipData");                                   //act:null;
    /// <summary>
    /// Com_RefreshRedPoint is only one of several red point keys. Mail, avatar frame, activity,
    /// news and main tab each have their own, and all of them are distinct strings, so matching
    /// this one covers none of the others.
    /// </summary>
    public const string             Com_RefreshRedPoint                     = ("Com_RefreshRedPoint");                              //act:null;

    //mail
    public const string             Com_GetMailList                         = ("Com_GetMailList");                                  //act:null;
    /// <summary>
    /// The value keeps the Readpoint spelling of the identifier, so a literal typed by hand
    /// elsewhere must match it exactly.
    /// </summary>
    public const string             Com_RefreshMailReadpointCache           = ("Com_RefreshMailReadpointCache");                    //act:null;
    public const string             Com_DelInvalidMail                      = ("Com_DelInvalidMail");                               //act:null;
    public const string             Com_GetMailReward                       = ("Com_GetMailReward");                                //act:null;

    public const string Com_RealNameResult = "Com_RealNameResult";
    //userinfo
    public const string             Com_InitUserinfoView                    = ("Com_InitUserinfoView");                             //act:null;
    public const string             Com_ModifyNicknameResult                = ("Com_ModifyNicknameResult");                         //act:null;
    public const string             Com_CanModifyNameResult                 = ("Com_CanModifyNameResult");                          //act:null;
    //wechat
    public const string             Com_BindWechatSuccessUpdateBaseInfo     = ("Com_BindWechatSuccessUpdateBaseInfo");              //act:null;
    /// <summary>
    /// This key and Com_BindWechatSuccessUpdateBaseInfo are unrelated strings despite the shared
    /// WeChat wording, and each must be matched exactly.
    /// </summary>
    public const string Com_GetWechatBindCodeResp = "Com_GetWechatBindCodeResp";
    public const string             Com_GetSignatureResp                    = ("Com_GetSignatureResp");                             //act:null;
    public const string             Com_ModifySignatureResp                 = ("Com_ModifySignatureResp");                          //act:null;
    public const string             Com_UpdateThirdAvatar                   = ("Com_UpdateThirdAvatar");                            //act:null;

    //safebox
    public const string             Com_InitSafeboxView                     = ("Com_InitSafeboxView");                              //act:null;
    public const string             Com_SafeboxDrawMoney                    = ("Com_SafeboxDrawMoney");                             //act:null;
    public const string             Com_SafeboxSaveMoney                    = ("Com_SafeboxSaveMoney");                             //act:null;
    public const string             Com_SafeboxModifyPsw                    = ("Com_SafeboxModifyPsw");                             //act:null;
    public const string             Com_SafeboxSetPsw                       = ("Com_SafeboxSetPsw");                                //act:null;
    public const string             Com_SafeboxResetPsw                     = ("Com_SafeboxResetPsw");                              //act:null;
    public const string             Com_AutoSave                            = ("Com_AutoSave");                                     //act:null;
    public const string             Com_SafeboxAutoSaveMoney                = ("Com_SafeboxAutoSaveMoney");                         //act:null;

    public const string             Com_EnterRoomExp                        = ("Com_EnterRoomExp");                                 //act:null;

    public const string             Com_RELOGIN_WITH_ACCOUNT_DIALOG         = "Com_RELOGIN_WITH_ACCOUNT_DIALOG";

    public const string             Com_CutUser_Return_InRoom               = "Com_CutUser_Return_InRoom";

    /// <summary>
    /// The RedEnvelope keys and the Redpacket keys further down use two spellings, so a search for
    /// these keys needs to cover both.
    /// </summary>
    public const string Com_OnGetRedEnvelope = "Com_OnGetRedEnvelope";
    public const string Com_OnSplitRedEnvelope = "Com_OnSplitRedEnvelope";

    public const string             Com_LoginTimeout                        = ("Com_LoginTimeout");                                 //act:null;
    public const string Com_EnterRoomSuccess = "Com_EnterRoomSuccess";
    public const string Com_EnterRoomFail = "Com_EnterRoomFail";
    public const string Com_HallRecover = ("Com_HallRecover");
    public const string Com_EnterRoomTimeout = ("Com_EnterRoomTimeout");
    public const string Com_PiscationBaseinfoResp           = "Com_PiscationBaseinfoResp";

    public const string Com_HallInOtherRoom = "Com_HallInOtherRoom";
    public const string             Com_RefreshAvatarframeRedPoint          = ("Com_RefreshAvatarframeRedPoint");

    public const string             Com_SuccourResp                         = ("Com_SuccourResp");
    /// <summary>
    /// Com_HintMsgEx begins with the full text of Com_HintMsg. Only an exact comparison tells them
    /// apart; a prefix test on Com_HintMsg also matches this key.
    /// </summary>
    public const string Com_HintMsgEx = ("Com_HintMsgEx");
    public const string Com_HintMsg = ("Com_HintMsg");

    public const string Com_ServerCut = "Com_ServerCut";
    public const string Com_TaskConnectError = "Com_TaskConnectError";
    public const string Com_UpdateCash = ("Com_UpdateCash");
    public const string Com_UpdateGoldIngot = ("Com_UpdateGoldIngot");
    public const string Com_GsloginMsg = ("Com_GsloginMsg");
    public const string Com_RefreshServerroomUsers = "Com_RefreshServerroomUsers";

    public const string Com_GetPushMessage = "Com_GetPushMessage";


    public const string Com_OnUserData22Return = ("Com_OnUserData22Return");

    public const string Com_LoginResult = ("Com_LoginResult");
    /// <summary>
    /// Com_EnterTableTimeout here and Com_ENTER_TABLE_TIMEOUT further down are different strings
    /// under ordinal comparison. A sender and a receiver must use the same constant to meet.
    /// </summary>
    public const string Com_EnterTableTimeout = ("Com_EnterTableTimeout");

    public const string             Com_ActivityWebFail                     = ("Com_ActivityWebFail");
    public const string             Com_ActivityWebResult                   = ("Com_ActivityWebResult");
    /// <summary>
    /// These mixed-case redpoint cache keys and the upper-case REDPOINT keys below are all separate
    /// strings; nothing maps one onto another.
    /// </summary>
    public const string             Com_RefreshActivityRedpointCache        = ("Com_RefreshActivityRedpointCache");
    public const string             Com_RefreshNewsRedpointCache            = ("Com_RefreshNewsRedpointCache");

    public const string             Com_ThirdAccountChanged                 = ("Com_ThirdAccountChanged");
    public const string             Com_RedpacketListResp                   = ("Com_RedpacketListResp");

    public const string             Com_StartMarquee                        = ("Com_StartMarquee");
    public const string             Com_FromGameToHall                      = ("Com_FromGameToHall");
    public const string             Com_OnApplicationPauseFalse             = ("Com_OnApplicationPauseFalse");
    public const string             Com_ModifyUserheadResult                = ("Com_ModifyUserheadResult");

    /// <summary>
    /// Because each field here is a compile-time constant, it can serve as a switch case label or
    /// an attribute argument, which a static readonly string could not.
    /// </summary>
    public const string Com_INIT_TABLES_VIEW = "Com_INIT_TABLES_VIEW";
    public const string Com_REFRESH_TABLES_VIEW = "Com_REFRESH_TABLES_VIEW";
    public const string Com_ENTER_TABLE_TIMEOUT = "Com_ENTER_TABLE_TIMEOUT";
    public const string Com_TABLE_FIND_SEAT_SUCCESS = "Com_TABLE_FIND_SEAT_SUCCESS";
    public const string Com_TABLE_FIND_SEAT_FAIL = "Com_TABLE_FIND_SEAT_FAIL";
    public const string Com_UPDATE_TABLE_VIEW_TITLE = "Com_UPDATE_TABLE_VIEW_TITLE";
    public const string Com_TABLE_FIND_SEAT_TIMEOUT = "Com_TABLE_FIND_SEAT_TIMEOUT";

    /// <summary>
    /// This key differs from Com_RefreshServerroomUsers only in case and underscores. Under ordinal
    /// comparison the two are separate keys, so both sides of an exchange must agree on one
    /// constant.
    /// </summary>
    public const string Com_REFRESH_SERVERROOM_USERS = "Com_REFRESH_SERVERROOM_USERS";

    public const string Com_GET_EXCHANGE_LIST = "Com_GET_EXCHANGE_LIST";
    public const string Com_GET_EXCHANGE_ITEM_STOCK = "Com_GET_EXCHANGE_ITEM_STOCK";
    public const string Com_GET_EXCHANGE_RECORD = "Com_GET_EXCHANGE_RECORD";
    public const string Com_GET_EXCHANGE_PRODUCT_RESULT = "Com_GET_EXCHANGE_PRODUCT_RESULT";

    public const string Com_GET_RANK_RESP = "Com_GET_RANK_RESP";

    public const string Com_REFRESH_MAINTAB_ACTIVITY_REDPOINT = "Com_REFRESH_MAINTAB_ACTIVITY_REDPOINT";
    public const string Com_REFRESH_MAINTAB_NEWS_REDPOINT = "Com_REFRESH_MAINTAB_NEWS_REDPOINT";
    public const string Com_REFRESH_MAINVIEW_ACTIVITY_REDPOINT = "Com_REFRESH_MAINVIEW_ACTIVITY_REDPOINT";

    public const string Com_GET_REDPACKET_REWARD_RESP = "Com_GET_REDPACKET_REWARD_RESP";
    public const string Com_BIND_PHONE = "Com_BIND_PHONE";


    /// <summary>
    /// This key is separate from both server-room-users keys above; all three are different
    /// strings.
    /// </summary>
    public const string Com_GetServerUserCountResp = "Com_GetServerUserCountResp";

    /// <summary>
    /// A new key should keep its value equal to its name, so that it cannot collide with any
    /// existing key.
    /// </summary>
    public const string Com_GiftPackageGetData = "Com_GiftPackageGetData";
}
}
