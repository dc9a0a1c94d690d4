using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net.Http;
using System.Windows;

namespace dalvitix.serverapi
{
    public class ApiManager
    {
        private static string _sign;

        private static int _currentHostIndex;

        private static string _rootHost;

        private static byte _cid;

        public static string GetApiHost()
        {
            return null;
        }

        private static ApiBaseEncryptionMessage.ApiParams GetApiParams()
        {
            return null;
        }

        //无加密的
        public static RRspMsg PostData_NoEncryption<TReqMsg, RRspMsg>(TReqMsg reqMsg, string apiUrl)
        {
            return default(RRspMsg);
        }

        //有加密的
        public static RRspMsg PostData_WithEncryption<TReqMsg, RRspMsg>(TReqMsg reqMsg, string apiUrl, string serverHostBaseAddr = null)
        {
            return default(RRspMsg);
        }

        static ApiManager()
        {
            ApiManager._sign = "key";
            ApiManager._currentHostIndex = 0;
            // The root host gets the Unix seconds at type initialization appended, so it is fixed
            // for the process lifetime, e.g. ".../1700000000".
            ApiManager._rootHost = string.Concat("https://api.service.example/", ApiManager.GetTimeStamp().ToString());
            // This byte must stay within 0 to 255; 58 fits.
            ApiManager._cid = 58;
        }

        private static long GetTimeStamp()
        {
            // Whole seconds since the Unix epoch in UTC, independent of the local time zone.
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
