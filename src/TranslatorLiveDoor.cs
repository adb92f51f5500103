/*
 * Posts a form body with the source and target languages, chosen by ChkIncludedUnicode, and the
 * text as originalText. It returns the last originalText value found in a response whose quotes
 * arrive escaped with backslashes.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;
using System.Web;

namespace Translator
{
    class TranslatorLiveDoor : TransLater 
    {
        private readonly string Url_LiveDoor = "http://livedoor-translate.naver.jp/text/";
        private readonly string Post_Data = @"m=ajaxExecute&translateParams.slang=BEFORE&translateParams.tlang=AFTER&translateParams.originalText=BASETEXT&translateParams.langDetect=N";

        public TranslatorLiveDoor()
        {
            this.URL = Url_LiveDoor;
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

                // The text is inserted after the language placeholders are filled, so the words
                // BEFORE or AFTER in the user's text stay as they are.
                strPar = strPar.Replace("BASETEXT", text);


                string s = new MyWebRequestPOST(this.URL, strPar, Encoding.GetEncoding("UTF-8")) { URLEnc = true }.GetRequestRespons();

                // The capture runs up to the next backslash, so a translated value that contains a
                // backslash is cut off there.
                Regex regex = new Regex(@"\\"",\\""originalText\\"":\\""(?<get>[^\\]*)?\\"",");

                MatchCollection mCol = regex.Matches(s);
                // The last match is taken. With no match the index is -1, which throws, and the
                // caller gets a plain Exception with that message.
                return mCol[mCol.Count - 1].Groups["get"].Value;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
