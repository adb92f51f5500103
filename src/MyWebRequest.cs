/*
 * Base class for HTTP requests that hold a target URL, a body parameter string, an encoding, an
 * optional cookie container and extra name/value pairs. Subclasses implement GetRequestRespons to
 * send these and return the response as text. The parameterless constructor sets the defaults: an
 * empty Param, URLEnc false and UTF-8. The other constructors run it first and then override the
 * values they are given.
 */
using System;
using System.Text;
using System.Net;
using System.Collections.Generic;

namespace Translator
{
    abstract class MyWebRequest
    {
        public MyWebRequest()
        {
            Param = "";
            URLEnc = false;
            Enc = System.Text.Encoding.UTF8;
        }

        public MyWebRequest(string URL, String param, Encoding enc) : this()
        {
            Param = param;
            Enc = enc;
            this.URL = URL;
        }

        /// <summary>
        /// Same as the three-argument form, but the caller's cookie container is kept, so cookies
        /// the server sets can go back in later requests that share it.
        /// </summary>
        public MyWebRequest(string URL, String param, Encoding enc, CookieContainer cc) : this()
        {
            Param = param;
            Enc = enc;
            CookieContainer = cc;
            this.URL = URL;
        }

        /// <summary>
        /// CookieContainerを設定．
        /// </summary>
        public CookieContainer CookieContainer { get; set; }

        /// <summary>
        /// エンコードが必要ならtrue
        /// supportに入っているクラスを使用する．
        /// </summary>
        public bool URLEnc { get; set; }

        /// <summary>
        /// エンコードの変更
        /// </summary>
        public Encoding Enc { get; set; }

        /// <summary>
        /// 投稿先を設定
        /// 日本語はエンコードが必要かも
        /// </summary>
        public String URL { get; set; }

        /// <summary>
        /// POST通信するときに送信する値を設定，
        /// 複数可．文字列配列を貯める．
        /// </summary>
        public String Param { get; set; }


        /// <summary>
        /// Pairs are appended in call order. Pairs with the same name are kept side by side, not
        /// merged, and none are ever removed.
        /// </summary>
        public void SetAdditionalElements(string name, string value)
        {
            this.listAddElm.Add(new MyAdditionalElements(name, value));
        }

        protected class MyAdditionalElements
        {
            public string Name
            {
                get;
                set;
            }
            public string Value
            {
                get;
                set;
            }

            public MyAdditionalElements()
            {
            }

            public MyAdditionalElements(string name, string value)
            {
                this.Name = name;
                this.Value = value;
            }
        }

        protected List<MyAdditionalElements> listAddElm = new List<MyAdditionalElements>();


        /// <summary>
        /// Subclasses send the request and return the whole response body as a string.
        /// </summary>
        public abstract string GetRequestRespons();
    }
}
