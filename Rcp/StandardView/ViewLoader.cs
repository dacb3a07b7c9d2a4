/*
 * Shows Yes/No and error message boxes owned by the window given at construction, and keeps at
 * most one modeless wait window open, which CloseWaitDialog closes and forgets.
 */
using System.Windows.Forms;
using Dratara.Application.Services.Core;

namespace Dratara.Rcp.Application.Presenters.StandardView
{
    /// <summary>
    /// Message boxes and the wait window of the program.
    /// </summary>
    public class ViewLoader : IViewLoader
    {
        private readonly IWin32Window _owner;
        private Form _waitDialog;

        public ViewLoader(IWin32Window owner)
        {
            _owner = owner;
        }

        public bool QueryConfirmation(string text, string title)
        {
            return MessageBox.Show(_owner, text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void ShowError(string text, string title)
        {
            MessageBox.Show(_owner, text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowWaitDialog(object owner, string text, string title, bool canCancel)
        {
            // Closing any earlier window first leaves the field holding the only open wait window,
            // so a later CloseWaitDialog closes the right one.
            CloseWaitDialog();
            _waitDialog = new Form
            {
                Text = title,
                Width = 300,
                Height = 100,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                ControlBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterScreen
            };
            _waitDialog.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
            _waitDialog.Show(_owner);
            // Show returns at once, so Refresh paints the label now; otherwise the window could
            // stay blank while the caller's work keeps the UI thread busy.
            _waitDialog.Refresh();
        }

        public void CloseWaitDialog()
        {
            if (_waitDialog != null)
            {
                _waitDialog.Close();
                // Clearing the field makes further calls do nothing until a new wait window is
                // shown.
                _waitDialog = null;
            }
        }
    }
}
