/*
 * Shows a modal format dialog from the property grid and returns its Format when the user clicks
 * OK, otherwise the value passed in, unchanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;

using ADODB;

namespace quavonor.ActiveTables
{
	#region FormatEditor
	internal class FormatEditor : UITypeEditor {
		private FrmFormat ui;
		private IWindowsFormsEditorService edSvc;//指示用于打开、关闭以及撤消 System.Windows.Forms.Form 类型的下拉窗体的编辑器服务。
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context){
			return UITypeEditorEditStyle.Modal;//指示 EditValue 方法显示一个模式窗口，比如一个带 OK 和 Cancel 按钮的窗体。
		}
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			// Created only on first use, so later edits reuse the same dialog and whatever state
			// it keeps.
			if (ui == null) {
				ui = new FrmFormat();
			}
			if (edSvc.ShowDialog(ui) == DialogResult.OK) {
				return ui.Format;
			}
			return value;
		}
	}
	#endregion
}
