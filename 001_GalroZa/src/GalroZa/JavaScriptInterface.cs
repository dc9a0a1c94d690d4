/*
 * Static methods that scripts call to write log lines and make HTTP requests. HttpFetch blocks and
 * returns an HttpFetchResponse, and every failure becomes status -1 with a message.
 * EventStreamFetch returns at once and reports only through callbacks. On a server-sent event
 * stream it calls dataCallback once per event and closedCallback when the stream ends. On any
 * other response, and on errors, it calls closedCallback once.
 */
using Jint.Native;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Forms;

namespace GalroZa
{
    /// <summary>
    /// C#与JS通信需要公开类，方法，参数，返回值
    /// </summary>
    public class JavaScriptInterface
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 输出日志
        /// </summary>
        /// <param name="msg"></param>
        public static void Log(string msg)
        {
            // Log text from script is passed straight to the log; nothing here filters or trims
            // it.
            logger.Info(msg);
        }

        #region HTTP请求接口
        /// <summary>
        /// 发送接口请求
        /// </summary>
        /// <param name="method"></param>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public static HttpFetchResponse HttpFetch(string method, string url, string param, string body, IDictionary<string, object> headerDic)
        {
            HttpWebRequest request;
            Uri uri;
            try
            {
                if (!string.IsNullOrWhiteSpace(param))
                {
                    url += (url.Contains("?") ? "&" : "?") + param;
                }
                uri = new Uri(url);
                request = WebRequest.Create(uri) as HttpWebRequest;
                request.Proxy = null;
            }
            catch (Exception e)
            {
                // A bad URL or an unsupported scheme lands here before any request is made; the
                // error text repeats the url, param and body.
                return new HttpFetchResponse(-1, null, null, null, e.Message + $" | 请求地址：{url} | 请求参数：{param} | 请求体：{body}");
            }

            // Any method other than "post", compared case-insensitively and including null, is
            // sent as GET.
            if ("post".Equals(method, StringComparison.OrdinalIgnoreCase))
            {
                request.Method = "POST";
            }
            else
            {
                request.Method = "GET";
            }

            request.Headers.Add("toutiao-appinfo", uri.AbsolutePath);
            if (headerDic != null)
            {
                foreach (var e in headerDic)
                {
                    try
                    {
                        // Each header is added on its own, so one that WebHeaderCollection rejects
                        // is skipped without losing the others.
                        request.Headers.Add(e.Key, e.Value + "");
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // These settings come after the caller's headers, so they replace any content type the
            // caller passed.
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = 30 * 1000;
            request.Host = uri.Host;

            try
            {
                if (request.Method == "POST" && !string.IsNullOrWhiteSpace(body))
                {
                    var writer = new StreamWriter(request.GetRequestStream(), Encoding.UTF8);
                    // WriteLine adds a line break after the body.
                    writer.WriteLine(body);
                    writer.Close();
                    writer.Dispose();
                }
                // For error statuses GetResponse throws a WebException, so those requests report
                // -1 from the catch below rather than their real status code.
                using (HttpWebResponse resp = request.GetResponse() as HttpWebResponse)
                using (StreamReader smr = new StreamReader(resp.GetResponseStream()))
                {
                    var result = smr.ReadToEnd();
                    return new HttpFetchResponse((int)resp.StatusCode, resp.Headers, result);
                }
            }
            catch (Exception e)
            {
                return new HttpFetchResponse(-1, null, null, null, e.Message + $" | 请求地址：{url} | 请求参数：{param} | 请求体：{body}");
            }
        }



        public static void EventStreamFetch(string method, string url, string param, string body, IDictionary<string, object> headerDic, Action<string, int, string> closedCallback, Func<string, string, bool> dataCallback, string streamId)
        {
            // StartNew with an async lambda returns as soon as the first await is reached; the
            // caller gets no task to wait on, and all results arrive through the callbacks.
            Task.Factory.StartNew(async () =>
            {
                // Disposed with its handler when this task ends.
                using HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false });
                client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "text/event-stream");
                client.DefaultRequestHeaders.TryAddWithoutValidation("Connection", "keep-alive");
                if (headerDic != null)
                {
                    var remove = new List<string>();
                    foreach (var h in headerDic)
                    {
                        try
                        {
                            // The "reference" header is never sent. Its key is collected and
                            // removed after the loop, because changing headerDic during the
                            // foreach would throw; the caller's dictionary is changed as a result.
                            if ("reference".Equals(h.Key, StringComparison.OrdinalIgnoreCase))
                            {
                                remove.Add("reference");
                                continue;
                            }
                            client.DefaultRequestHeaders.TryAddWithoutValidation(h.Key, h.Value + "");
                        }
                        catch (Exception)
                        {
                        }
                    }
                    remove.ForEach(r => headerDic.Remove(r));
                }
                // The timeout is 30 minutes, which allows long-lived streams.
                client.Timeout = new TimeSpan(0, 30, 0);
                try
                {
                    HttpResponseMessage response;
                    if ("post".Equals(method, StringComparison.OrdinalIgnoreCase))
                    {
                        var content = new StringContent(body + "", Encoding.UTF8);
                        content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                        response = await client.PostAsync(url + (url.Contains("?") ? "&" : "?") + param, content);
                    }
                    else
                    {
                        response = await client.GetAsync(url + (url.Contains("?") ? "&" : "?") + param);
                    }
                    var stream = await response.Content.ReadAsStreamAsync();
                    // The stream is parsed only for a 200 response whose Content-Type contains
                    // text/event-stream; everything else takes the read-all branch.
                    if (response.StatusCode == HttpStatusCode.OK
                    && response.Content.Headers.TryGetValues("Content-Type", out IEnumerable<string> headers)
                    && headers.Any(t => t.Contains("text/event-stream")))
                    {
                        var data = new StringBuilder();
                        var sr = new StreamReader(stream);
                        string s = null;
                        bool stopped = false;
                        // The loop goes on after the last line while data is pending: s is null,
                        // so the blank-line branch flushes the final event, and the next pass ends
                        // the loop.
                        while ((s = await sr.ReadLineAsync()) != null || data.Length > 0)
                        {
                            // A blank line, or the end of the stream, ends one event; consecutive
                            // non-blank lines are collected together as that event's data.
                            if (string.IsNullOrWhiteSpace(s))
                            {
                                if (data.Length > 0)
                                {
                                    // The header JSON is rebuilt for each event, with header
                                    // values as lists, the first x-tt-logid value or null, and the
                                    // first Content-Type value.
                                    var dic = response.Headers.ToDictionary(e => e.Key, e => (dynamic)e.Value.ToList());
                                    dic["X-Tt-Logid"] = response.Headers.TryGetValues("x-tt-logid", out IEnumerable<string> logIds) ? logIds.First() : null;
                                    dic["Content-Type"] = headers.First();
                                    // Lines are passed raw, so "data: a" then "data: b" arrive as
                                    // "data: a" + newline + "data: b" + newline, with their field
                                    // prefixes kept. A false return stops reading and skips
                                    // closedCallback.
                                    if (!dataCallback(JsonConvert.SerializeObject(dic), data.ToString()))
                                    {
                                        stopped = true;
                                        break;
                                    }
                                    data.Clear();
                                }
                            }
                            else
                            {
                                data.AppendLine(s);
                            }
                        }
                        // A stream that ran to its end is reported closed, with an empty body.
                        if (!stopped)
                        {
                            closedCallback("", (int)response.StatusCode, "");
                        }
                    }
                    else
                    {
                        var sr = new StreamReader(stream);
                        var r = sr.ReadToEnd();
                        // This branch reads the whole body, logs the status, URI and header names,
                        // and passes the body to closedCallback as both its first and third
                        // arguments.
                        var headerKeys = string.Join(",", headerDic?.Keys ?? new string[0]);
                        if(response.StatusCode == HttpStatusCode.Forbidden)
                        {
                            logger.Info($"上传成功！ ---------------------------------->{(int)response.StatusCode}:{response.RequestMessage.RequestUri}:headerDic:{headerKeys} body:{body}");
                        }else
                        {
                            logger.Info($"---------------------------------->{(int)response.StatusCode}:{response.RequestMessage.RequestUri}:headerDic:{headerKeys} body:{body}");
                        }
                        closedCallback(r, (int)response.StatusCode, r);
                    }
                    stream.Close();
                }
                catch (Exception ex)
                {
                    // Errors from the request, from reading, or thrown by either callback end here
                    // with status -999999999 and the exception text twice.
                    closedCallback(ex.ToString(), -999999999, ex.ToString());
                }
            }, TaskCreationOptions.LongRunning);
        }
        #endregion HTTP请求接口
    }
}
