/*
 * Base for translation services. Each subclass supplies a URL and GetTranslatedSentence, and uses
 * ChkIncludedUnicode to choose the translation direction. Four regular expressions detect Japanese
 * script: ideographs, hiragana, katakana and Japanese punctuation.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Translator
{
    abstract class TransLater
    {
        public abstract string URL { get; set; }

        /// <summary>
        /// URLを組み立てる．
        /// </summary>
        public abstract string GetTranslatedSentence(string text);

        // Unicodeユニコードの文字列
        private string[] strPtnUnicode = new string[4];

        public TransLater()
        {
            // Ideographs from the unified, compatibility and extension A blocks, or surrogate
            // pairs in the listed ranges, so characters outside the basic plane count as well.
            strPtnUnicode[0] = "([\\p{IsCJKUnifiedIdeographs}\\p{IsCJKCompatibilityIdeographs}\\p{IsCJKUnifiedIdeographsExtensionA}]|[\\uD840-\\uD869][\\uDC00-\\uDFFF]|\\uD869[\\uDC00-\\uDEDF])+";
            strPtnUnicode[1] = "(\\p{IsHiragana})+";
            strPtnUnicode[2] = "(\\p{IsKatakana})+";
            strPtnUnicode[3] = "[。、，「」]+";
        }

        /// <summary>
        /// Unicodeユニコードパターンを含んでいるか判定
        /// </summary>
        /// <param name="text">テキスト</param>
        public bool ChkIncludedUnicode(string text)
        {
            // Returns true as soon as any pattern matches anywhere in the text, so "Hello。" counts
            // because of its one punctuation mark.
            foreach (string strPtn in this.strPtnUnicode)
            {
                if (Regex.IsMatch(text, strPtn))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unicodeユニコードに一致する文字列集を取得
        /// </summary>
        /// <param name="text">テキスト</param>
        public List<Match> RegexMathiesUnicode(string text)
        {
            // Matches are grouped by pattern, not in text order: all ideograph runs come first,
            // then hiragana, katakana and punctuation runs.
            List<Match> li = new List<Match>();

            foreach (string strPtn in this.strPtnUnicode)
            {
                MatchCollection mCol = Regex.Matches(text, strPtn);
                foreach (Match m in mCol)
                {
                    li.Add(m);
                }
            }

            return li;
        }
    }
}
