/*
 * Gathers protocol constants in base_def, a byte-sized flag set in TByteState, and a component
 * that routes network messages to registered handlers. base_def holds buffer lengths, numbered
 * result codes and several families of single-bit masks, which are combined with OR and tested
 * with AND. The byte-sized USERDATA masks fit TByteState. TByteState wraps one byte whose methods
 * set, clear and test those bits, and its operators return new instances. The dispatcher keeps one
 * static delegate shared by every instance: AddGameMsgHandler and RemoveGameMsgHandler change it,
 * and HandleGameMsg calls every handler in the order they were added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Eldeto;

namespace ETModel
{
	/// <summary>
	/// Every member is const, so its value is compiled into each assembly that uses it; changing
	/// one means rebuilding those assemblies, not only this one.
	/// </summary>
	public class base_def
	{
		public const int MAX_PKG_SIZE        = 1024;					// 最大消息包尺寸	
		public const int SOCKET_BUFFER       = 10240;					// 连接缓冲区
		public const uint CONNECTION_TIMEOUT = 30;						// 取消连接超时
		/// <summary>
		/// The _UTF8 lengths are set on their own and are not computed from the plain lengths, so
		/// changing 33 here leaves 49 as it is.
		/// </summary>
		public const int USERINFO_ID_LEN     = 33;						// 用户账号长度
		public const int USERINFO_ID_LEN_UTF8= 49;						// UTF8编码长度
		public const int USERINFO_PSW_LEN    = 33;						// 用户密码长度	2008双线项目改为32	
		public const int USERINFO_PSW_LEN_UTF8 = 49;					// UTF8编码长度	
		public const int LOGIN_ERROR_INFO_LEN= 128;						// 错误消息长度
		public const int SERIAL_NUMBER_LEN   = 16;						// 用户唯一序列号长度	
		public const int COMBO_NAME_LEN		 = 17;						// 连击称号长度
		public const int COMBO_DUTY_LEN		 = 17;						// 连击官衔长度
		public const int CS_NAME_LEN		 = 64;						// 解说词名长度，内存有使用16
				
		public const byte BANK_PSW_LEN       = 20;				// Len of bank password 
		/// <summary>
		/// These hold the same values as USERINFO_ID_LEN, USERINFO_PSW_LEN and BANK_PSW_LEN but are
		/// independent constants. BANK_PSW_LEN is a byte while its CONST_ twin is an int.
		/// </summary>
		public const int  CONST_USERINFO_ID_LEN = 33;                    // Len of UserID  
		public const int  CONST_USERINFO_PSW_LEN = 33;                   // Len of Password 
		public const int  CONST_BANK_PSW_LEN = 20;                       // Len of Bank Password 
		
		// 聊天数据包大小
		public const int CHAT_DATA_LEN = 256;                             // Chat Data	
		public const int CHAT_WIDE_DATA_LEN = 512;                        // How many chars will be sent 
                                                                            // in the chatting pkg.
		
		// WorkSpace_SQL
		public const int CONST_LISTBUF_LEN = 1024;                        // List Buff 
																		  // 应对大奖赛排行榜需要使用的集群报名链接串	
		
		// Property 
		public const int ITEM_EFFECT_NUM_MAX = 3;						  // 道具效果数量的最大值
		public const int ITEM_NAME_LEN = 49;				              // 道具名称	
		public const int ITEM_DESCRIPTION_LEN = 128;                      // 描述信息，交易的扣税依据，及道具说明 

		// WorkSpace_Mail (邮件相关 2008-08-20)
		public const int WP_MAIL_USERADDR_LEN = 512;					  // 电子信箱地址长度
		public const int WP_MAIL_ERROR_LEN = 193;						  // 错误描述信息扩大

		// Mobile 
		public const int MOBILE_NUMBER_LEN = 16;						  // Len of mobile phone No.
		public const int BIND_CODE_LEN 	   = 16;                          // Len of binding code for mobile user binding by phone.
		public const int BIND_CODE_LEN12   = 12;				          // 绑定码长12码字符串  2009-09-10

		// Account_Struct.h 
		//----------------------------------------- 大厅
		public const int _MACHINE_LEN = 65;                               // Len of Machine ID
		public const int _SERVER_NAME_LEN = 32;                           // Server Name
		public const int _DB_NAME_LEN = 16;                               // DataBase Name
		public const int _DB_ID_LEN = 16;                                 // DataBase UserID
		public const int _DB_PSW_LEN = 32;				                  // DataBase Password
		public const int _GAME_CLASS_LEN = 16;                            // 游戏大类名称
		public const int _GAME_TYPE_LEN = 14;                             // 游戏名称：例如斗地主、梭哈、对战18张
		public const int _MONEY_NAME_LEN = 7;			                  //  2007-07-23 增加大行使用的积分币名称
		public const int _MONEY_UNIT_LEN = 7;	

		public const int _SCORE_NAME_LEN = 5;                             // 钻石
		public const int _SCORE_UNIT_LEN = 3;                             // 颗

		public const int _STR_LEN = 127;                                  // 游戏房间节点旁边的告示信息
		public const int _MONEY_NAME_LEN_2 = 11;
                                                                            // NODE_SETTINGS__2009-06
		public const int  _STR_LEN21 = 202;				                            // 游戏房间节点旁边的告示信息
		
		/// <summary>
		/// These eight masks use each bit of a byte once, from 0x80 down to 0x01, so any mix of
		/// them fits one TByteState. Ready plus allow-watch is 0x80 | 0x08 = 0x88, and
		/// Has(USERDATA_PLAYING) on that value is false.
		/// </summary>
		public const byte USERDATA_IAMREADY = 0x80;            // Constans for ucbyState  
		public const byte USERDATA_WATCHER = 0x40;             // 观察者
		public const byte USERDATA_PLAYING = 0x20;             // 正式玩家
		public const byte USERDATA_STOPEQUIP = 0x10;           // 停止用户道具生效
		public const byte USERDATA_ALLOWWATCH = 0x08;          // 允许旁观
		public const byte USERDATA_STOPEQUIP_3 = 0x04;         // 停止用户道具生效(第3位)
		public const byte USERDATA_CUTTING = 0x02;             // 用户断线中
		public const byte USERDATA_NOTALLOWINVITE = 0x01;      // 用户不接受邀请请求


		// 进入游戏房间节点返回结果值
		// Last Modified [12/20/2006]
		public const byte GS_HALL_COMEINROOM_FAIL_ALREADYUSER = 1;           // 重复进入
		/// <summary>
		/// Room-entry results are plain numbers compared with ==, not masks. The _NALLOW_ codes 2
		/// to 7 and the _USER_ codes 8 to 13 list the same reasons in the same order, so each
		/// _USER_ code is its _NALLOW_ twin plus 6. The value 255 covers any reason not listed.
		/// </summary>
		public const byte GS_HALL_COMEINROOM_FAIL_NALLOW_SCORE_L = 2;        // 积分不足
		public const byte GS_HALL_COMEINROOM_FAIL_NALLOW_SCORE_H = 3;        // 积分过高
		public const byte GS_HALL_COMEINROOM_FAIL_NALLOW_RUNAWAY_H = 4;      // 逃跑指数过高
		public const byte GS_HALL_COMEINROOM_FAIL_NALLOW_CUT_H = 5;          // 逃跑指数过高
		public const byte GS_HALL_COMEINROOM_FAIL_NALLOW_NETSPEED_H = 6;     // 网速太慢
		public const byte GS_HALL_COMEINROOM_FAIL_NALLOW_IP_H = 7;           // IP限止
		
		public const byte GS_HALL_COMEINROOM_FAIL_USER_SCORE_L = 8;          // 积分不足
		public const byte GS_HALL_COMEINROOM_FAIL_USER_SCORE_H = 9;          // 积分过高
		public const byte GS_HALL_COMEINROOM_FAIL_USER_RUNAWAY_H = 10;       // 逃跑指数过高
		public const byte GS_HALL_COMEINROOM_FAIL_USER_CUT_H = 11;           // 逃跑指数过高
		public const byte GS_HALL_COMEINROOM_FAIL_USER_NETSPEED_H = 12;      // 网速太慢
		public const byte GS_HALL_COMEINROOM_FAIL_USER_IP_H = 13;            // IP限止
		
		public const byte GS_HALL_COMEINROOM_FAIL_PSW_FAIL = 14;             // Password Fail
		public const byte GS_HALL_COMEINROOM_FAIL_YOURSCORE_L = 15;          // Your score is lower than min_limit
		public const byte GS_HALL_COMEINROOM_FAIL_NOPLAYING = 16;            // Not playing
		public const byte GS_HALL_COMEINROOM_FAIL_LOWPOINT = 17;             // Low of your point
		public const byte GS_HALL_COMEINROOM_FAIL_GAMEBEGIN = 18;            // Game has begun
		public const byte GS_HALL_COMEINROOM_FAIL_NOUSER = 19;               // System has no data of the user
		public const byte GS_HALL_COMEINROOM_FAIL_WATCHERSFULL = 20;         // Watchers was full
		
		public const byte GS_HALL_COMEINROOM_FAIL_QueueING = 21;             // User was queueing in a node named nametree
		public const byte GS_HALL_COMEINROOM_FAIL_MUST_Queue = 22;            // User must queue in a node named nametree
		public const byte GS_HALL_COMEINROOM_FAIL_FULL = 23;                 // The room is full
		public const byte GS_HALL_COMEINROOM_FAIL_FAIL = 255;                // Other reason
		
		// 存取款返回信息
		public const byte PROP_BANK_DRAWMONEY_SUCCESS = 1;               // 取款成功
		/// <summary>
		/// Bank results run from 1 to 16 with no gaps. The success codes are 1, 5 and 10, and every
		/// other value is a failure.
		/// </summary>
		public const byte PROP_BANK_DRAWMONEY_FAIL_MONEY_L = 2;          // 存款不足
		public const byte PROP_BANK_DRAWMONEY_FAIL_TESTROOM = 3;         // 测试房间
		public const byte PROP_BANK_DRAWMONEY_FAIL_PASSushort= 4;         // 密码错误
		public const byte PROP_BANK_SAVEMONEY_SUCCESS = 5;               // 存款成功
		public const byte PROP_BANK_SAVEMONEY_FAIL_MONEY_L = 6;          // 现金不足
		public const byte PROP_BANK_SAVEMONEY_FAIL_TESTROOM = 7;         // 测试房间
		public const byte PROP_BANK_SAVEMONEY_FAIL_PLAYING = 8;          // 游戏中不能存款
		public const byte PROP_BANK_FAIL_FIRSTUSE_PSW_NULL = 9;          // 首次使用请到大厅中设置银行密码
		public const byte PROP_BANK_CHGPSW_SUCCESS = 10;                 // 修改银行密码成功
		public const byte PROP_BANK_CHGPSW_FAIL_TESTROOM = 11;           // 测试房间，不允许修改
		public const byte PROP_BANK_CHGPSW_FAIL_OLD = 12;                // 原密码认证失败
		public const byte PROP_BANK_CHGPSW_FAIL_NEW_MIN_SIX= 13;          // 密码支持最小长度6位
		public const byte PROP_BANK_CHGPSW_FAIL_NETBUSY = 14;            // 网络忙，一会儿请重来
		public const byte PROP_BANK_DRAWMONEY_FAIL_PLAYING = 15;         // 游戏中不能存取款
		
		// 为防止刷银行密码错误次数，现需要在连续几次密码错误后，锁定30分钟 2006-9-5
		public const byte PROP_BANK_DRAWMONEY_FAIL_LOCKED= 16;                // 银行密码遭锁定
		
		// ==========TASK begins============
		public const int TASK_TITLE_LEN          = 24;					// 任务名称长度
		public const int TASK_INFO_LEN           = 48;					// 任务简介长度
		public const int TASK_REWARD_INFO_LEN     = 128;                  // 奖励内容描述长度 秒杀项目修改，原值为48 2010/11/19
		public const int TASK_PRISE_DESC		 = 48;					// 任务奖励描述
		public const int MAX_PRISE_NUM			 = 3;					// 任务最大奖励数目
		
		// WPS [08-01-24]
		public const int WPS_MOBILE_NUMBER_LEN = 16;						  // Len of mobile phone No.
		public const int WPS_BIND_CODE_LEN 	= 16;

		// ------------HALL2.0 转换gamecenter 格式 往里面添加的--------
		public const  int CONST_AREA_ID_LEN  = 33;						// Len of Area ID 
		public const int CONST_3RDPARTY_LEN = 256;
		public const int CONST_HALL_PROPERTY_LEN = 1000;               //HALL 属性

		public const int CONST_BUFF_LEN32 = 32;
		public const int CONST_BUFF_LEN64 = 64;
		public const int CONST_BUFF_LEN128 = 128;
		public const int CONST_BUFF_LEN256 = 256;
		public const int CONST_BUFF_LEN512= 512;
		public const int CONST_BUFF_LEN896 = 896;
		public const int CONST_BUFF_LEN999 = 999;
		
    // “保险柜”功能需要的修改 20090313
	public const int SAFEBOX_PSWLEN = 20;
	
// 游戏结果类型定义
	public const int GAMESCORE_RESULT_RUNAWAY = -2;
	/// <summary>
	/// Results are signed: runaway and lose are negative, draw is zero, and win, other, bonus and
	/// the exchange code are positive. No constant here uses 4.
	/// </summary>
	public const int GAMESCORE_RESULT_LOSE = -1;
	public const int GAMESCORE_RESULT_DRAW = 0;
	public const int GAMESCORE_RESULT_WIN = 1;
	public const int GAMESCORE_RESULT_OTHER = 2;
	public const int GAMESCORE_RESULT_BONUS = 3;
	public const int GAMESCORE_RESULT_EXCHANGE_MATCHCOIN=5;  //比赛币兑换道具, 玩家每多一个，加1分 2013-11-12


// 游戏房间内最大玩家数
    public const int GS_GAMEROOM_MAXUSERS = 8;

    /// <summary>
    /// The _RIGHT_ masks fill all 32 bits of a uint, one bit each, from 0x00000001 to 0x80000000. A
    /// right is present when (rights &amp; mask) != 0; for example, rights 0x0000000A hold
    /// _RIGHT_CHAT and _RIGHT_PLAY. The top mask exceeds int.MaxValue, so these must stay uint.
    /// </summary>
    public const uint _RIGHT_COMEINGAME         = 0x00000001;               // 允许旁观
    public const uint _RIGHT_CHAT               = 0x00000002;               // 允许聊天
    public const uint _RIGHT_WATCH              = 0x00000004;               // 允许进入BaseGameRoom
    public const uint _RIGHT_PLAY               = 0x00000008;               // 允许邀请,允许坐下参赛
    public const uint _RIGHT_ROOMMASTERKICK     = 0x00000010;               // 可以被游戏房间的房间主踢走
    public const uint _RIGHT_GLOBALCHAT         = 0x00000020;               // 可以进行广播聊天
    public const uint _RIGHT_MATCHUSER          = 0x00000040;               // 赛区的系统用户
    public const uint _RIGHT_VIPUSER            = 0x00000080;               // VIP 级别的用户  

 // add at Sep.17.2002
    public const uint _RIGHT_ALWAYSCOMEIN       = 0x00000100;               // StR
    public const uint _RIGHT_KICKUSER           = 0x00000200;               // 踢人，但是不能被StR踢走或者Active踢走
    public const uint _RIGHT_BLOCKCHAT          = 0x00000400;               // 在Hall 中发表 “侮辱言论” 被禁言
    public const uint _RIGHT_ENDGAME            = 0x00000800;               // 终止游戏，仅限于React终止游戏
    public const uint _RIGHT_WARRANT            = 0x00001000;               // 授权，被授权人拥有授权人的部分权限，要解决的问题

    public const uint _RIGHT_BLOCKCHAT_IP       = 0x00002000;
    public const uint _RIGHT_BLOCKCOMEINSERVER_PC= 0x00004000;              // 禁止该用户从本台电脑登录游戏房间
    public const uint _RIGHT_BLOCKCHAT_PC       = 0x00008000;               // 禁止该用户从本台电脑登录游戏房间后就不能聊天了

    public const uint _RIGHT_SYSINFO_SERVER     = 0x00010000;
    public const uint _RIGHT_SYSINFO_GAME       = 0x00020000;
    public const uint _RIGHT_SYSINFO_GLOBAL     = 0x00040000;
    public const uint _RIGHT_BLOCKALLUSERCHAT_SERVER = 0x00080000;          // 同_RIGHT_BLOCKCHAT_IP，但是不限游戏

    public const uint _RIGHT_POSTHTML           = 0x00100000;               // 发表HTML的权限
    public const uint _RIGHT_SAVEOPTIONTODB     = 0x00200000;               // 允许修改选项至数据库
    public const uint _RIGHT_TESTUSER           = 0x00400000;               // 内部测试用户(玩偶)
    public const uint _RIGHT_GM                 = 0x00800000;               // 发表HTML的权限(GM)
    public const uint _RIGHT_GM_HIDE            = 0x01000000;               // 发表HTML的权限(隐世GM) [ 2007-08-16 ]  
    public const uint _RIGHT_HAVE_CAMERA        = 0x02000000;               // 大厅视频标志  
    public const uint _RIGHT_MOBILE             = 0x04000000;               // 是否为手机用户
    public const uint _RIGHT_JUDGE              = 0x08000000;               // 免费赛制裁判员
    public const uint _RIGHT_VISITOR            = 0x10000000;               // 游客权限
    public const uint _RIGHT_SUBSCRIBER         = 0x20000000;               // 预约用户 
    public const uint _RIGHT_NEWVIP             = 0x40000000;               // 免费VIP标志
    public const uint _RIGHT_NEWVIP_ACTIVE      = 0x80000000;               // 免费VIP激活标志
    
    public const int GS_GAMEROOM_MAXWATCHERS = 32;                // 游戏房间内最大旁观数
    public const int GS_MAX_FORCE =                     8;              // 最大力度

// Node Flag
    public const ushort GS_NODE_FLAG_SCORE = 0x0001;                    // 积分模式
    /// <summary>
    /// Node flags fill all 16 bits of a ushort, one each from 0x0001 to 0x8000. The value 0x8000 is
    /// above short.MaxValue, so the type must stay ushort.
    /// </summary>
    public const ushort GS_NODE_FLAG_MONEY = 0x0002;                    // 金钱模式
    public const ushort GS_NODE_FLAG_MATCH = 0x0004;                    // 比赛模式 not use
    public const ushort GS_NODE_FLAG_EASY =	0x0008;                     // 简单模式
    public const ushort GS_NODE_FLAG_QUENE = 0x0010;                     // 排队模式
    public const ushort GS_NODE_FLAG_CUT_TRUST = 0x0020;                 // 断线后是否仍然算此人报名
    public const ushort GS_NODE_FLAG_UNLOCK = 0x0040;                    // 是否允许使用游戏解锁道具
    public const ushort GS_NODE_FLAG_VIDEO = 0x0080;                     // 多人同时游戏是否显示视频
    public const ushort GS_NODE_FLAG_LOG = 0x0100;                       // 是否记录游戏日志
    public const ushort GS_NODE_FLAG_NB = 0x0200;                        // ('NB') + 推荐型游戏（这些游戏都不太成熟，如果玩起来没有乐趣的话，系统将收回GameID）
    public const ushort GS_NODE_FLAG_JETTON = 0x0400;                    // 下注模式游戏
    public const ushort GS_NODE_FLAG_NEWGAME = 0x0800;                   // 每次游戏启动时将更新
    public const ushort GS_NODE_FLAG_HIDENAME = 0x1000;                  // 隐藏玩家姓名标识
    public const ushort GS_NODE_FLAG_ALLOWCHAT = 0x2000;                 // 允许游戏室的玩家发送聊天信息
    public const ushort GS_NODE_FLAG_LIMITWATCH = 0x4000;                // 限制旁观必须开局前半分钟内才能进入(狮子推球)
    public const ushort GS_NODE_FLAG_JJS = 0x8000;                    // 是否是竞技赛

// Extended Property display on the game login dialog 
    public const uint GS_NODE_FLAGEX_LOCAL = 0x00000001;                  // Show a locally client program
    /// <summary>
    /// Extended node flags are a second, separate set of 32 single-bit masks in a uint. Their
    /// values overlap the GS_NODE_FLAG values numerically, so a value must be tested against the
    /// set it came from: 0x0001 is the score flag in one set and LOCAL in the other.
    /// </summary>
    public const uint GS_NODE_FLAGEX_JY30 = 0x00000002;                   // 是否是30服务器
    public const uint GS_NODE_FLAGEX_SHOWTABLE_MOBILE = 0x00000004;       // Show The Table Number --- MOBILE
    public const uint GS_NODE_FLAGEX_VISITOR = 0x00000008;                // 可以游客登录
    public const uint GS_NODE_FLAGEX_NETFOX_GAME = 0x00000010;            // 外部研发的游戏
    public const uint GS_NODE_FLAGEX_REFUSEINVITE = 0x00000020;           // 拒绝邀请
    public const uint GS_NODE_FLAGEX_LUA_MOBILE_GAME = 0x00000040;        // 电信号码游戏
    public const uint GS_NODE_FLAGEX_QUESTION = 0x00000080;               // 答题房间 
    public const uint GS_NODE_FLAGEX_KEYWORD = 0x00000100;                // 关键字房间     
    public const uint GS_NODE_FLAGEX_GAME_CONFIG = 0x00000200;            // 配置文件
    public const uint GS_NODE_FLAGEX_LOG_SPEAKER = 0x00000400;            // 记录游戏解说信息
    public const uint GS_NODE_FLAGEX_FORBID_CHAT = 0x00000800;            // 禁止聊天
    public const uint GS_NODE_FLAGEX_FORBID_WATCH = 0x00001000;           // 禁止旁观
    public const uint GS_NODE_FLAGEX_WIRELESS_GAME = 0x00002000;          // 无线通游戏      
    public const uint GS_NODE_FLAGEX_SIMULATE_TAX = 0x00004000;           // 试玩房间是否收税
    public const uint GS_NODE_FLAGEX_DONT_SHOW_RES = 0x00008000;          // 不显示输赢数额  2012 标准化需求
    public const uint GS_NODE_FLAGEX_TABLE_SET_GAME = 0x00010000;         // 双境怀抱琵琶
    public const uint GS_NODE_FLAGEX_AUTOREADY_BYTIME = 0x00020000;       // 积分房间 倒计时开始 
    public const uint GS_NODE_FLAGEX_BASE_SERVICE_FEE = 0x00040000;       // 是否使用基础费率
    public const uint GS_NODE_FLAGEX_CG_SVRFEE_IN_UPDATE = 0x00080000;    // 需要在更新配置文件后修改服务费 2012-08-21
    public const uint GS_NODE_FLAGEX_HALL_SIGNUP_MATCH = 0x00100000;      // 这个比赛帐户需要增长 (加载点所在的服务器的大厅服务器增加在线会员)
    public const uint GS_NODE_FLAGEX_CXDJS = 0x00200000;                  // 楚汉大皇帝
    public const uint GS_NODE_FLAGEX_CUSTOMER_CONFIG = 0x00400000;        // 自定义配置文件  2014-09-16 add
    public const uint GS_NODE_FLAGEX_TAXTOFEE_GAME = 0x00800000;          // 消耗道具成为彩局服务费
    public const uint GS_NODE_FLAGEX_SUBSCRIBESEAT_GAME = 0x01000000;     // 叫号模式
    public const uint GS_NODE_FLAGEX_CONNECT_POSTSERVER = 0x02000000;     // 服务器连接邮件服务器
    public const uint GS_NODE_FLAGEX_GOLD_BEANS = 0x04000000;             // 金豆游戏
    public const uint GS_NODE_FLAGEX_HIDE_TABLE = 0x08000000;             // 该游戏不显示有多少桌子
    public const uint GS_NODE_FLAGEX_JYIPC = 0x10000000;                  // IPC游戏
    public const uint GS_NODE_FLAGEX_REALTIME_RANK = 0x20000000;          // 大奖赛实时排名
    public const uint GS_NODE_FLAGEX_HIDE_ROOM = 0x40000000;              // 房间隐藏
    public const uint GS_NODE_FLAGEX_FIELD_GAME = 0x80000000;             // 特定的野外游戏，进入在线数加 100

// Node TreeFlag
    public const byte GS_TREE_FLAG_MATCH = 0x01; 						// 分赛区
    /// <summary>
    /// Tree flags use the six low bits, 0x01 to 0x20. The three level flags are separate bits, so
    /// more than one can be set at once.
    /// </summary>
    public const byte GS_TREE_FLAG_GAME = 0x02; 							// 分游戏（分支、分玩法）
    public const byte GS_TREE_FLAG_SERVICE = 0x04; 						// 分分区
    public const byte GS_TREE_FLAG_LOW_LEVEL = 0x08; 						// 初级
    public const byte GS_TREE_FLAG_MID_LEVEL = 0x10; 						// 中级 
    public const byte GS_TREE_FLAG_HIGH_LEVEL = 0x20; 						// 高级
    
// Node GameFeeMethod (GAME_SETTINGS_FOREX_2 [CASE] 2008-09-23)
    public const byte GS_GAMEFEE_METHOD_TIME = 0x01;                      // 按时长计费
    /// <summary>
    /// Fee methods are four single bits, 0x01 to 0x08, combined with OR like the other flag sets.
    /// </summary>
    public const byte GS_GAMEFEE_METHOD_ROUND = 0x02;                     // 按局数计费(非大赛系列生效 GAME_SETTINGS_GAMEFEE_ROUNDS_2 [CASE] 2008-09-23)
    public const byte GS_GAMEFEE_METHOD_PERDAY = 0x04;                    // 按天计费
    public const byte GS_GAMEFEE_METHOD_GAMETIME = 0x08;                  // Game_SETTINGS_GAMEFEE_GAMETIMES_2 [CASE] 2008-09-27

// 踢人命令需要的结构
	public const uint KICKUSER_SUCCESS = 0;
	/// <summary>
	/// Kick results are plain codes compared with ==: 0 is success and 1 to 6 are failures.
	/// </summary>
	public const uint KICKUSER_FAIL_CANTKICKSELF = 1;
	public const uint KICKUSER_FAIL_YOUARENOTVIP = 2;
	public const uint KICKUSER_FAIL_ISPLAYING = 3;
	public const uint KICKUSER_FAIL_NOTINSAMETABLE = 4;
	public const uint KICKUSER_FAIL_VIPGRADELOW = 5;
    public const uint KICKUSER_FAIL_NET = 6;           //断线重连

	}

	/// <summary>
	/// A mutable reference type holding one byte of bit flags. The no-argument constructor starts
	/// at 0, and each method below works on m_State directly.
	/// </summary>
	public class TByteState
	{
		public byte m_State;

		public TByteState()
		{
			m_State = 0;
		}

		public TByteState(byte t)
		{
			m_State = t;
		}

		//"=="
		public static bool operator ==(TByteState State1, TByteState State2)
		{
			// Both operands are read through m_State, so a null on either side throws
			// NullReferenceException. x == null also picks this overload and throws, so a null
			// test needs is null or ReferenceEquals. Only the byte is compared, so two different
			// instances holding 0x20 are equal.
			return State1.m_State == State2.m_State;
		}

		//"!="
		public static bool operator !=(TByteState State1, TByteState State2)
		{
			return !(State1.m_State == State2.m_State);
		}

		//"=="
		public static bool operator ==(TByteState State1, byte State)
		{
			// Compares the held byte with a raw byte: a state holding 0xA0 equals 0xA0 but not
			// 0x20. Use Has to test a single bit.
			return State1.m_State == State;
		}

		//"!="
		public static bool operator !=(TByteState State1, byte State)
		{
			return !(State1.m_State == State);
		}
        //"+"
		public static TByteState operator +(TByteState lhs, TByteState rhs)
		{
			// Copies lhs so neither operand changes, then ORs in the bits of rhs. 0x80 + 0x20
			// gives 0xA0, and adding a bit that is already set changes nothing, unlike arithmetic.
			TByteState result = new TByteState(lhs.m_State);
			result.Add(rhs.m_State);
			return result;
		}
        //"+"
		public static TByteState operator +(TByteState lhs, byte rhs)
		{
			TByteState result = new TByteState(lhs.m_State);
			result.Add(rhs);
			return result;
		}
        //"-"
		public static TByteState operator -(TByteState lhs, TByteState rhs)
		{
			// Clears bits rather than subtracting: 0xA0 - 0x80 gives 0x20, and 0x20 - 0x80 stays
			// 0x20 because that bit was not set. Both operands are left unchanged.
			TByteState result = new TByteState(lhs.m_State);
			result.Sub(rhs.m_State);
			return result;
		}
        //"-"
		public static TByteState operator -(TByteState lhs, byte rhs)
		{
			TByteState result = new TByteState(lhs.m_State);
			result.Sub(rhs);
			return result;
		}


		//清除整个状态
		public void Clear()
		{
			m_State = 0;
		}

        //设置指令状态
        public void Set(byte State)
		{
			// Replaces all bits at once, unlike Add, which keeps the existing ones.
			m_State = State;
		}

        //获取指令状态
        public byte Get()
		{
			return m_State;
		}

		//获取进程状态
		public byte GetWithMask(byte Mask)
		{
			// Keeps only the bits in Mask: state 0xA0 with mask 0x30 gives 0x20.
			return (byte)(m_State & Mask);
		}

        //增加指令状态
        public void Add(byte State)
		{
			// ORs in place, so it changes this instance, while the + operators work on a copy.
			m_State |= State;
		}

        //删除指令状态
        public void Sub(byte State)
		{
			// ~State widens to int, so the byte cast keeps only the low eight bits. ~0x80 becomes
			// 0x7F, and ANDing with it clears bit 0x80 alone.
			m_State &= (byte)(~State);

		}

		//比较状态,是全等关系
		public bool Is(byte State)
		{
			// Requires an exact match of all eight bits, so state 0xA0 does not pass Is(0x20).
			return m_State == State;
		}

		//比较状态，该状态属于用户属性的一部分
		public bool Has(byte State)
		{
			// True when any bit of State is set. State 0xA0 gives true for Has(0x20) and also for
			// Has(0x21), so a multi-bit argument means any of those bits, not all of them. Has(0)
			// is always false.
			return (m_State & State) > 0;
		}
	}
		
	/// <summary>
	/// 消息分派（调度）组件。负责分派来自服务器或内部构件的消息，并指派到相应的游戏逻辑实现中。
	/// </summary>
	public class DispatherLuaMessageComponent : Component
    {
		/// <summary>
		/// Static, so one handler list is shared by every instance of this component and outlives
		/// any one of them; handlers stay referenced until they are removed.
		/// </summary>
		public static Action<JYJsonMessage> CbOnNetMsg;

		//收到服务器消息，先处理消息包，后续发给Lua层使用
        public void HandleAndEnqueueMsg(JYJsonMessage item)
        {
            // Forwards the message to the NetMsgQueue singleton and does not call the handlers
            // here.
            Eldeto.Singleton<NetMsgQueue>.Instance.HandleMessages(item);
        }
        /// <summary>
        /// 是否一个未知格式的消息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        static bool IsUnknownMsg(System.Object obj)
        {
            // True for any byte array, empty ones included; null and every other type give false.
            if (obj is byte[])
                return true;

            return false;
        }

		/// <summary>
		/// AddGameMsgHandler
		/// </summary>
		/// <param name="gameMsgHandler">Game message handler.</param>
		public void AddGameMsgHandler(Action<JYJsonMessage> gameMsgHandler)
		{
			// A handler added twice is called twice for each message.
			CbOnNetMsg += gameMsgHandler;
		}
        
		//删除一个游戏消息事件
		public void RemoveGameMsgHandler(Action<JYJsonMessage> gameMsgHandler)
		{
			// Removes one registration, the last one added for that handler. Removing a handler
			// that was never added leaves the list unchanged.
			CbOnNetMsg -= gameMsgHandler;
		}

		public void HandleGameMsg(JYJsonMessage msg)
		{
			// The null check covers the case with no handlers. Handlers run in the order they were
			// added, and an exception from one stops the rest and reaches the caller.
			if (CbOnNetMsg != null) {
				CbOnNetMsg (msg);
			}
		}

    }
}
