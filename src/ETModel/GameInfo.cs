/*
 * Holds the sub-game catalogue read from JSON: a config keyed by game id with lookups by id or by
 * ChnName, and a helper that merges one GameInfo into another. The merge copies fields only when
 * the two versions match, unless told to ignore the version, and it can then add the merged entry
 * to the catalogue.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ETModel
{
    public class SubGamesConfig
    {
        /// <summary>
        /// key: GameId
        /// </summary>
        public Dictionary<int, GameInfo> Games;

        [JsonIgnore]
        public int Id;

        public string Des;
        public string Icon;
        public int Order;


        /// <summary>
        /// Returns null when the dictionary was never filled or the id is absent.
        /// </summary>
        public GameInfo GetSubGameInfo(int gameId)
        {
            if (Games == null) return null;

            GameInfo res = null;
             if (Games.TryGetValue(gameId, out res))
            {
                return res;
            }

            return null;
        }

        /// <summary>
        /// Scans every entry linearly and compares the argument with ChnName, not EngName; the
        /// first match in dictionary order is returned.
        /// </summary>
        public GameInfo GetSubGameInfo(string pkgName)
        {
            if (Games == null) return null;

            foreach (var ele in Games)
            {
                if(ele.Value.ChnName == pkgName)
                {
                    return ele.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// With addToList set, target must be non-null because its GameId becomes the key.
        /// Dictionary.Add throws if that GameId is already present, so adding the same game twice
        /// fails.
        /// </summary>
        public void Copy(GameInfo target, GameInfo source, bool resetTargetVersion, bool addToList, bool ignoreVersion)
        {
            if (source == null) return;

            target.Copy(source, resetTargetVersion, ignoreVersion); // 将source复制到target

            if (addToList)
            {
                if (Games == null)
                {
                    Games = new Dictionary<int, GameInfo>();
                }

                Games.Add(target.GameId, target);
            }

        }
    }
    public static class SubGameExtend
    {
        public static void Copy(this GameInfo target, GameInfo source, bool resetTargetVersion, bool ignoreVersion)
        {
            if (source == null) return;

            if(target == null)
            {
                target = new GameInfo();
            }
            
            // Nothing is copied when the versions differ and ignoreVersion is false; for example,
            // a target at version 3 and a source at 4 leave the target unchanged. Des and Md5 are
            // never copied.
            if (ignoreVersion || target.Version == source.Version)
            {
                target.ChnName = source.ChnName;
                target.Url = source.Url;
                target.Version = source.Version;
                target.GameId = source.GameId;
                target.Size = source.Size;
                target.GameSceneName = source.GameSceneName;
                target.EngName = source.EngName;
                target.SubLobbyId = source.SubLobbyId;
                target.GameType = source.GameType;
                target.RoomTag = source.RoomTag;

                target.Hide = source.Hide;
                target.Order = source.Order;

                // This runs after the copy, so the target ends at version 1 whatever version the
                // source had.
                if (resetTargetVersion)
                {
                    target.Version = 1;
                }
            
            }
          
        }
    }

    /// <summary>
    /// 子游戏信息
    /// </summary>
    public class GameInfo
    {
        /// <summary>
        /// 游戏名称
        /// </summary>
        public string ChnName;

        /// <summary>
        /// 游戏描述
        /// </summary>
        public string Des;

        /// <summary>
        /// 游戏版本
        /// </summary>
        public int Version;

        /// <summary>
        /// 游戏编号
        /// </summary>
        public int GameId;

        /// <summary>
        /// 游戏大小
        /// </summary>
        public long Size;

        /// <summary>
        /// 游戏subGameName
        /// </summary>
        public string GameSceneName;

        /// <summary>
        /// 游戏英文标识（包名）
        /// </summary>
        public string EngName;

        /// <summary>
        /// 游戏MD5值
        /// </summary>
        public string Md5;

        /// <summary>
        /// 游戏下载地址
        /// </summary>
        public string Url;

        /// <summary>
        /// gameType
        /// </summary>
        public int GameType;

        /// <summary>
        /// 从哪个大厅进入游戏
        /// </summary>
        [JsonIgnore]
        public int SubLobbyId = 0; //不用配置,进入时动态设置

        /// <summary>
        /// roomTag
        /// </summary>
        public int RoomTag;

        //后端需要的
        public bool Hide = true;
        /// <summary>
        /// Hide and Order are serialised like the other fields, and Copy carries them over.
        /// </summary>
        public int Order = 0;
    }
}
