/*
 * A modal form that stacks labelled controls from the top down and keeps OK and Cancel under the
 * last one. Each Add advances the running _top, moves the buttons and resizes the client area, so
 * any number of fields can be added before the form is shown. OK runs Validate and closes the form
 * only when Validate returns null. Cancel closes it through the button's DialogResult. ListItem
 * pairs display text with a value for list and combo controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Dratara.Rcp.Application.Presenters.StandardView
{
    /// <summary>
    /// A plain modal dialog: labelled fields one under another, OK and Cancel. Validate, when
    /// set, returns the text that keeps the dialog open, or null.
    /// </summary>
    internal class DialogForm : Form
    {
        private readonly Button _ok, _cancel;
        /// <summary>
        /// The top of the next field. It starts at 12 and grows by each control's height plus 8.
        /// </summary>
        private int _top = 12;

        public DialogForm(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            _cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Width = 80 };
            // OK has no DialogResult of its own, so the form stays open until OnOk sets one.
            _ok = new Button { Text = "OK", Width = 80 };
            _ok.Click += OnOk;
            Controls.Add(_ok);
            Controls.Add(_cancel);
            AcceptButton = _ok;
            CancelButton = _cancel;
            PlaceButtons();
        }

        public Func<string> Validate { get; set; }

        public T Add<T>(string label, T control) where T : Control
        {
            // The label sits 3 pixels lower so it lines up with the control's text.
            Controls.Add(new Label { Text = label, Left = 12, Top = _top + 3, Width = 170 });
            control.Left = 190;
            control.Top = _top;
            control.Width = 220;
            Controls.Add(control);
            // For example, a 20-pixel-high text box at _top 12 puts the next field at 40.
            _top += control.Height + 8;
            PlaceButtons();
            return control;
        }

        private void PlaceButtons()
        {
            // The client area is 44 pixels taller than the fields, which leaves room for the
            // buttons placed 8 below them.
            ClientSize = new System.Drawing.Size(422, _top + 44);
            _ok.Location = new System.Drawing.Point(244, _top + 8);
            _cancel.Location = new System.Drawing.Point(330, _top + 8);
        }

        public TextBox AddText(string label, string value)
        {
            return Add(label, new TextBox { Text = value ?? "" });
        }

        public ComboBox AddCombo(string label, object[] items, Func<object, bool> selected)
        {
            var combo = Add(label, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            combo.Items.AddRange(items);
            // FirstOrDefault leaves nothing selected when no item matches.
            combo.SelectedItem = items.FirstOrDefault(selected);
            return combo;
        }

        private void OnOk(object sender, EventArgs e)
        {
            var error = Validate == null ? null : Validate();
            if (error != null)
            {
                // After the warning the dialog stays open, so the user can correct the fields.
                MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>A combo box or list entry: the text shown and the record behind it.</summary>
    internal class ListItem<T>
    {
        public ListItem(string text, T value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; private set; }
        public T Value { get; private set; }

        /// <summary>
        /// List and combo controls display ToString, so Text is what the user sees.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
