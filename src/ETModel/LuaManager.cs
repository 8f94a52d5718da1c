using System;
using LuaInterface;
using UnityEngine;

namespace ETModel
{
    /// <summary>
    /// Runs the hall's Lua. Awake creates the state, registers the wraps, reads scripts from the
    /// code bundle (game scripts from the game's bundle) and runs the main script at once, so Lua
    /// can add its GameController listener before GameController.Start. Each frame it calls the
    /// Lua globals Update and LateUpdate; pause and quit go to OnApplicationPause and
    /// OnApplicationQuit when Lua defines them.
    /// </summary>
    public class LuaManager : MonoBehaviour
    {
        public const string CodeBundle = "common@code";
        public const string MainScript = "Main";

        public static LuaManager Instance { get; private set; }

        public LuaState Lua { get; private set; }

        private LuaFunction update;
        private LuaFunction lateUpdate;

        private void Awake()
        {
            Instance = this;
            try
            {
                Lua = new LuaState();
                Lua.ReadFile = ReadFile;
                LuaBinder.Bind(Lua);
                DelegateFactory.Init();
                Lua.Start();
                Lua.Require(MainScript);
                Lua.GetFunction(MainScript)?.Call();
                update = Lua.GetFunction("Update");
                lateUpdate = Lua.GetFunction("LateUpdate");
                TalkingDataManager.Instance.LoadLuaSuccess();
            }
            catch (Exception e)
            {
                Log.Error(e);
                Game.EventSystem.Run(EventIdType.ShowConfirmView2, EventIdType.LoadHotfixLuaExp, e.Message);
            }
        }

        /// <summary>
        /// Module names under the game prefix are game scripts; all others come from the code bundle.
        /// </summary>
        private byte[] ReadFile(string name)
        {
            if (name.StartsWith(PathHelper.GameLuaPathPrefix))
            {
                return GameSession.Instance.LoadGameLua(name);
            }
            return Game.Scene.GetComponent<ResourcesComponent>()?.LoadLua(CodeBundle, name, out string debugPath);
        }

        private void Call(LuaFunction func, params object[] args)
        {
            try
            {
                func?.Call(args);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        private void Update()
        {
            Call(update, Time.deltaTime, Time.unscaledDeltaTime);
            Lua?.Collect();
        }

        private void LateUpdate()
        {
            Call(lateUpdate);
        }

        private void OnApplicationPause(bool pause)
        {
            Call(Lua?.GetFunction("OnApplicationPause"), pause);
        }

        private void OnApplicationQuit()
        {
            Call(Lua?.GetFunction("OnApplicationQuit"));
        }

        private void OnDestroy()
        {
            Lua?.Dispose();
            Lua = null;
        }
    }
}
