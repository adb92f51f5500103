/*
 * Shows the given text in a modal dialog titled Error, with an OK button and an error icon.
 */
using System.Windows.Forms;

namespace Translator
{
    static class MyMessages
    {
        public static void ShowErroMsg(string msg)
        {
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
