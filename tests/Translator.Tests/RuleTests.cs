/*
 * Checks the parts that need no network: Japanese detection in Nifty, form encoding, HTML entity
 * decoding, the bounded histories of the two custom controls, and a Setting save-and-load round
 * trip.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Translator.Tests
{
    public class RuleTests
    {
        [Theory]
        [InlineData("日本", true)]
        [InlineData("ひらがな", true)]
        [InlineData("カタカナ", true)]
        [InlineData("「Hello」", true)]
        [InlineData("Hello, world.", false)]
        [InlineData("", false)]
        public void TextWithJapaneseGoesFromJapanese(string text, bool japanese)
        {
            Assert.Equal(japanese, new TranslatorNifty().ChkIncludedUnicode(text));
        }

        [Fact]
        public void EncoderEncodesEachValueAndKeepsTheJoints()
        {
            Assert.Equal("p=%e7%8c%ab+a%3db&ieid=ja", new MyURLEncoder("p=猫 a=b&ieid=ja").GetEncodedURL());
        }

        [Fact]
        public void ConverterTurnsEntitiesBackInOrder()
        {
            // "&amp;gt;" must come out as "&gt;" and not ">", so the output of &amp; is never
            // decoded a second time.
            Assert.Equal("<b> \"x\" &gt; 'y' ©", new ConverterHTML().ConvertString("&lt;b&gt;&nbsp;&quot;x&#34; &amp;gt; &apos;y&#39; &copy;&#010;"));
        }

        [Fact]
        public void MemLogKeepsItsBoundIgnoresDuplicatesAndWrapsItsPages()
        {
            var log = new TextBoxMemLog { MaxItemLogCount = 3 };
            foreach (string s in new[] { "a", "b", "c", "d", "c" })
                log.SetLogItem(s);

            // With a bound of 3, "a" drops out when "d" arrives, and the repeated "c" is not added
            // again, which leaves b, c, d with the newest one shown.
            Assert.Equal(new[] { "b", "c", "d" }, log.LogList);
            Assert.Equal("d", log.Text);
            // Going forward past the last page wraps to the first, and going back from the first
            // wraps to the last.
            log.IncreaseLogPage();
            Assert.Equal("b", log.Text);
            log.ReduceLogPage();
            Assert.Equal("d", log.Text);
            log.ReduceLogPage();
            Assert.Equal("c", log.Text);
        }

        [Fact]
        public void ComboHistoryKeepsItsBoundAndMovesARepeatToTheEnd()
        {
            var combo = new ComboBoxEX { MaxItemLogCount = 3 };
            foreach (string s in new[] { "a", "b", "c", "d", "c" })
                combo.SetItem(s);

            // Unlike the log, the combo moves a repeat to the end. a, b, c, d trims to b, c, d,
            // then "c" moves behind "d" and is selected.
            Assert.Equal(new object[] { "b", "d", "c" }, combo.Items.Cast<object>());
            Assert.Equal("c", combo.SelectedItem);
        }

        [Fact]
        public void SettingSavedComesBackOnLoad()
        {
            string file = Path.GetTempFileName();
            var saved = new Setting { SelectedIndexCmb1 = 2, SelectedIndexTxtBoxEX = 1 };
            saved.txtBoxEXLogs.AddRange(new[] { "猫", "dog" });
            saved.Save(file);

            Setting.Instance.Load(file);
            File.Delete(file);

            Assert.Equal(new[] { "猫", "dog" }, Setting.Instance.txtBoxEXLogs);
            Assert.Equal(2, Setting.Instance.SelectedIndexCmb1);
            Assert.Equal(1, Setting.Instance.SelectedIndexTxtBoxEX);
        }
    }
}
