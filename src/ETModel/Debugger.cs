/*
 * Static logging entry points whose method bodies are all empty. Every Log, Debug, Error, Warning,
 * Exception and LogBuff call returns without output or side effects, and GetTimeStr returns an
 * empty string.
 */
using System;
using UnityEngine;

namespace ETModel
{
    public class Debugger
    {
        /// <summary>
        /// Public delegate with the same parameters as LogCB: the condition, stack trace and
        /// LogType of a Unity log message.
        /// </summary>
        public static Action<string, string, LogType> LogCallBack;

        private static void LogCB(string condition, string trace, LogType logType)
        {
        }


        public static void UnityError(string fmt)
        {
        }

        private static void UnityLog(string fmt, params object[] args)
        {
        }

        private static void UnityLogWar(string fmt, params object[] args)
        {
        }
        private static void UnityLogError(string fmt, params object[] args)
        {
        }

        private static void UnityLogException(string fmt, params object[] args)
        {
        }

        private static void UnityLogException(string fmt, Exception exp,params object[] args)
        {
        }

        private static void LogToFile(string msg)
        {
        }

        /// <summary>
        /// Returns an empty string instead of a formatted time.
        /// </summary>
        private static string GetTimeStr()
        {
            return "";
        }

        public static void Debug(string str)
        {
        }

        public static void Log(string str)
        {
        }

        public static void Log(string fmt, params object[] args)
        {
        }

        private static void LogTime(string msg)
        {
        }

        private static void LogTime(string fmt, params object[] args)
        {
        }
        
        // 错误
        public static void Error(string fmt)
        {
        }

        // 错误
        public static void Error(string fmt, params object[] args)
        {
        }

        // 警告
        public static void Warning(string fmt, params object[] args)
        {
        }

        // exception
        public static void Exception(string fmt, params object[] args)
        {
        }
        public static void Exception(string fmt, Exception exp, params object[] args)
        {
        }

        //打印byte文件
        public static void LogBuff(byte[] data, int offset = 0,int len = -1)
        {
        }
    }
}
