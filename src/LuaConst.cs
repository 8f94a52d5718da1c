/// <summary>
/// Static paths and switches for Lua: script folders under the Unity data path, a platform resource
/// folder under persistent data built from osDir, and socket/debugger flags; derived paths are
/// computed once, so later osDir changes don't propagate.
/// </summary>
public static class LuaConst
{
    public static string luaDir = UnityEngine.Application.dataPath + "/Lua";
    public static string toluaDir = UnityEngine.Application.dataPath + "/ToLua/Lua";
    public static string gameLuaDic = UnityEngine.Application.dataPath + "/Games/FSF/Lua";
    public static string osDir = "Android";
    public static string luaResDir = string.Format("{0}/{1}/Lua", UnityEngine.Application.persistentDataPath, osDir);
    public static string zbsDir = luaResDir + "/mobdebug/";
    public static bool openLuaSocket = true;
    public static bool openLuaDebugger = false;
}
