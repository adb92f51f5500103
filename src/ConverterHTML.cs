using System;

namespace Translator
{
    /// <summary>
    /// 変換できなかった  &で始まる文字列を変換するためのクラス．
    /// TranslatorNiftyクラスで使用する
    /// </summary>
    class ConverterHTML
    {

        public string ConvertString(string text)
        {
            // Replacements run in order and &amp; comes last, so &amp;gt; or &amp;apos; becomes
            // &gt; or &apos; and stays as is; &#010; is dropped, not turned into a line break.
            return text.Replace("&gt;", ">").
                        Replace("&lt;", "<").
                        Replace("&quot;", "\"").
                        Replace("&apos;","'").
                        Replace("&nbsp;", " ").
                        Replace("&copy;","©").
                        Replace("&#34;","\"").
                        Replace("&#39;","'").
                        Replace("&#010;","").
                        Replace("&amp;","&");
        }

    }
}
