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
            // Replacements run in order, so &amp;gt; becomes &gt; and then stays as is because
            // &gt; has already been handled; &#010; is dropped, not turned into a line break.
            return text.Replace("&gt;", ">").
                        Replace("&lt;", "<").
                        Replace("&quot;", "\"").
                        Replace("&amp;","&").
                        Replace("&apos;","'").
                        Replace("&nbsp;", " ").
                        Replace("&copy;","©").
                        Replace("&#34;","\"").
                        Replace("&#39;","'").
                        Replace("&#010;","");
        }

    }
}
