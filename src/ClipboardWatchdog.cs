using System;
using System.Threading;
using System.Windows.Forms;

namespace Translator
{
	/// <summary>
	/// Summary 監視用クラス.
	/// </summary>
	class ClipboardWatchdog : IDisposable
	{
        public string Text { get; private set; }

        public event EventHandler changeClipBoard;

        private bool flgStopWatch = false;

        /// <summary>
        /// Polls the clipboard every 300 ms on the calling thread until StopWatch is called, so it
        /// should run on its own thread.
        /// </summary>
        public void StartWatch()
        {
            this.flgStopWatch = false;
            string storeText = Clipboard.GetText();

            try
            {
                while (!flgStopWatch)
                {
                    Thread.Sleep(300);
                    // Only a change in text raises the event; the same text copied again is not
                    // reported.
                    if (!string.Equals(storeText, Clipboard.GetText()))
                    {
                        this.Text = Clipboard.GetText();
                        storeText = this.Text;
                        // Throws if nobody is subscribed; any exception, including that one, ends
                        // the loop and goes on to the caller.
                        changeClipBoard(this, EventArgs.Empty);
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // The program is ending and stops this thread; that is no failure to report.
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// ループを抜ける
        /// </summary>
        public void StopWatch()
        {
            // The loop checks this flag only after its next sleep, so stopping can take up to
            // about 300 ms.
            this.flgStopWatch = true;
        }


        #region IDisposable メンバ

        /// <summary>
        /// 監視終了
        /// 
        /// あんまりつかわれない
        /// </summary>
        public void Dispose()
        {
            this.StopWatch();
        }

        #endregion
	}
}
