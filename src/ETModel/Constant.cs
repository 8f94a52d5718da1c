/*
 * Holds the program's shared names and values in one static class: config file names and folders,
 * asset bundle name prefixes, key strings, resource paths, atlas, sound and scene names, limits,
 * UI colours, loading colour codes, packaging channel names and payment channel codes. It runs no
 * logic of its own. Other code combines these strings; HelperConfig, for example, joins
 * PATH_CONFIG with CONFIG_String to get "Config/InfoConfig". Most members are const, so their
 * values are copied into each caller at compile time and a change needs every user rebuilt. The
 * Color fields and ACCESS_FINE_LOCATION are plain static fields that any code can reassign at
 * runtime.
 */
using UnityEngine;
namespace ETModel
{
    public static class Constant
    {
        public const string GAME_NAME = "FSF";
        public const string VersionConfig = "Version.json";
        public const string CommonConfig = "common.json";
        public const string CodeConfig = "code.json";
        public const string GameConfig = "game.json";
        public const string CommonConfigPath = "common/";
        public const string CodeConfigPath = "code/";
        public const string GameConfigPath = "game/";
        public const ushort HALL_ID = 0;
        /// <summary>
        /// Bundle names are built as a prefix plus a name. AB_CODE is AB_PREFIX_COMMON followed by
        /// "code", and AB_NAME_SOUND is the same prefix followed by a name that ends in
        /// AB_NAME_SOUND_01.
        /// </summary>
        public const string AB_PREFIX_COMMON = "common@";
        public const string AB_PREFIX_GAME = "game@";
        public const string AB_CODE = "common@code";
        public const string AB_GAMEFSF = "game.fsf";
        //--------------config-----------------
        public const string CONFIG_String = "InfoConfig";
        public const string CONFIG_Sdk = "SdkConfig";
        //------------------------------
        public const string KEY_REGISTER_TIME = "Key.register_time";
        public const string KEY_SEND_MAC_ALREADY = "Key.has_send_mac";
        public const string KEY_WCS_VIP_DOMAIN = "Key.wcs_vip_domain";
        public const string KEY_NO_UPDATE_TIP_AGAIN = "Key.NO_UPDATE_TIP_AGAIN";//不再提示更新
        public const string KEY_NO_UPDATE_TIP_AGAIN_VERSION = "Key.NO_UPDATE_TIP_AGAIN_VERSION";//记录需要不再提示的版本号
        public const string KEY_VERSION = "Key.VERISON";
        public const string KEY_RES_VERSION = "Key.RES_VERISON";
        public const string KEY_USE_IP_CITY_CODE = "Key.USE_IP_CITY_CODE";
        public const string KEY_CITY_CODE = "Key.CITY_CODE";
        public const string KEY_CITY_CODE_SET = "Key.CITY_CODE_SET";
        public const string ACCESS_COARSE_LOCATION = "android.permission.ACCESS_COARSE_LOCATION";
        public const string ATLAS_AVATAR = "LobbyUserHeadAtlas";//大厅用户头像图集
        public const string ATLAS_COMMON = "LobbyCommonAtlas";//大厅通用图集
        public const string ATLAS_CHANNEL = "ChannelAtlas";//频道按钮图集
        public const string ATLAS_TABLE = "LobbyTableAtlas";//房间图集
        public const string ATLAS_RECHARGE = "RechargeAtlas";//充值图集
        public const string ATLAS_ROOM = "RoomAtlas_";	//房间图集(接合PATH_SPRITE_ATLAS)
        public const string ATLAS_EXCHANGE = "ExchangeAtlas";//兑换图集
        public const string ATLAS_PROP = "LobbyPropAtlas";//道具图集
        public const string ATLAS_HALL_SET = "LobbySetAtlas"; //大厅设置图集
        //---------------Path---------------
        public const string PATH_UIVIEW = "Prefabs/UIPanel/";//UIView的路径
        public const string PATH_ITEM = "Prefabs/UISlots/";//UI子面板
        public const string PATH_BG = "Prefabs/BG/";//背景图片
        public const string PATH_ATLAS = "Prefabs/Atlas/";//图集
        public const string PATH_SPRITE_ATLAS = "SpriteAtlas/";//图集
        public const string PATH_CONFIG = "Config/";//Config路径
        public const string PATH_SDKCONFIG = "Config/sdkconfig/";//Sdk 配置路径
        public const string PATH_PREFAB = "Prefabs/";//Prefab路径
        public const string PATH_RAWIMAGES = "RawImages/";//RawImages路径
        public const string PATH_SOUND = "Sounds/";//音效路径
        public const string PATH_ATLASIMAGES = "AtlasImages/";//通用图片路径
        public const string PATH_FONTS = "Fonts/";//字体路径
        public const string PATH_GAMEITEMS = "Prefabs/Games/";//子游戏独有图片预设路径
        public const string PATH_INDEPENDENT = "Independent/";//独有Path
        public const string PATH_GAMEITEMS_ABFile = "Games";//子游戏
        public const string PATH_EXPRESS = "Prefabs/Expression/"; //表情路径
        //gamelua
        public const string GameLuaBundleName = "gamelua";
        //---------------------------------
        public const string PATH_UIGAMEVIEW = "Prefabs/UIView/";//每个游戏的path
        public const string PATH_ATLASIMAGESLOCAL = "AtlasImages/UserHeadAtlas";//通用图片路径
        //sound----------------------
        public const string SOUND_BTN_PRESS = "btn_press";
        public const string SOUND_DIALOG_POP = "dialog_pop";
        public const string SOUND_HALL_BM = "hall_bm";
        public const string COMMON_REWARD = "getReward_bm";
        public const string AB_NAME_SOUND = "common@sounds__allsound";
        public const string AB_NAME_SOUND_01 = "allsound";
        //----Scene--------
        public const string SCENE_LAUNCH = "Launch";
        public const string SCENE_LOADING = "Loading";
        public const string SCENE_HALL = "Hall";
        public const string SCENE_GAME_LOADING = "GameLoading";
        public const string SCENE_GAME = "GameScene";
        //---maxcount------
        public const int LIMIT_MAX_COUNT = 8;
        public const int LIMIT_VIP_MAX = 7;
        public const string AVATAR_FRAME_0 = "700";
        //-------Colors-------
        public static Color LightColor = new Color(1.0f, 0.97254902f, 0.8862745f, 1f);
        public static Color DarkColor = new Color(0.8745098f, 0.8117647f, 0.67058825f, 1f);
        public static Color TransparentColor = new Color(1, 1, 1, 0);
        public static Color SectionBGOneColor = new Color(0.23137255f, 0.5529412f, 0.40392157f);
        public static Color SectionBGTwoColor = new Color(0.7764706f, 0.5921569f, 0.3764706f);
        public static Color SectionBGThreeColor = new Color(0.6784314f, 0.22352941f, 0.27450982f);
        public static Color SectionBGFourColor = new Color(0.42352942f, 0.36078432f, 0.5568628f);
        public static Color SectionBaseBGOneColor = new Color(0.08235294f, 0.42745098f, 0.26666668f);
        public static Color SectionBaseBGTwoColor = new Color(0.83137256f, 0.6313726f, 0.3254902f);
        public static Color SectionBaseBGThreeColor = new Color(0.5882353f, 0.12156863f, 0.1764706f);
        public static Color SectionBaseBGFourColor = new Color(0.20392157f, 0.21176471f, 0.39215687f);
        //----------LoadingColor---
        public const string COLOR_LOADING_4DDZ = "6B2311";
        public const string COLOR_LOADING_XLCH = "4A677D";
        public const string COLOR_LOADING_3DDZ = "4F1F00";
        public const string COLOR_LOADING_GUANPAI = "4F1F00";
        public const string COLOR_LOADING_FG_3DDZ = "#C5772A";
        public const string COLOR_LOADING_FG_GUANPAI = "#0DE5FF";
        //渠道
        //打包渠道
        public const string CHANNEL_DEFAULT = "solravan";
        public const string CHANNEL_IOS = "appstore";
        public const string CHANNEL_IOS_ENTERPRISE = "ios_enterprise";
        public const string CHANNEL_IOS_ENTERPRISE_SPECIAL = "ios_enterprise_special";
        public const string BUNDLE_ID_DEFAULT = "com.solravan.fsf";
        public const string PAY_CHANNEL_ALIPAY = "2F";//支付协议渠道支付宝
        public const string PAY_CHANNEL_WECHAT = "2E";//支付协议渠道微信
        public const string PAY_CHANNEL_APPSTORE = "3F";//支付协议渠道内购
        /// <summary>
        /// Unlike ACCESS_COARSE_LOCATION, this permission name is a static field rather than a
        /// const, so it is read at runtime and can be reassigned.
        /// </summary>
        public static string ACCESS_FINE_LOCATION = "android.permission.ACCESS_FINE_LOCATION";
    }
}
