using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;
using System.Web;

namespace Translator
{
    class TranslatorGoogle : TransLater
    {
        private readonly string Url_Google = @"http://translate.google.co.jp/translate_a/t?client=t&sl=BEFORE&tl=AFTER&hl=BEFORE&ie=UTF-8&oe=UTF-8&prev=btn&ssel=0&tsel=0";
        private readonly string Post_Data = @"q=TEXT";

        public TranslatorGoogle()
        {
            URL = Url_Google;
        }

        public override string URL
        {
            get;
            set;
        }

        /// <summary>
        /// 投稿用のデータを取得
        /// </summary>
        public override string GetTranslatedSentence(string text)
        {
            try
            {
                string strPar = this.Post_Data;
                string url = URL;

                // 投稿とpost用クエリを組み立てる
                if (ChkIncludedUnicode(text))
                {
                    // 漢字が含まれている
                    url = url.Replace("BEFORE", "ja").Replace("AFTER", "en");
                }
                else
                {
                    //// 漢字が含まれていない
                    url = url.Replace("BEFORE", "en").Replace("AFTER", "ja");
                }

                // The text goes into the body after the URL is settled. URLEnc below makes the
                // request pass the body through MyURLEncoder before it is sent.
                strPar = strPar.Replace("TEXT", text);

                // 結果を取得
                string res = new MyWebRequestPOST(url, strPar, System.Text.Encoding.GetEncoding("UTF-8")) { URLEnc = true }.GetRequestRespons();
                // Every backslash-quote pair is removed so that quotes inside a translation don't
                // end the [^"]* captures below. Those quotes are lost from the result.
                res = Regex.Replace(res, @"\\""", "");

                // The first branch matches the opening [[[" and the second each later ],["; get
                // captures up to the next quote. For [[["A","x"],["B","y"] the result is "AB".
                Regex regex = new Regex(@"(\[\[\[""(?<get>[^""]*)?"","")|(\],\[""(?<get>[^""]*)?"","")");
                String strRes = "";

                foreach (Match m in regex.Matches(res))
                {
                    String strFind = m.Groups["get"].Value;
                    strRes += strFind;
                }

                // 変換できなかった文字(特にユニコード)を変換
                Regex regexRep = new Regex(@"\\u[0-9a-fA-F]{4}");
                MatchCollection mCol = regexRep.Matches(strRes);
                // Each match alone is rewritten from a backslash to a percent escape and decoded,
                // so '+' and '%' elsewhere in the result stay as they are.
                if (mCol.Count >= 1)
                {
                    foreach (Match m in mCol)
                    {
                        String strResource = m.Value;
                        String strReplace = strResource.Replace(@"\", @"%");
                        // Shift-jis に戻してエスケープシーケンスをもとの文字に戻す．
                        strReplace = HttpUtility.UrlDecode(strReplace, System.Text.Encoding.GetEncoding("shift-jis"));
                        strRes = strRes.Replace(strResource, strReplace);
                    }
                }
                // 改行ノ文字列を \r \n -> 実際の改行にする
                strRes = strRes.Replace(@"\r\n", Environment.NewLine).Replace(@"\n", Environment.NewLine);

                return strRes;
            }

            catch(Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
