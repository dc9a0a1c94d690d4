/*
 * Static helpers that send one HTTP GET or POST through HttpWebRequest and return an HttpRsp built
 * from the UTF-8 response text and the response object. Every post, get, doPost and doGet overload
 * passes its arguments straight to doReq. Hashtable parameters are first flattened by makeParam
 * into key=value pairs joined by "&". doReq moves a GET's parameters onto the query string, copies
 * a fixed set of recognized headers from headMap, turns a Cookie entry into host-scoped cookies
 * through parseCookie, writes a POST's parameters as the body, then reads the whole response.
 * Nothing is shared between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace dalvitix.utils
{
    public class HttpUtil
    {
        // 发送POST请求
        public static HttpRsp post(String url)
        {
            return doReq(HttpMethod.POST, url, null, null);
        }

        // 发送POST请求
        public static HttpRsp post(String url, String param)
        {
            return doReq(HttpMethod.POST, url, param, null);
        }

        // 发送POST请求
        public static HttpRsp post(String url, Hashtable param)
        {
            // A null map leaves paramstr null, so doReq sends neither a query string nor a body.
            String paramstr = null;
            if (param != null)
            {
                paramstr = makeParam(param);
            }
            return doReq(HttpMethod.POST, url, paramstr, null);
        }

        // 发送POST请求
        public static HttpRsp post(String url, String param, Hashtable headMap)
        {
            return doReq(HttpMethod.POST, url, param, headMap);
        }

        // 发送POST请求
        public static HttpRsp post(String url, Hashtable param, Hashtable headMap)
        {
            String paramstr = null;
            if (param != null)
            {
                paramstr = makeParam(param);
            }
            return doReq(HttpMethod.POST, url, paramstr, headMap);
        }

        public static HttpRsp doPost(String url, String param, Hashtable headMap)
        {
            return doReq(HttpMethod.POST, url, param, headMap);
        }

        public static HttpRsp get(String url)
        {
            return doReq(HttpMethod.GET, url, null, null);
        }

        public static HttpRsp get(String url, String param)
        {

            return doReq(HttpMethod.GET, url, param, null);
        }

        public static HttpRsp get(String url, Hashtable param)
        {
            string paramstr = null;
            if (param != null)
            {
                paramstr = makeParam(param);
            }
            return doReq(HttpMethod.GET, url, paramstr, null);
        }

        public static HttpRsp get(String url, Hashtable param, Hashtable headMap)
        {
            string paramstr = null;
            if (param != null)
            {
                paramstr = makeParam(param);
            }
            return doReq(HttpMethod.GET, url, paramstr, headMap);
        }

        public static HttpRsp get(String url, String param, Hashtable headMap)
        {

            return doReq(HttpMethod.GET, url, param, headMap);
        }

        public static HttpRsp doGet(String url, String param, Hashtable headMap)
        {
            return doReq(HttpMethod.GET, url, param, headMap);
        }

        public static HttpRsp doReq(string method, String url, String param, Hashtable headMap)
        {
            // A GET carries no body: its param goes on the query string.
            if (method == HttpMethod.GET && param != null && param != "")
            {
                url += (url.Contains("?") ? "&" : "?") + param;
                // Clearing param keeps the body step below from also writing these parameters as a
                // request body.
                param = null;
            }
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);

            string contentType = null;
            req.Method = method;
            // Starts at zero for a request without a body and is replaced at the body step when
            // one is written.
            req.ContentLength = 0;

            if (headMap != null)
            {
                // Keys must be the enum member names that HttpRequestHeader.ToString() yields,
                // such as "ContentType" or "UserAgent"; a key spelled "Content-Type" is not
                // matched, and any other key is ignored.
                if (headMap.Contains(HttpRequestHeader.ContentType.ToString()))
                {
                    // The content type is held aside and applied only if a body is actually
                    // written.
                    contentType = (string)headMap[HttpRequestHeader.ContentType.ToString()];
                }
                if (headMap.Contains(HttpRequestHeader.Accept.ToString()))
                {
                    req.Accept = (string)headMap[HttpRequestHeader.Accept.ToString()];
                }
                if (headMap.Contains(HttpRequestHeader.Connection.ToString()))
                {
                    req.Connection = (string)headMap[HttpRequestHeader.Connection.ToString()];
                }
                if (headMap.Contains(HttpRequestHeader.Host.ToString()))
                {
                    req.Host = (string)headMap[HttpRequestHeader.Host.ToString()];
                }
                if (headMap.Contains(HttpRequestHeader.UserAgent.ToString()))
                {
                    req.UserAgent = (string)headMap[HttpRequestHeader.UserAgent.ToString()];
                }
                if (headMap.Contains(HttpRequestHeader.Referer.ToString()))
                {
                    req.Referer = (string)headMap[HttpRequestHeader.Referer.ToString()];
                }
                if (headMap.Contains(HttpRequestHeader.Accept.ToString()))
                {
                    req.Accept = (string)headMap[HttpRequestHeader.Accept.ToString()];
                }
                if (headMap.Contains(HttpRequestHeader.AcceptLanguage.ToString()))
                {
                    // Accept-Language and Accept-Encoding have no dedicated property here, so they
                    // go into the header collection directly.
                    req.Headers.Add(HttpRequestHeader.AcceptLanguage, (string)headMap[HttpRequestHeader.AcceptLanguage.ToString()]);
                }
                if (headMap.Contains(HttpRequestHeader.AcceptEncoding.ToString()))
                {
                    req.Headers.Add(HttpRequestHeader.AcceptEncoding, (string)headMap[HttpRequestHeader.AcceptEncoding.ToString()]);
                }

                if (headMap.Contains(HttpRequestHeader.Cookie.ToString()))
                {
                    string cookieStr = (string)headMap[HttpRequestHeader.Cookie.ToString()];
                    if (cookieStr != null && cookieStr != "")
                    {
                        // Each parsed pair becomes a cookie with path "/" and the URL's host as
                        // domain, so it applies to every path on that host.
                        List<NameValuePaire> cookies = parseCookie(cookieStr);
                        foreach (NameValuePaire cook in cookies)
                        {
                            CookieCollection cookieCollection = new CookieCollection();
                            Uri uri1 = new Uri(url);
                            Cookie cookie1 = new Cookie(cook.Name, cook.Value, "/", uri1.Host);
                            cookieCollection.Add(cookie1);
                            // The container is created on the first cookie only, so later cookies
                            // accumulate in the same container.
                            if (req.CookieContainer == null)
                            {
                                req.CookieContainer = new CookieContainer();
                            }
                            req.CookieContainer.Add(cookieCollection);
                        }
                    }
                }
            }

            // A non-empty param of a POST is written as the request body.
            if (param != null && param != "")
            {
                // ContentLength is the UTF-8 byte count, not the character count: "名=1" is 3
                // characters but 5 bytes. It must be set before GetRequestStream is called.
                byte[] paramBytes = Encoding.UTF8.GetBytes(param);
                req.ContentLength = paramBytes.Length;
                if (contentType != null)
                {
                    req.ContentType = contentType;
                }
                using (Stream reqStream = req.GetRequestStream())
                {
                    reqStream.Write(paramBytes, 0, paramBytes.Length);
                }
            }
            HttpRsp result;
            // For HttpWebRequest, an error status such as 404 or 500 makes GetResponse throw
            // WebException, which propagates to the caller. The body is decoded as UTF-8 whatever
            // charset the server declares.
            using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
            using (StreamReader sr = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
            {
                result = new HttpRsp(sr.ReadToEnd(), rsp);
            }
            req.Abort();

            return result;
        }

        public class NameValuePaire
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// Splits on ";", then splits each segment at its first "=". The name is trimmed but the
        /// value is kept as written. Example: "a=1; b=x=y; =z; c" yields a="1" and b="x=y"; "=z"
        /// and "c" are dropped.
        /// </summary>
        public static List<NameValuePaire> parseCookie(String cookieStr)
        {
            string[] cookiestrs = cookieStr.Split(';');
            List<NameValuePaire> cookies = new List<NameValuePaire>();
            foreach (String cookstr in cookiestrs)
            {
                int midIndex = cookstr.IndexOf("=");
                // Covers both a segment with no "=" (index -1) and one starting with "=" (index 0,
                // empty name).
                if (midIndex <= 0)
                {
                    continue;
                }
                string name = cookstr.Substring(0, midIndex).Trim();
                // Catches names made only of spaces, such as " =v", which trim to empty.
                if (name == null || name == "")
                {
                    continue;
                }
                string value = cookstr.Substring(midIndex + 1);
                // A segment like "a=" has nothing after the "=" and is dropped.
                if (value == null || value == "")
                {
                    continue;
                }
                NameValuePaire nvp = new NameValuePaire();
                nvp.Name = name;
                nvp.Value = value;
                cookies.Add(nvp);
            }
            return cookies;
        }

        /// <summary>
        /// Builds "key=value&amp;..." with no URL encoding. Hashtable order is unspecified, so
        /// {a:1, b:2} may give "a=1&amp;b=2" or "b=2&amp;a=1". A null value appends nothing and
        /// leaves "key=".
        /// </summary>
        public static String makeParam(Hashtable map)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DictionaryEntry entry in map)
            {
                sb.Append(entry.Key);
                sb.Append("=");
                sb.Append(entry.Value);
                sb.Append("&");
            }
            // Removes the trailing "&"; an empty map returns "", which doReq treats as no
            // parameters.
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();
        }
    }
}
