/*
 * Percent-encodes, as UTF-8, the value part of each &-separated pair of a form string.
 */
using System.Text;
using System.Web;

namespace Translator
{
    /// <summary>
    /// フォームの各値をUTF-8でURLエンコードする．区切りの = と & はそのまま残す．
    /// </summary>
    class MyURLEncoder
    {
        private string param;

        public MyURLEncoder(string param)
        {
            this.param = param;
        }

        public string GetEncodedURL()
        {
            string[] pairs = this.param.Split('&');
            for (int i = 0; i < pairs.Length; i++)
            {
                int eq = pairs[i].IndexOf('=');
                if (eq >= 0)
                {
                    // Only the text after the first = is encoded, so "p=猫 a=b" keeps "p=" and
                    // becomes "p=%e7%8c%ab+a%3db". A pair with no = is left as it is.
                    pairs[i] = pairs[i].Substring(0, eq + 1) + HttpUtility.UrlEncode(pairs[i].Substring(eq + 1), Encoding.UTF8);
                }
            }
            return string.Join("&", pairs);
        }
    }
}
