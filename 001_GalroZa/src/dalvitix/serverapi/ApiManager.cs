/*
 * Sends JSON POST requests to the server and unwraps the replies. PostData builds a ReqObj from
 * the caller's message and the device and session values from GetApiParams, then optionally
 * XOR-encrypts it into a ReqMsg and posts it with one shared HttpClient. It then checks the HTTP
 * status, ErrInfo.errCode and the echoed dataIndex before deserializing rspData into the caller's
 * type. Encrypt and Decrypt share Xor and the static _cid and _sign set in the static constructor,
 * so each undoes the other. Every call blocks until the HTTP result arrives.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using System.Text;
using dalvitix.utils;
using GalroZa.config;
using System.Linq;
using System.Net.Http;
using System.Windows;

namespace dalvitix.serverapi
{
    public class ApiManager
    {
        private static string _sign;

        private static int _currentHostIndex;

        /// <summary>
        /// Built once, when the type is first used, by appending the current Unix seconds to a
        /// fixed prefix, so it differs between process starts.
        /// </summary>
        private static string _rootHost;

        private static byte _cid;

        /// <summary>
        /// 服务器地址：环境变量 GALROZA_API_HOST 可指向其他服务器（如本机的 stubs/StubServer），否则为程序自身的地址
        /// </summary>
        public static string GetApiHost()
        {
            // The variable is read on every call, so changing it affects later requests. An empty
            // value counts as unset.
            string host = Environment.GetEnvironmentVariable("GALROZA_API_HOST");
            return string.IsNullOrEmpty(host) ? _rootHost : host;
        }

        private static ApiBaseEncryptionMessage.ApiParams GetApiParams()
        {
            // Without a session, uid becomes 0 and token null. version carries only the assembly's
            // major number.
            DeviceInfo deviceInfo = HardwareUtil.GetDeviceNum();
            SessionInfo sessionInfo = GalroZa.AppContext.G_SessionInfo;
            return new ApiBaseEncryptionMessage.ApiParams
            {
                t = GetTimeStamp(),
                app = AppName,
                deviceID = GalroZa.AppContext.G_DeviceID,
                deviceNum = deviceInfo.DeviceNum,
                deviceNumTag = deviceInfo.DeviceNumTag,
                uid = sessionInfo?.Uid ?? 0,
                token = sessionInfo?.Token,
                version = typeof(ApiManager).Assembly.GetName().Version.Major,
                lang = CultureInfo.CurrentUICulture.Name,
            };
        }

        //无加密的
        public static RRspMsg PostData_NoEncryption<TReqMsg, RRspMsg>(TReqMsg reqMsg, string apiUrl)
        {
            // A null host makes PostData fall back to GetApiHost.
            return PostData<TReqMsg, RRspMsg>(reqMsg, apiUrl, null, false);
        }

        //有加密的
        public static RRspMsg PostData_WithEncryption<TReqMsg, RRspMsg>(TReqMsg reqMsg, string apiUrl, string serverHostBaseAddr = null)
        {
            // When serverHostBaseAddr is not null, it replaces GetApiHost for this call only.
            return PostData<TReqMsg, RRspMsg>(reqMsg, apiUrl, serverHostBaseAddr, true);
        }

        /// <summary>
        /// 请求：ReqObj（加密时包在 ReqMsg.data 中）；返回：ErrInfo，errCode 为 0 时 data 为 RspObj（加密时为 RspMsg）。
        /// errCode 非 0、HTTP 出错或 dataIndex 不符时抛出 SelfException
        /// </summary>
        private static RRspMsg PostData<TReqMsg, RRspMsg>(TReqMsg reqMsg, string apiUrl, string serverHostBaseAddr, bool isEncryption)
        {
            // Acts as the request id. The reply must echo it exactly or the call throws. Two calls
            // in the same millisecond get the same value.
            long dataIndex = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            string reqJson = JsonConvert.SerializeObject(new ApiBaseEncryptionMessage.ReqObj
            {
                dataIndex = dataIndex,
                app = AppName,
                apiParams = JsonConvert.SerializeObject(GetApiParams()),
                reqData = JsonConvert.SerializeObject(reqMsg),
            });
            if (isEncryption)
            {
                // In encrypted form, the whole ReqObj JSON becomes Base64 text inside ReqMsg.data.
                reqJson = JsonConvert.SerializeObject(new ApiBaseEncryptionMessage.ReqMsg { data = Encrypt(reqJson) });
            }
            string url = DataUtil.compineUrl(serverHostBaseAddr ?? GetApiHost(), apiUrl);
            // .Result blocks the calling thread until the reply arrives or the 30-second timeout
            // passes, and wraps failures in AggregateException.
            HttpResponseMessage rsp = _httpClient.PostAsync(url, new StringContent(reqJson, Encoding.UTF8, "application/json")).Result;
            string body = rsp.Content.ReadAsStringAsync().Result;
            // A non-success status throws with the HTTP code and raw body, before any JSON
            // parsing.
            if (!rsp.IsSuccessStatusCode)
            {
                throw new SelfException((int)rsp.StatusCode, body);
            }
            ErrInfo errInfo = JsonConvert.DeserializeObject<ErrInfo>(body);
            if (errInfo.errCode != 0)
            {
                throw new SelfException(errInfo.errCode, errInfo.errMsg);
            }
            // Newtonsoft leaves an object-typed field as a JToken, so this cast needs data to be a
            // JSON object.
            JObject data = (JObject)errInfo.data;
            // When encrypted, data is a RspMsg whose Base64 text decrypts to RspObj JSON.
            // Otherwise data already is the RspObj.
            string rspObjJson = isEncryption ? Decrypt(data.ToObject<ApiBaseEncryptionMessage.RspMsg>().data) : data.ToString();
            var rspObj = JsonConvert.DeserializeObject<ApiBaseEncryptionMessage.RspObj>(rspObjJson);
            if (rspObj.dataIndex != dataIndex)
            {
                throw new SelfException(-1, "dataIndex mismatch");
            }
            return JsonConvert.DeserializeObject<RRspMsg>(rspObj.rspData);
        }

        /// <summary>
        /// 报文加密：UTF-8 字节逐个与 (_cid ^ _sign 的对应字符) 异或，再 Base64
        /// </summary>
        public static string Encrypt(string content)
        {
            // UTF-8 bytes go through Xor and then Base64. Decrypt reverses both steps, because
            // applying Xor twice restores the bytes.
            return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(content)));
        }

        public static string Decrypt(string data)
        {
            return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(data)));
        }

        private static byte[] Xor(byte[] bytes)
        {
            for (int i = 0; i < bytes.Length; i++)
            {
                // The key position is the byte index modulo the key length, so with a 3-character
                // _sign, bytes 0, 3 and 6 use the same key character. The array is changed in
                // place and returned.
                bytes[i] = (byte)(bytes[i] ^ _cid ^ _sign[i % _sign.Length]);
            }
            return bytes;
        }

        private const string AppName = "GalroZa";

        private static readonly HttpClient _httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        static ApiManager()
        {
            // Runs once, before ApiManager is first used. Encrypt and Decrypt depend on _sign and
            // _cid, and the server must use the same values.
            ApiManager._sign = "key";
            ApiManager._currentHostIndex = 0;
            ApiManager._rootHost = string.Concat("https://api.service.example/", ApiManager.GetTimeStamp().ToString());
            ApiManager._cid = 58;
        }

        /// <summary>
        /// Counts seconds, while dataIndex counts milliseconds.
        /// </summary>
        private static long GetTimeStamp()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
