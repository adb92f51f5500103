/*
 * Runs each of the four translators against a FakeServer and checks the path or form body it sends
 * and how it turns the canned reply into text. Each test points the translator's URL at the
 * server, and Enc gives the UTF-8 form encoding that the expected bodies use.
 */
using System.Text;
using System.Web;
using Xunit;

namespace Translator.Tests
{
    public class ServiceTests
    {
        private static string Enc(string text)
        {
            return HttpUtility.UrlEncode(text, Encoding.UTF8);
        }

        [Fact]
        public void GoogleSendsEnglishToJapaneseAndJoinsTheSegments()
        {
            using (var server = new FakeServer(r => "[[[\"こんにちは\",\"Hello\",\"\",\"\"],[\"世界\",\"world\",\"\",\"\"]],null,\"en\"]"))
            {
                // The placeholder codes must be replaced with en to ja for English input, as the
                // recorded path shows.
                var google = new TranslatorGoogle { URL = server.Url + "translate_a/t?sl=BEFORE&tl=AFTER&hl=BEFORE" };

                // The reply's first array holds one entry per segment, and only the first string
                // of each entry is joined.
                Assert.Equal("こんにちは世界", google.GetTranslatedSentence("Hello world"));
                Assert.Equal("/translate_a/t?sl=en&tl=ja&hl=en", server.Requests[0].Path);
                Assert.Equal("q=Hello+world", server.Requests[0].Body);
            }
        }

        [Fact]
        public void YahooPostsWithTheCrumbOfItsPageAndDecodesTheResult()
        {
            // A GET fetches the page that holds the TTcrumb value, which the following POST must
            // send back as _crumb.
            using (var server = new FakeServer(r => r.Method == "GET"
                ? "<input type=\"hidden\" name=\"TTcrumb\" value=\"c0ffee\">"
                : "{\"ResultSet\":{\"SourceText\":\"x\",\"ResultText\":\"I am a \\\"cat\\\" \\u732b, 1+1 is 100%\\nyes\"}}"))
            {
                server.UseAsProxy();
                var yahoo = new TranslatorYahoo { URL = server.Url + "TranslationText" };

                Assert.Equal("I am a \"cat\" 猫, 1+1 is 100%\nyes", yahoo.GetTranslatedSentence("私は猫です"));
                Assert.Equal("GET", server.Requests[0].Method);
                Assert.Equal("/TranslationText", server.Requests[1].Path);
                Assert.Equal("p=" + Enc("私は猫です") + "&ieid=ja&oeid=en&results=1000&formality=0&_crumb=c0ffee&output=json", server.Requests[1].Body);
            }
        }

        [Fact]
        public void NiftyReadsTheTextAreaAndTurnsEntitiesBack()
        {
            using (var server = new FakeServer(r => "<textarea name=\"a\" id=\"txtTransArea2\">I am a &quot;cat&quot; &amp; dog</textarea>"))
            {
                var nifty = new TranslatorNifty { URL = server.Url };

                // The text contains Japanese brackets, so Nifty sends ja to en, and the textarea's
                // entities are turned back.
                Assert.Equal("I am a \"cat\" & dog", nifty.GetTranslatedSentence("「猫」と犬"));
                Assert.Equal("SLANG=ja&TLANG=en&XMODE=0&SSRC=" + Enc("「猫」と犬") + "&txtDirection=jaen", server.Requests[0].Body);
            }
        }

        [Fact]
        public void LiveDoorTakesTheLastOriginalText()
        {
            string reply = "{\"result\":\"{\\\"source\\\":{\\\"lang\\\":\\\"en\\\",\\\"originalText\\\":\\\"good dog\\\",\\\"n\\\":1},\\\"target\\\":{\\\"lang\\\":\\\"ja\\\",\\\"originalText\\\":\\\"良い犬\\\",\\\"n\\\":1}}\"}";
            using (var server = new FakeServer(r => reply))
            {
                var liveDoor = new TranslatorLiveDoor { URL = server.Url + "text/" };

                // Both source and target hold an originalText. The target's, which is the last one
                // in the reply, is the translation.
                Assert.Equal("良い犬", liveDoor.GetTranslatedSentence("good dog"));
                Assert.Equal("m=ajaxExecute&translateParams.slang=en&translateParams.tlang=ja&translateParams.originalText=good+dog&translateParams.langDetect=N", server.Requests[0].Body);
            }
        }
    }
}
