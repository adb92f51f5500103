/*
 * Drives Form1 and ClipboardWatchdog end to end on STA threads. The first test sends all web
 * traffic through a FakeServer proxy that echoes the language and the body, then checks button and
 * clipboard translation and the restored state. The other tests check the result box's key
 * handling and that a watchdog with no subscriber stops with an error.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Translator.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Pumps the message loop so that BeginInvoke callbacks from the watchdog can run. It
        /// returns when done is true or after five seconds, and the assertion that follows reports
        /// a timeout.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 5000)
                Application.DoEvents();
        }

        [Fact]
        public void FormTranslatesButtonAndClipboardTextAndRestoresItsState()
        {
            string file = Path.Combine(Application.StartupPath, "Setting.xml");
            File.Delete(file);
            // The reply is the two letters after sl= plus the raw body, so "en:q=Hello" shows that
            // English was the source and that q=Hello was posted.
            using (var server = new FakeServer(r => "[[[\"" + r.Path.Substring(r.Path.IndexOf("sl=") + 3, 2) + ":" + r.Body + "\",\"\"]]]"))
            {
                server.UseAsProxy();
                FakeServer.RunSta(() =>
                {
                    Clipboard.SetText("start");
                    var form = new Form1();
                    form.Show();
                    form.cmbBoxEX.Text = "Hello";
                    form.btnTranslate.PerformClick();
                    Assert.Equal("en:q=Hello", form.txtBoxEX.Text);

                    Clipboard.SetText("猫");
                    WaitFor(() => form.txtBoxEX.LogList.Count == 2);
                    // The clipboard text is Japanese, so the source becomes ja and the body
                    // carries its UTF-8 percent-encoding.
                    Assert.Equal("ja:q=%e7%8c%ab", form.txtBoxEX.Text);
                    Assert.Equal(new object[] { "Hello", "猫" }, form.cmbBoxEX.Items.Cast<object>());

                    // Back shows the earlier "Hello" result again. Closing then saves that page
                    // and service index 3, which the second form must restore.
                    form.btnBack.PerformClick();
                    form.cmb1.SelectedIndex = 3;
                    form.Close();

                    var again = new Form1();
                    again.Show();
                    Assert.Equal("en:q=Hello", again.txtBoxEX.Text);
                    Assert.Equal(3, again.cmb1.SelectedIndex);
                    again.Close();
                });
            }
            File.Delete(file);
        }

        [Fact]
        public void ResultBoxSelectsAllAndPassesOtherCommandKeysToTheForm()
        {
            FakeServer.RunSta(() =>
            {
                using (var form = new Form1())
                {
                    bool shortcut = false;
                    form.Menu = new MainMenu(new[] { new MenuItem("Translate", (s, e) => shortcut = true, Shortcut.CtrlT) });
                    var box = form.txtBoxEX;
                    box.SetLogItem("猫");
                    var msg = Message.Create(box.Handle, 0x100, IntPtr.Zero, IntPtr.Zero);
                    // ProcessCmdKey is protected, so it is reached by reflection. Ctrl+A must
                    // select the one-character text, and Ctrl+T must reach the form's menu
                    // shortcut.
                    var processCmdKey = typeof(TextBoxMemLog).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);

                    Assert.True((bool)processCmdKey.Invoke(box, new object[] { msg, Keys.Control | Keys.A }));
                    Assert.Equal(1, box.SelectionLength);
                    Assert.True((bool)processCmdKey.Invoke(box, new object[] { msg, Keys.Control | Keys.T }));
                    Assert.True(shortcut);
                }
            });
        }

        [Fact]
        public void WatchdogThatCannotGoOnStopsWithAnErrorForItsCaller()
        {
            FakeServer.RunSta(() => Clipboard.SetText("start"));
            Exception error = null;
            var watchdog = new ClipboardWatchdog();
            var thread = new Thread(() => { try { watchdog.StartWatch(); } catch (Exception e) { error = e; } }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Thread.Sleep(500);

            // Nobody is subscribed, so the change cannot be handed on.
            FakeServer.RunSta(() => Clipboard.SetText("猫"));
            // Join returning true within five seconds shows that StartWatch ended by itself rather
            // than hanging.
            Assert.True(thread.Join(5000));
            Assert.NotNull(error);
        }
    }
}
