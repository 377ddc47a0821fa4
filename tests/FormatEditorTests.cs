/*
 * Tests of FormatEditor as the property grid calls it, with an editor service that types into the
 * dialog and answers OK or Cancel instead of a person.
 */
using System;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace quavonor.ActiveTables
{
	#region FormatEditorTests
	public class FormatEditorTests {
		/// <summary>
		/// Serves as both the service provider and the editor service: GetService returns this
		/// object only for IWindowsFormsEditorService and null for any other type.
		/// </summary>
		class EditorService : IServiceProvider, IWindowsFormsEditorService {
			public string Typed;
			public DialogResult Answer;
			public Form Shown;
			public string TextShown;
			public object GetService(Type serviceType) {
				return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
			}
			/// <summary>
			/// Plays the user without showing anything. It records the dialog and the text its one
			/// TextBox held when opened, types Typed into the box unless it is null, and returns
			/// Answer. Single throws unless the dialog has exactly one TextBox.
			/// </summary>
			public DialogResult ShowDialog(Form dialog) {
				Shown = dialog;
				TextBox box = dialog.Controls.OfType<TextBox>().Single();
				TextShown = box.Text;
				if (Typed != null)
					box.Text = Typed;
				return Answer;
			}
			public void CloseDropDown() {
			}
			public void DropDownControl(Control control) {
			}
		}

		[Fact]
		public void OkGivesTheTypedFormatCancelKeepsTheValueAndTheDialogIsReused() {
			FormatEditor editor = new FormatEditor();
			Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(null));

			EditorService service = new EditorService { Typed = "N2", Answer = DialogResult.OK };
			Assert.Equal("N2", editor.EditValue(null, service, "old"));
			Form first = service.Shown;

			// With Typed null the box keeps whatever it already held. TextShown "N2" then shows
			// that the reused dialog kept the text from the first call.
			service.Typed = null;
			service.Answer = DialogResult.Cancel;
			Assert.Equal("old", editor.EditValue(null, service, "old"));
			Assert.Same(first, service.Shown);
			Assert.Equal("N2", service.TextShown);
		}
	}
	#endregion
}
