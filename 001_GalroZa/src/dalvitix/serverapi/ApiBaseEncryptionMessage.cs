/*
 * Message shapes for the request and reply envelope used by ApiManager.PostData. ReqObj carries
 * the call's payload and ApiParams as JSON strings, and is wrapped in ReqMsg when encrypted. The
 * reply's data is a RspMsg when encrypted, or a RspObj otherwise, and RspObj must echo the
 * request's dataIndex.
 */
namespace dalvitix.serverapi
{
    public class ApiBaseEncryptionMessage
    {
        //统一基础传参 
        public class ApiParams
        {
            /// <summary>
            /// Unix time in seconds, filled by GetApiParams.
            /// </summary>
            public long t;
            public string app;
            public int deviceID;
            public string deviceNum;
            public string deviceNumTag;
            public int uid;
            public string token;
            public int version;
            public string lang;
        }

        //统一请求格式，原始请求数据在data中
        public class ReqMsg
        {
            public string data;
        }

        //统一返回格式，服务器返回数据中data是请求返回的原始数据
        public class RspMsg
        {
            public string data;
        }

        //从ReqMsg中获取出来的数据对象及格式
        public class ReqObj
        {
            /// <summary>
            /// Millisecond timestamp that PostData sets and later compares with RspObj.dataIndex.
            /// </summary>
            public long dataIndex;
            public string app;
            public string apiParams;     //ApiParams json
            public string reqData;   //API真实请求数据 >把传入的实际参数序列化的数据
        }

        //传入RspMsg解密后的数据对象及格式
        public class RspObj
        {
            public long dataIndex;
            /// <summary>
            /// JSON of the endpoint's own reply, deserialized into the caller's response type.
            /// </summary>
            public string rspData;

        }
    }
}
