// Stand-in for XSplit Broadcaster's control library (XSplit.ControlLibrary): its message box prints
// instead of opening a modal window, so runs and tests go on.
using System;
using System.Windows.Forms;

namespace XSplit.ControlLibrary
{
    public static class frmMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Console.WriteLine("{0}: {1}", caption, text);
            return DialogResult.OK;
        }
    }
}
