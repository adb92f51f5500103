/*
 * Sends Param as a form-encoded POST body, first passing it through MyURLEncoder when URLEnc is
 * set. Cookies and the extra name/value pairs from the base class go with the request, and the
 * reply is read as text in Enc. The base parameterless constructor runs implicitly before each of
 * these constructors, so URLEnc starts false.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace Translator
{
    // POST通信
    class MyWebRequestPOST : MyWebRequest
    {
        public MyWebRequestPOST()
        {
        }

        public MyWebRequestPOST(string URL, String param, Encoding enc)
        {
            Param = param;
            Enc = enc;
            this.URL = URL;
        }

        public MyWebRequestPOST(string URL, String param, Encoding enc, CookieContainer cc)
        {
            Param = param;
            Enc = enc;
            CookieContainer = cc;
            this.URL = URL;
        }

        /// <summary>
        /// The container is created on first use, so cookies can be added even when none was passed
        /// in. The same container is then attached to the request.
        /// </summary>
        public void SetCookie(Cookie cookie)
        {
            if (CookieContainer == null)
            {
                CookieContainer = new CookieContainer();
            }

            CookieContainer.Add(cookie);
        }

        public override string GetRequestRespons()
        {
            try
            {
                // The encoded text is stored back into Param, and that stored value is used to
                // build the body below.
                if (URLEnc)
                {
                    Param = new MyURLEncoder(Param).GetEncodedURL();
                }

                HttpWebRequest httpWRequest = (HttpWebRequest)WebRequest.Create(URL);

                if (CookieContainer != null)
                {
                    httpWRequest.CookieContainer = CookieContainer;
                }
                // The body is made with ASCII whatever Enc is, so Param has to be ASCII already;
                // any other character is sent as '?'. ContentLength comes from these same bytes.
                byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(Param);

                httpWRequest.Method = "POST";
                httpWRequest.ContentType = "application/x-www-form-urlencoded";
                httpWRequest.ContentLength = byteArray.Length;

                // The pairs are set as HTTP headers through the indexer, so a later pair with the
                // same name overwrites an earlier one.
                if (listAddElm.Count >= 1)
                {
                    foreach (MyWebRequest.MyAdditionalElements elm in listAddElm)
                    {
                        httpWRequest.Headers[elm.Name] = elm.Value;
                    }
                }

                // The body is written and its stream closed before GetResponse sends the request
                // and waits for the reply.
                using (Stream paramStream = httpWRequest.GetRequestStream())
                {
                    paramStream.Write(byteArray, 0, byteArray.Length);
                }

                using (WebResponse response = httpWRequest.GetResponse())
                using (Stream resStem = response.GetResponseStream())
                using (StreamReader sr = new StreamReader(resStem, Enc))
                {
                    return sr.ReadToEnd();
                }
            }

            catch (Exception e)
            {
                // The rethrown exception carries only the message, not the original type or stack.
                throw new Exception(e.Message);
            }
        }
    }
}
