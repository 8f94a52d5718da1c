/*
 * Holds per-user and per-device values in static members for Lua. The user ID and the
 * setting-config request are delegates assigned from outside this class. Device values are read
 * lazily from HelperPlatform or UnityEngine.SystemInfo and cached in private static fields, and
 * each is computed again only while its cached value is still empty.
 */
using Sunyou;
using System;

using UnityEngine;



namespace ETModel
{
    [Brivolio.LuaCallCS]
    public static class UserInfo
    {
        public static Func<uint> HotFixGetUserId;

        /// <summary>
        /// 获取基础配置
        /// </summary>
        public static Action<bool, string> HotFixGetSettingConfig;

        private static string publicIPCache;
        public static uint UserID
        {
            get
            {
                // Reads 0 while no delegate is assigned, so callers see 0 until the delegate is
                // set.
                return HotFixGetUserId?.Invoke() ?? 0;
            }
        }

        /// <summary>
        ///     游戏端通过SettingConfig请求发送，进行统一管理返回数据配置 getsettingconfig
        /// </summary>
        public static string SettingConfigJsonStr { get; set; }

        public static string PublicIPCache
        {
            get
            {
                if (string.IsNullOrEmpty(publicIPCache))
                {
                    // The lookup runs again on every read while its result is empty, so a failed
                    // lookup repeats instead of being cached.
                    publicIPCache = Utils.GetPublicIpInfoPCOnline(out IpLocation, out IpCityCode);
                }
                return publicIPCache;
            }
        }

        /// <summary>
        ///     保存SDK服务器地址发送到lua缓存
        /// </summary>
        public static string SDKLocationJsonStr { get; set; }

        /// <summary>
        /// 手机型号 小米Note
        /// </summary>
        public static string DeviceModel
        {
            get
            {
                if (!string.IsNullOrEmpty(deviceModel))
                {
                    return deviceModel;
                }

                // The platform helper's value is preferred; SystemInfo is used only when the
                // helper returns null or empty.
                deviceModel = HelperPlatform.GetPhoneType();
                if (!string.IsNullOrEmpty(deviceModel))
                    return deviceModel;

                //补偿需要替换空格
                string s = UnityEngine.SystemInfo.deviceModel.Replace(" ", "");
                //超过十六位截取
                s = s.Substring(0, Mathf.Min(s.Length, 16));
                // Example: "ABCD EFGH IJKL MNOP Q" loses its spaces to become "ABCDEFGHIJKLMNOPQ"
                // (17 characters), which is then cut to "ABCDEFGHIJKLMNOP".
                deviceModel = s;
                return s;
            }
        }

        /// <summary>
        /// 操作系统版本号
        /// </summary>
        public static string DeviceSysVer
        {
            get
            {
                if (string.IsNullOrEmpty(deviceSysVer))
                {
                    deviceSysVer = HelperPlatform.GetSystemVersion();
                }

                return deviceSysVer;
            }
        }

        /// <summary>
        /// 品牌 OPPO
        /// </summary>
        public static string DeviceBrand
        {
            get
            {
                if (string.IsNullOrEmpty(deviceBrand))
                {
                    deviceBrand = HelperPlatform.GetPhoneBrand();
                }

                return deviceBrand;
            }
        }

        /// <summary>
        /// 品牌 小米Note
        /// </summary>
        public static string DeviceBrandModel
        {
            get
            {
                if (string.IsNullOrEmpty(deviceBrandModel))
                {
                    // The joined string always contains at least the space, so it is never empty;
                    // it is built once and keeps whatever brand and model were read at that
                    // moment.
                    deviceBrandModel = DeviceBrand + " " + DeviceModel;
                }

                return deviceBrandModel;
            }
        }

        /// <summary>
        /// 系统 iOS
        /// </summary>
        public static string DeviceSys
        {
            get
            {
                if (string.IsNullOrEmpty(deviceSys))
                {
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        deviceSys = "iOS";
                    }
                    else
                    {
                        // On an Android device this yields "Android"; editor and desktop platforms
                        // yield their own RuntimePlatform enum names.
                        deviceSys = Enum.GetName(typeof(RuntimePlatform), Application.platform);
                    }
                }

                return deviceSys;
            }
        }

        /// <summary>
        /// IpLocation and IpCityCode are filled as out parameters of the public IP lookup, so they
        /// keep their initial values (null and empty) until PublicIPCache is first read.
        /// </summary>
        public static string IpLocation;
        public static string IpCityCode = "";

        #region 机器码
        // 机器码
        private static string m_MachineNumber = "";

        /// <summary>
        /// 获取UUID
        /// </summary>
        public static string MachineNumber
        {
            get
            {
                // The cached value is the result of Utils.MD5Encrypt applied to
                // SystemInfo.deviceUniqueIdentifier, never the raw identifier.
                if (string.IsNullOrEmpty(m_MachineNumber))
                {

                    //插入可用的机器码模块
                    m_MachineNumber = UnityEngine.SystemInfo.deviceUniqueIdentifier;
                    // MD5加密得到统一格式的编码
                    m_MachineNumber = Utils.MD5Encrypt(m_MachineNumber);
                }

                return m_MachineNumber;
            }
        }
        #endregion

        public static string UUID
        {
            // Alias for MachineNumber, returning the same cached value.
            get { return MachineNumber; }
        }

        #region 手机属性
        // 手机型号
        private static string deviceModel = "";
        // 手机系统版本
        private static string deviceSysVer = "";
        // 手机品牌
        private static string deviceBrand = "";
        // 手机品牌和型号
        private static string deviceBrandModel;
        // 手机系统
        private static string deviceSys;
        #endregion
    }
}
