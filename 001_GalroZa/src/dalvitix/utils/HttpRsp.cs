/*
 * Carries the result of an HTTP GET as plain values: status code, status text, body and response
 * headers.
 */
namespace dalvitix.utils
{
    /// <summary>
    /// 记录HttpReq.Get接口response信息(仅限内部使用)
    /// </summary>
    public class HttpRsp
    {
        /// <summary>
        /// Response对应的是请求的状态码如200表示正常
        /// </summary>
        public int StatusCode { get; set; }
        /// <summary>
        /// 针对不同的状态码的描述
        /// </summary>
        public string StatusDesc { get; set; }
        /// <summary>
        /// Response返回的页面内容
        /// </summary>
        public string Content { get; set; }
        public System.Net.WebHeaderCollection Headers;
        /// <summary>
        /// The default describes a success with no Content and no Headers.
        /// </summary>
        public HttpRsp()
        {
            //构造函数，主要用于初始化StatusCode和StatusDesc两个字段为默认值
            StatusCode = 200;
            StatusDesc = "ok";
        }
        /// <summary>
        /// Status and headers come from rsp, but the body is passed in separately rather than read
        /// from rsp.
        /// </summary>
        public HttpRsp(string content, System.Net.HttpWebResponse rsp)
        {
            StatusCode = (int)rsp.StatusCode;
            StatusDesc = rsp.StatusDescription;
            Content = content;
            Headers = rsp.Headers;
        }
        /// <summary>
        /// The lowercase name means this does not override Object.ToString, so formatting the
        /// object will not use it; call it directly.
        /// </summary>
        public string toString()
        {
            return string.Format("StatusCode：{0} StatusDesc：{1} Content：[{2}]", StatusCode, StatusDesc, Content);
        }
    }
}
