/*
 * Each translation takes two requests. A GET of the start page reads the TTcrumb token, and a POST
 * then sends the token, the languages and the text, asking for JSON output. Every ResultText value
 * in the reply is concatenated and its JSON escapes are undone. The token is fetched again on
 * every call.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Web;

// http://honyaku.yahoo.co.jp/transtext/#ja,en

namespace Translator
{
    class TranslatorYahoo : TransLater
    {
        private readonly string Url_Yahoo_Get = "http://honyaku.yahoo.co.jp/";
        private readonly string Url_Yahoo_Post = "http://honyaku.yahoo.co.jp/TranslationText";
        private readonly string Post_Data = @"p=TEXT&ieid=BEFORE&oeid=AFTER&results=1000&formality=0&_crumb=CRUMB&output=json";

        public TranslatorYahoo()
        {
            URL = Url_Yahoo_Post;
        }

        public override string URL
        {
            get;
            set;
        }

        #region private


        /// <summary>
        /// _crumb の作成に必須．取得しないと翻訳がされなくなる．
        /// </summary>
        private string GetPostData()
        {
            // If the page has no TTcrumb field, crumb is an empty string and _crumb is sent empty.
            string res = new MyWebRequestGET(this.Url_Yahoo_Get,System.Text.Encoding.GetEncoding("UTF-8") ).GetRequestRespons();

            Regex regex = new Regex("name=\"TTcrumb\" value=\"(?<get>[^\"]+)?\"");
            string crumb = regex.Match(res).Groups["get"].Value;
            return this.Post_Data.Replace("CRUMB", crumb);
        }

        #endregion


        #region public

        /// <summary>
        /// 投稿用のデータを取得
        /// </summary>
        public override string GetTranslatedSentence(string text)
        {
            // The token request runs outside the try, so its failures reach the caller with their
            // own exception type.
            string strPar = this.GetPostData();
            if (ChkIncludedUnicode(text))
            {
                strPar = strPar.Replace("BEFORE", "ja").Replace("AFTER", "en");
            }
            else
            {
                strPar = strPar.Replace("BEFORE", "en").Replace("AFTER", "ja");
            }
            // The placeholders are filled in order: crumb, then languages, then text. This way a
            // word such as BEFORE in the user's text is never replaced.
            strPar = strPar.Replace("TEXT", text);

            try
            {
                string res = new MyWebRequestPOST(this.URL, strPar, System.Text.Encoding.GetEncoding("UTF-8")) { URLEnc = true }.GetRequestRespons();

                // Captures a ResultText value up to the first unescaped quote. An escaped \" is
                // matched as a pair and does not end the value, so ...","ResultText":"a \"b\""...
                // captures a \"b\", which Unescape later turns into a "b".
                Regex regex = new Regex("\",\"ResultText\":\"(?<get>((\\\\\")||[^\"])*)?\"");
                MatchCollection mCol = regex.Matches(res);

                string strRes = "";
                foreach (Match m in mCol)
                {
                    strRes += m.Groups["get"].Value;
                }
                // The JSON string escapes (\", \\, \n, \uXXXX and the rest) are turned back into
                // characters; '+' and '%' in the result stay as they are.
                strRes = Regex.Unescape(strRes);

                return strRes;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        #endregion
    }
}
