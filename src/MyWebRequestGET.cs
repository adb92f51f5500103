/*
 * Sends a GET to the stored URL, with the inherited cookie container and extra headers, and
 * returns the whole response body decoded with the given encoding.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace Translator
{
    // GET通信
    class MyWebRequestGET : MyWebRequest
    {
        public MyWebRequestGET(string URL, Encoding enc)
        {
            Enc = enc;
            this.URL = URL;
        }

        public override string GetRequestRespons()
        {
            try
            {
                HttpWebRequest httpWRequest = (HttpWebRequest)WebRequest.Create(URL);

                if (CookieContainer != null)
                {
                    httpWRequest.CookieContainer = CookieContainer;
                }
                httpWRequest.Method = "GET";

                foreach (MyWebRequest.MyAdditionalElements elm in listAddElm)
                {
                    httpWRequest.Headers[elm.Name] = elm.Value;
                }

                using (WebResponse response = httpWRequest.GetResponse())
                using (StreamReader sr = new StreamReader(response.GetResponseStream(), Enc))
                {
                    return sr.ReadToEnd();
                }
            }

            catch (Exception e)
            {
                // Any failure, including an HTTP error status that GetResponse throws as a
                // WebException, reaches the caller as a plain Exception that carries only the
                // original message.
                throw new Exception(e.Message);
            }
        }
    }
}
