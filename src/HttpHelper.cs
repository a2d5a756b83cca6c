/*
 * Builds the client API endpoint URLs from the ApiBase app setting and posts JSON bodies to them.
 * Failures that surface as a WebException come back as a JSON string with its own code, so callers
 * can always read "code".
 */
using System;
using System.Configuration;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace BossTimerClient
{
    public static class HttpHelper
    {
        /// <summary>
        /// The URLs are read once, when the class is first used.
        /// </summary>
        public static readonly string API_LOGIN = ConfigurationManager.AppSettings["ApiBase"] + "/api/client/Login";
        public static readonly string API_API = ConfigurationManager.AppSettings["ApiBase"] + "/api/client/Api";
        // 客户端版本号
        public const string Version = "3.0.1";

        public static string HttpPost(string url, string body)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                    wc.Encoding = Encoding.UTF8;
                    return wc.UploadString(url, "POST", body);
                }
            }
            catch (WebException e)
            {
                // A 401 status maps to code 401. Every other WebException, including one with no
                // response, maps to code 500 with the exception message.
                HttpWebResponse httpResp = e.Response as HttpWebResponse;
                if (httpResp != null && httpResp.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return "{\"code\":401,\"msg\":\"令牌无效或已过期\"}";
                }
                // The serializer escapes quotes and control characters in the message.
                return new JavaScriptSerializer().Serialize(new { code = 500, msg = "网络错误：" + e.Message });
            }
        }
    }
}
