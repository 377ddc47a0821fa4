/*
 * The modal dialog that FormatEditor opens: a text box where the user types a format string, and
 * OK and Cancel buttons that close it. Format is the text in the box.
 */
using System.Drawing;
using System.Windows.Forms;

namespace quavonor.ActiveTables
{
	#region FrmFormat
	internal class FrmFormat : Form {
		private TextBox txtFormat;
		private Button btnOK;
		private Button btnCancel;

		public FrmFormat() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			txtFormat = new TextBox();
			btnOK = new Button();
			btnCancel = new Button();

			txtFormat.SetBounds(12, 12, 260, 20);
			btnOK.SetBounds(116, 44, 75, 23);
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnCancel.SetBounds(197, 44, 75, 23);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;

			Text = "Format";
			ClientSize = new Size(284, 79);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { txtFormat, btnOK, btnCancel });
		}

		public string Format {
			get { return txtFormat.Text; }
		}
	}
	#endregion
}
