/*
 * Keeps one scene-persistent controller that bridges game networking and Lua. Start or StartGame
 * registers OnGameMsg with the DispatherLuaMessageComponent and turns on NetMsgDispatcher. Each
 * incoming JYJsonMessage then goes to the single callback Lua set through AddListener. Outgoing
 * JSON goes through the hall or game session, and leaving disposes the matching session and clears
 * the dispatcher queue. The class also sends BestHTTP POST/GET requests and toggles
 * HTTPUpdateDelegator threading.
 */
using System;
using UnityEngine;
using ETModel;
using UnityEngine.SceneManagement;
using BestHTTP;


namespace Brivolio
{
    [LuaCallCS]
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// One Lua callback only; each AddListener replaces the previous one.
        /// </summary>
        static Action<JYJsonMessage> m_MsgHandlerInLua;
        /// <summary>
        /// Set in Awake and cleared in OnDestroy.
        /// </summary>
        public static GameController Instance;

        /// <summary>
        /// Static and set only by RegisterMsgHandler; OnDestroy does not reset it.
        /// </summary>
        private static bool m_RegisteredMsgHandler = false;
        private void RegisterMsgHandler()
        {
            // Calls RemoveGameMsgHandler before adding; both Start and StartGame come through
            // here.
            RemoveGameMsgHandler();
            Game.Scene.GetComponent<DispatherLuaMessageComponent>().AddGameMsgHandler(OnGameMsg);
            m_RegisteredMsgHandler = true;
        }

        private void RemoveGameMsgHandler()
        {
            var luaMsgHandlerCmp = ETModel.Game.Scene.GetComponent<DispatherLuaMessageComponent>();
            if (luaMsgHandlerCmp != null)
            {
                luaMsgHandlerCmp.RemoveGameMsgHandler(OnGameMsg);
            }

        }


        void OnDestroy()
        {
            RemoveGameMsgHandler();
            Instance = null;
        }

        void Awake()
        {
            // Keeps this object alive across scene loads, so Instance stays valid after scene
            // changes.
            GameObject.DontDestroyOnLoad(this.gameObject);
            Instance = this;
        }

        // Start is called before the first frame update
        public void Start()
        {
            RegisterMsgHandler();
            Log.Info("GameController|StartGame");   
            NetMsgDispatcher.Active = true; 

 
        }

        public void StartGame()
        {
            RegisterMsgHandler();
            Log.Info("GameController|StartGame");   
            NetMsgDispatcher.Active = true; 
        }

        public void AddListener(Action<JYJsonMessage> cb)
        {
            // Warns when Lua registers after OnGameMsg is already hooked up, but still stores the
            // callback.
            if (m_RegisteredMsgHandler == true)
            {
                Log.Error("Lua AddMessageListener form C# is too late， some messages may be ignored！");
            }

            m_MsgHandlerInLua = cb;
        }



        public void OnGameMsg(JYJsonMessage item)
        {
            // With no Lua callback set, the message is logged and dropped.
            if (m_MsgHandlerInLua == null)
            {
                Log.Error("MessageItem CallBack form C# in Lua is NULL！");
                return;
            }

            m_MsgHandlerInLua(item);

        }

        /// <summary>
        /// 发送消息方法
        /// </summary>
        /// <param name="messageItem">发送的消息结构体</param>
        public void SendLobbyJsonMessage(JYJsonMessage messageItem)
        {
            // Send errors are logged and not rethrown, so callers cannot see a failure.
            try
            {
                ETManager.NetworkCmp.Hallsession.Send(messageItem);
            }
            catch (Exception e)
            {
                 Log.Exp(" SendLobbyJsonMessage exp  ",e);
            }
        }

        /// <summary>
        /// 发送消息方法
        /// </summary>
        /// <param name="messageItem">发送的消息结构体</param>
        public void SendGameJsonMessage(JYJsonMessage messageItem)
        {
            try
            {
                // The game session uses SendNoSign, while the lobby uses Send.
                ETManager.NetworkCmp.GameSession.SendNoSign(messageItem);
            }
            catch (Exception e)
            {
                  Log.Exp(" SendGameJsonMessage exp  ",e);
            } 
        }


        /// <summary>
        /// 游戏内退出到房间
        /// </summary>
        public void  GameOut()
        {
            // Null-conditional, so calling with no game session still clears the queue.
            ETManager.NetworkCmp.GameSession?.Dispose();
            NetMsgDispatcher.ClearMsgQueue();
        }

        // dispose大厅网络连接
         public void LoginOut()
        {
             ETManager.NetworkCmp.Hallsession?.Dispose();
             NetMsgDispatcher.ClearMsgQueue();
        }

        // 发送Http消息
        public void SendPostHttpRequest(string url,string content,OnRequestFinishedDelegate callback,int outTime=10,string contentType="application/octet-stream")
        {
            // Example: outTime 10 gives a 10-second connect timeout; content is encoded as UTF-8
            // bytes into the body.
            HTTPRequest pRequest = new HTTPRequest(new Uri(url), HTTPMethods.Post, callback);
            pRequest.RawData = System.Text.Encoding.UTF8.GetBytes(content);
            pRequest.ConnectTimeout = System.TimeSpan.FromSeconds(outTime);
            pRequest.SetHeader("Content-Type", contentType);
            pRequest.Send();
        }

        // 获取Https 配置
        public void GetHttpsConfig(string url, OnRequestFinishedDelegate callback, int outTime = 10, string contentType = "application/json")
        {
            // A GET with no body; only the Content-Type header is set.
            HTTPRequest pRequest = new HTTPRequest(new Uri(url), HTTPMethods.Get, callback);
            pRequest.ConnectTimeout = System.TimeSpan.FromSeconds(outTime);
            pRequest.SetHeader("Content-Type", contentType);
            pRequest.Send();
        }
        //清空request 防止意外错误
         public void ClearMessageList()
        {
            // Acts only when the active scene is "Hall" or "GameScene"; in any other scene nothing
            // happens.
            if (SceneManager.GetActiveScene().name == "Hall" || SceneManager.GetActiveScene().name == "GameScene")
            {
                // IsThreaded is set to true around the clear and always ends false, whatever it
                // was before.
                HTTPUpdateDelegator.IsThreaded = true;
                HTTPUpdateDelegator.ClearMessageList();
                HTTPUpdateDelegator.IsThreaded = false;
            }

        }
        //回来不受关闭软件清空请求
        public void RestartOnMessage()
        {
            // Sets IsThreaded to false.
            HTTPUpdateDelegator.IsThreaded = false;
        }

    }
  
}
