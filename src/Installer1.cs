/*
 * Setup-time step that registers this assembly's controls in the Visual Studio toolbox and removes
 * them again. Both Install and Uninstall first wait until no devenv process is running, then start
 * their own DTE automation instance, reach the toolbox window and quit that instance when done.
 * Install deletes items with the known control names from every tab, makes sure the named tab
 * exists and adds every component in this assembly to it; Uninstall deletes the whole tab.
 * Failures are only written to the console, so setup carries on.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Configuration.Install;
using EnvDTE;


namespace quavonor.ActiveTables
{
	/// <summary>
	/// Makes installer tools run this class; the ToolboxItem attribute keeps it off the toolbox
	/// itself.
	/// </summary>
	[System.ComponentModel.RunInstallerAttribute(true)]
	[System.ComponentModel.ToolboxItem(false)]
	public class Installer1 : System.Configuration.Install.Installer
	{
		const string sToolbarName = "quavonor Active Tables";
		private System.ComponentModel.Container components = null;

		public Installer1() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}

		private bool anyProcess(string procName) {
			return Process.GetProcessesByName(procName).Length > 0;
		}

		/// <summary>
		/// Repeats the close-Visual-Studio prompt until no devenv process remains or the user
		/// answers Yes to continuing anyway; answering No starts the loop again.
		/// </summary>
		private void noDevEnv() {
			while (anyProcess("devenv")) {
				MessageBox.Show("Microsoft Visual Studio is running. Please close it to continue.");
				if (anyProcess("devenv")) {
					if (MessageBox.Show(string.Format("Microsoft Visual Studio is still running. This will disable the Installer to insert the \"{0}\" tab on the toolbar. Do you want to continue anyway?", sToolbarName), "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
						Console.WriteLine("DevEnv still running, user decided to continue anyway.");
						return;
					}
				}
			}
		}

		public override void Install(System.Collections.IDictionary stateSaver) {
			base.Install(stateSaver);

			Console.WriteLine("Installing toolbar \"{0}\" to the toolbox of Visual Studio .NET", sToolbarName);

			noDevEnv();

			EnvDTE.DTE dte = null;
			try {
				// First we get a DTE instance of Visual Studio .NET
				dte = new EnvDTE.DTEClass();

				// Open the toolbox
				dte.ExecuteCommand("View.PropertiesWindow", "");
				EnvDTE.Window w = dte.Windows.Item(EnvDTE.Constants.vsWindowKindToolbox);
				ToolBox objTB = (ToolBox)w.Object;

				// Remove old controls
				int iDeletedControls = 0;
				foreach (ToolBoxTab myTab in objTB.ToolBoxTabs) {
					foreach (ToolBoxItem myItem in myTab.ToolBoxItems) {
						switch (myItem.Name) {
							case "Atb":
							case "Cbo":
							case "Chk":
							case "Dtp":
							case "LabelExtender":
								myItem.Delete();
								iDeletedControls++;
							break;
						}
					}
				}

				// See if the tab already exists
				ToolBoxTab objToolbarTab;
				// Item throws when no tab has this name, so the catch creates the tab instead.
				try {
					objToolbarTab = objTB.ToolBoxTabs.Item(sToolbarName);
				} catch {
					// Tab doesn't exist, create a new one
					objToolbarTab = objTB.ToolBoxTabs.Add(sToolbarName);
				}

				// Focus the tab
				objToolbarTab.Activate();

				// Counted before adding, so the difference printed below is the number added: for
				// example 3 items before and 8 after reports 5.
				int iControlsBefore;

				// Add new controls
				iControlsBefore = objToolbarTab.ToolBoxItems.Count;
				// Load current Assembly and add all UserControls
				objToolbarTab.ToolBoxItems.Add("", GetType().Assembly.Location, vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);

				Console.WriteLine("{0} items deleted, {1} items added", iDeletedControls, (objToolbarTab.ToolBoxItems.Count - iControlsBefore));

				// Release the COM-DTE-Object
				objToolbarTab = null;
				w = null;
				objTB = null;
				// Closes the DTE instance created above.
				dte.Quit();
				dte = null;
			}
			catch (Exception Ex) {
				Console.WriteLine("Error to install in EnvDte:\n{0}", Ex.Message);
				// A step after the DTE instance started failed: close it, so no Visual Studio stays running.
				if (dte != null)
					dte.Quit();
			}
		}

		public override void Uninstall(System.Collections.IDictionary savedState) {
			base.Uninstall(savedState);

			noDevEnv();

			EnvDTE.DTE dte = null;
			try {
				// First we get a DTE instance of Visual Studio .NET
				dte = new EnvDTE.DTEClass();

				// Open the toolbox
				EnvDTE.Window w = dte.Windows.Item(EnvDTE.Constants.vsWindowKindToolbox);
				ToolBox objTB = (ToolBox)w.Object;

				// A missing tab throws here and is only reported.
				try {
					objTB.ToolBoxTabs.Item(sToolbarName).Delete();
					Console.WriteLine("Toolbox toolbar \"{0}\" deleted.", sToolbarName);
				} catch {
					Console.WriteLine("Couldn't find toolbox toolbar \"{0}\".", sToolbarName);
				}

				dte.Quit();
			}
			catch (Exception Ex) {
				Console.WriteLine("Error to uninstall from EnvDte:\n{0}", Ex.Message);
				// A step after the DTE instance started failed: close it, so no Visual Studio stays running.
				if (dte != null)
					dte.Quit();
			}
		}
	}
}
