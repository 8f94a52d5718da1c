/*
 * ScriptableObject asset holding an internal app version number, an environment value, and release
 * and beta download URL prefixes.
 */
using ETModel;
using UnityEngine;

[Brivolio.LuaCallCS]
public class VersionSetting : ScriptableObject
{
    public int InternalAppVersion = 0;
    public EM_Environment Environment;
    public string UrlPrefix = "http://downloads.example/FullSpeedFlight";          
    public string UrlPrefix_BETA = "http://downloads.example/FullSpeedFlight/beta";  //测试地址
}
