/*
 * Combo box that keeps a bounded list of distinct items; the item last set always ends up at the
 * end of the list and selected.
 */
using System;
using System.Windows.Forms;

namespace Translator
{
	/// <summary>
	/// 振る舞い部分を拡張したクラス
	/// </summary>
    class ComboBoxEX : System.Windows.Forms.ComboBox
	{

        /// <summary>
        /// 保持の上限数
        /// </summary>
        public int MaxItemLogCount
        {
            get;
            set;
        }

        /// <summary>
        /// アイテムのセット
        /// </summary>
        public void SetItem(Object item)
        {
            Boolean flg = false;
            int index = 0;
            foreach (Object o in this.Items)
            {
                if (o.Equals(item))
                {
                    flg = true;
                    break;
                }
                index++;
            }
            if (flg)
            {
                this.Items.Remove(this.Items[index]);
            }
            else
            {
                // The oldest item, at index 0, is dropped only for a new item once the limit is
                // reached. With MaxItemLogCount 3 and [a, b, c], SetItem(d) gives [b, c, d], while
                // SetItem(a) just moves a to the end, giving [b, c, a].
                if (this.Items.Count >= MaxItemLogCount)
                {
                    this.Items.Remove(this.Items[0]);
                }
            }
            this.Items.Add(item);
            this.SelectedItem = item;
        }
	}
}
