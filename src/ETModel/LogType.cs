/*
 * Declaration order gives Warning 0, Info 1, Debug 2 and Error 3.
 */
using CString;
using System.Diagnostics;
using Debugger = ETModel.Debugger;

/// <summary>
/// Debug级别，直接调Debugger.LogError Debugger.LogInfo Debugger.LogWarning
/// </summary>
namespace ETModel
{
    public enum LogType
    {
        Warning,
        Info,
        Debug,
        Error,
    }
}
