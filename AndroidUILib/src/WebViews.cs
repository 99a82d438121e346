/*
 * Blocking HTTP GET and POST helpers that decode the response body with the named text encoding.
 * Each call waits on a Begin/End pair, so it returns only after the full response is read. POST
 * sends form-encoded data and accepts gzip or deflate. If the caller's cookie string is empty,
 * POST fills it from Set-Cookie, reduced to name=value pairs, so later calls can send the same
 * session.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidUILib
{
    public class WebViews : LotteryBase.AWebVisit
    {
        /// <summary>
        /// A single static collection is assigned to every Get request.
        /// </summary>
        static WebHeaderCollection header = new WebHeaderCollection();

        public override string Get(string URL, string type)
        {
            var request = WebRequest.Create(URL);
            // Replaces the default headers with the shared collection.
            request.Headers = header;

            var result = request.EndGetResponse(request.BeginGetResponse(null, null));
            var responseStream = result.GetResponseStream();
            using (StreamReader sr = new StreamReader(responseStream, Encoding.GetEncoding(type)))
            {
                return sr.ReadToEnd();
            }
        }

        public override string Post(string URL, byte[] Postdata, string type, ref string CookieStr)
        {
            var request = (HttpWebRequest)WebRequest.Create(URL);
            request.Headers[HttpRequestHeader.AcceptLanguage] = "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3";
            request.Headers[HttpRequestHeader.AcceptEncoding] = "gzip, deflate";
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.Headers[HttpRequestHeader.CacheControl] = "no-cache";
            request.Method = "post";
            request.Accept = "text/html, application/xhtml+xml, */*";
            request.ContentType = "application/x-www-form-urlencoded";

            if (!String.IsNullOrEmpty(CookieStr))
            {
                request.Headers[HttpRequestHeader.Cookie] = CookieStr;
            }

            var ostream = request.EndGetRequestStream(request.BeginGetRequestStream(null, null));
            ostream.Write(Postdata, 0, Postdata.Length);
            ostream.Close();

            var response = (HttpWebResponse)request.EndGetResponse(request.BeginGetResponse(null, null));

            // Cookies are captured only when the caller passed none, so an existing cookie string
            // is never updated.
            if (String.IsNullOrEmpty(CookieStr))
            {
                CookieStr = response.Headers["Set-Cookie"] ?? "";
                CookieStr = GetCookie(CookieStr);
            }

            using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(type)))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// Splits only on commas followed by a name and an equals sign before any semicolon, so a
        /// comma inside an expires value stays in its cookie. Only the first part of each cookie is
        /// kept, e.g. "a=1; path=/, b=2; HttpOnly" becomes "a=1; b=2". An empty input splits into
        /// one empty item and returns "".
        /// </summary>
        static string GetCookie(string CookieStr)
        {
            var str = "";
            var cookies = Regex.Split(CookieStr, ",(?=[^;,]*=)");
            if (cookies.Length > 0)
            {
                foreach (var item in cookies)
                {
                    var parts = item.Split(';');
                    str += parts[0].Trim();
                    str += "; ";
                }
                // Removes the trailing "; " added after the last cookie.
                str = str.Substring(0, str.Length - 2);
            }
            return str;
        }

        public static string GetTimeStamp()
        {
            // Seconds since the Unix epoch in UTC as a decimal string. Convert.ToInt64 rounds the
            // fractional seconds to the nearest whole number.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }
    }
}
