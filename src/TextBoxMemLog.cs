/*
 * Text box that keeps a bounded list of distinct text entries and shows one entry at a time.
 * SelectedIndex records which entry is shown, and ChangeLogPage is the one place that sets it
 * together with the text. Paging forward or back wraps around the ends of the list. SetLogItem
 * adds new entries and shows the newest one. Ctrl+A selects all the text.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Translator
{
    /// <summary>
    /// 振る舞いだけが変更されたテキストボックス
    /// </summary>
    class TextBoxMemLog : System.Windows.Forms.TextBox
    {

        public TextBoxMemLog()
        {
            this.LogList = new List<string>();
            this.SelectedIndex = 0;
        }

        public List<string> LogList
        {
            get;
            set;
        }

        /// <summary>
        /// 保持の上限数
        /// </summary>
        public int MaxItemLogCount
        {
            get;
            set;
        }

        /// <summary>
        /// いま何番めのログが表示されているかを返す．
        /// </summary>
        public int SelectedIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// 一つログページを進める
        /// </summary>
        public void IncreaseLogPage()
        {
            // Moving past the last entry wraps to the first: with 3 entries, index 2 goes to 0. On
            // an empty log this asks for index 0, which throws from ChangeLogPage.
            if (this.SelectedIndex >= this.LogList.Count - 1)
            {
                this.ChangeLogPage(0);
            }
            else
            {
                this.ChangeLogPage(this.SelectedIndex + 1);
            }
        }

        /// <summary>
        /// Ctrl+Aで選択できるときハイライトできるように
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+A is handled here and returns true, so the key is not passed on. All other keys
            // go to the base class.
            if (keyData == (Keys.A | Keys.Control))
            {
                this.SelectAll();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 一つログページを戻す
        /// </summary>
        public void ReduceLogPage()
        {
            // From index 0 the page wraps to the last entry: with 3 entries it goes to index 2.
            if (this.SelectedIndex >= 1)
            {
                this.ChangeLogPage(this.SelectedIndex - 1);
            }
            else
            {
                this.ChangeLogPage(this.LogList.Count - 1);
            }
        }

        /// <summary>
        /// 任意ページのログを見る
        /// </summary>
        public void ChangeLogPage(int index)
        {
            // SelectedIndex is set only after the lookup, so an index out of range leaves both
            // the text and the index unchanged.
            try
            {
                this.Text = this.LogList[index];
                this.SelectedIndex = index;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// ログのセット
        /// </summary>
        public void SetLogItem(String log)
        {
            Boolean flg = false;
            int index = 0;
            // Strings are compared ordinally. If the entry is already stored, the method returns
            // early and leaves the list, its order and the shown text unchanged.
            foreach (string s in this.LogList)
            {
                if (string.Equals(s, log))
                {
                    // すでに保有
                    flg = true;
                    break;
                }
                index++;
            }

            // すでに保有しているなら何もしない．
            if (flg) { return; }

            // 上限を超えたときは0番目を削除
            if (this.LogList.Count >= MaxItemLogCount)
            {
                // Entries are distinct, so this drops the oldest one. With MaxItemLogCount 2 and
                // [x, y], SetLogItem("z") gives [y, z] and shows z at index 1.
                this.LogList.Remove(this.LogList[0]);
            }

            // 新しくアイテムを追加
            this.LogList.Add(log);

            // 最新のログを見えるように
            this.ChangeLogPage(this.LogList.Count - 1);
        }
    }
}
