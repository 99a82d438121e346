/*
 * Abstract web client: subclasses implement GET and a POST with a byte body, and the string POST
 * overload encodes its body before passing it to that byte POST.
 */
using System.Text;

namespace LotteryBase
{
    public abstract class AWebVisit
    {
        public abstract string Get(string URL, string type);

        public abstract string Post(string URL, byte[] Postdata, string type, ref string CookieStr);

        /// <summary>
        /// The body is encoded as UTF-8 whatever strEncoding holds; strEncoding is only passed on
        /// as the type argument.
        /// </summary>
        public string Post(string URL, string strPostdata, string strEncoding, ref string CookieStr)
        {
            return Post(URL, Encoding.UTF8.GetBytes(strPostdata), strEncoding, ref CookieStr);
        }
    }
}
