/*
 * Shows modal message boxes: an error box that adds the exception's message on a new line, and an
 * OK/Cancel question box whose answer goes back to the caller.
 */
using System;
using System.Windows.Forms;

namespace FireLauncher.AppDialogs
{
    public static class SimpleDialog
    {
        public static void ShowErrorDlg(string message, string title, Exception ex)
        {
            // ex must not be null, because its Message is read here.
            MessageBox.Show(message + Environment.NewLine + ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowConfirmDlg(string message, string title)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }
    }
}
