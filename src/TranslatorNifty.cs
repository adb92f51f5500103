/*
 * Posts the text as SSRC, with SLANG and TLANG chosen by ChkIncludedUnicode. It takes the textarea
 * content after txtTransArea2"> up to the first '<', then turns HTML entities back into characters
 * with ConverterHTML.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Web;

namespace Translator
{
    class TranslatorNifty : TransLater
    {
        private readonly string Url_Nifty = "http://honyaku-result.nifty.com/LUCNIFTY/text/text.php";
        private readonly string Post_Data = @"SLANG=BEFORE&TLANG=AFTER&XMODE=0&SSRC=TEXT&txtDirection=jaen";

        public TranslatorNifty()
        {
            this.URL = Url_Nifty;
        }

        public override string URL { get; set; }

        public override string GetTranslatedSentence(string text)
        {
            try
            {
                string strPar = this.Post_Data;

                // 投稿用のクエリを組み立てる
                if (ChkIncludedUnicode(text))
                {
                    // 漢字が含まれている
                    strPar = strPar.Replace("BEFORE", "ja").Replace("AFTER", "en");
                }
                else
                {
                    //// 漢字が含まれていない
                    strPar = strPar.Replace("BEFORE", "en").Replace("AFTER", "ja");
                }

                // The text is inserted after the language codes, so BEFORE or AFTER in it are left
                // alone. The fixed txtDirection field is sent unchanged in both directions.
                strPar = strPar.Replace("TEXT", text);

                // 取得
                string res = new MyWebRequestPOST(this.URL, strPar, Encoding.GetEncoding("UTF-8")) { URLEnc = true }.GetRequestRespons();

                
                // If nothing matches, the get group's Value is an empty string, so the method
                // returns "" instead of throwing.
                Regex regex = new Regex(@"txtTransArea2"">(?<get>[^<]*)?</textarea>");

                ConverterHTML converter = new ConverterHTML();

                return converter.ConvertString(regex.Match(res).Groups["get"].Value);
            }

            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }    
}
