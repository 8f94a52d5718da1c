/*
 * Builds the persistent-storage paths and the bundle name for a game from its lowercased name. For
 * "Poker" they are AppResPersistentPath + "/game/poker.zip", ".../game/poker/" and "game.poker".
 */
using System;
using System.Diagnostics;
using Eldeto;
using Eldeto.UI;
using ETModel;
using Brivolio;
using UnityEngine;

namespace ETModel
{
    public class PathManager
    {
        public static readonly string GameAssetBundlePrefix = "game";

        public static string GetAssetBundleDir()
        {
            return PathHelper.AppResPersistentPath + "/game/";
        }
        
        public static string GetAssetBundlePackPathForGame(string gameName)
        {
            if (String.IsNullOrEmpty(gameName))
            {
                // Null or empty names are logged with a stack trace and return null.
                Log.Error("GetAssetBundlePackPathForGame gameName is null \n" + new StackTrace());
                return null;
            }
            
            var gameNameLower = gameName.ToLower();
            return GetAssetBundleDir() + gameNameLower + ".zip";
        }
        
        public static string GetAssetBundleDirForGame(string gameName)
        {
            // Unlike the zip path, a null gameName is not checked here, so ToLower throws; the
            // bundle name method below behaves the same.
            var gameNameLower = gameName.ToLower();
            return GetAssetBundleDir() + gameNameLower+"/";
        }

        public static string GetAssetBundleNameForGame(string gameName)
        {
            var gameNameLower = gameName.ToLower();
            return GameAssetBundlePrefix + "." + gameNameLower;
        }

        public static string GetAssetBundlePathForGame(string gameName)
        {
            return GetAssetBundleDirForGame(gameName);
        }
    }
}
