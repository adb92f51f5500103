/*
 * Translates text through the service chosen in cmb1, shows paged results and keeps an input
 * history, and also translates clipboard text. Load restores the logs, the page and the service
 * choice from Setting.xml, then runs a ClipboardWatchdog on a background STA thread. Button clicks
 * and clipboard changes both end in Translate. Closing stops the watchdog and saves the state
 * through the Setting singleton.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Translator
{
    public partial class Form1 : Form
    {
        // cmb1 の並びと同じ順の翻訳サービス
        private TransLater[] translators = { new TranslatorGoogle(), new TranslatorYahoo(), new TranslatorNifty(), new TranslatorLiveDoor() };

        private ClipboardWatchdog watchdog = new ClipboardWatchdog();

        // 設定ファイルは実行ファイルの横に置く
        private string fileNameXml = Path.Combine(Application.StartupPath, "Setting.xml");

        public Form1()
        {
            InitializeComponent();
            // Selects the first service so that Translate has a valid index into translators even
            // without saved settings; Form1_Load may overwrite it.
            this.cmb1.SelectedIndex = 0;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            if (File.Exists(fileNameXml))
            {
                Setting.Instance.Load(fileNameXml);
                // Load はインスタンスを置き換えるので読み直す
                Setting st = Setting.Instance;
                this.txtBoxEX.LogList = st.txtBoxEXLogs;
                // ChangeLogPage is called only when at least one saved result exists, so an empty
                // log is never asked to show a page.
                if (st.txtBoxEXLogs.Count >= 1)
                {
                    this.txtBoxEX.ChangeLogPage(st.SelectedIndexTxtBoxEX);
                }
                this.cmb1.SelectedIndex = st.SelectedIndexCmb1;
            }

            // クリップボードの監視は別スレッド(STA)で行う．監視が止まったときはその理由を出す
            this.watchdog.changeClipBoard += (s, ev) => this.BeginInvoke(new Action<string>(this.TranslateClipboard), this.watchdog.Text);
            Thread th = new Thread(() =>
            {
                try
                {
                    this.watchdog.StartWatch();
                }
                catch (ThreadAbortException)
                {
                    // 終了時に止められただけ
                }
                catch (Exception ex)
                {
                    MyMessages.ShowErroMsg(ex.Message);
                }
            }) { IsBackground = true };
            // The apartment must be set before Start, because it cannot be changed once the thread
            // runs, and the clipboard needs STA.
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.watchdog.StopWatch();

            Setting st = Setting.Instance;
            st.txtBoxEXLogs = this.txtBoxEX.LogList;
            st.SelectedIndexTxtBoxEX = this.txtBoxEX.SelectedIndex;
            st.SelectedIndexCmb1 = this.cmb1.SelectedIndex;
            st.Save(fileNameXml);
        }

        private void TranslateClipboard(string text)
        {
            this.cmbBoxEX.Text = text;
            this.Translate();
        }

        private void Translate()
        {
            string text = this.cmbBoxEX.Text;
            try
            {
                // If the service call throws, neither SetLogItem nor SetItem runs, so a failed
                // translation leaves no entry in either history.
                this.txtBoxEX.SetLogItem(this.translators[this.cmb1.SelectedIndex].GetTranslatedSentence(text));
                this.cmbBoxEX.SetItem(text);
            }
            catch (Exception ex)
            {
                MyMessages.ShowErroMsg(ex.Message);
            }
        }

        private void btnTranslate_Click(object sender, EventArgs e)
        {
            this.Translate();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                this.txtBoxEX.ReduceLogPage();
            }
            catch (Exception ex)
            {
                MyMessages.ShowErroMsg(ex.Message);
            }
        }

        private void btnForward_Click(object sender, EventArgs e)
        {
            try
            {
                this.txtBoxEX.IncreaseLogPage();
            }
            catch (Exception ex)
            {
                MyMessages.ShowErroMsg(ex.Message);
            }
        }
    }
}
