/*
 * Example host: a form whose PropertyGrid edits a Measure and a format string, the way a designer
 * shows them. Measure's converter reads the typed text; the format row's ... button opens
 * FormatEditor's dialog.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;

using quavonor.ActiveTables;

namespace example
{
	#region Column
	public class Column {
		public Measure Width { get; set; } = Measure.Default;
		[Editor("quavonor.ActiveTables.FormatEditor, quavonor.ActiveTables", typeof(UITypeEditor))]
		public string Format { get; set; } = "";
	}
	#endregion

	#region Program
	static class Program {
		[STAThread]
		static void Main() {
			Application.Run(new Form {
				Text = "quavonor Active Tables example",
				Controls = { new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = new Column() } }
			});
		}
	}
	#endregion
}
