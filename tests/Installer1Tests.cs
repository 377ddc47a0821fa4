/*
 * Tests of Installer1 against the EnvDTE stand-in's toolbox file: each writes the toolbox first,
 * runs Install or Uninstall and reads what it printed and the toolbox it left.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

namespace quavonor.ActiveTables
{
	#region Installer1Tests
	public class Installer1Tests {
		static string Run(string toolbox, Action<Installer1> job) {
			File.WriteAllText("toolbox.txt", toolbox);
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try {
				job(new Installer1());
			} finally {
				Console.SetOut(console);
			}
			return output.ToString();
		}

		[Fact]
		public void InstallDeletesOldItemsFromEveryTabAndCreatesTheTab() {
			// Of the four items, only Pointer remains in the rewritten file, so the three deleted
			// are Cbo, Atb and Chk. The new tab is written last and is empty, matching "0 items
			// added".
			string output = Run("General\tPointer\tCbo\nOld\tAtb\tChk\n", i => i.Install(new Hashtable()));
			Assert.Contains("3 items deleted, 0 items added", output);
			Assert.Equal(new[] { "General\tPointer", "Old", "quavonor Active Tables" }, File.ReadAllLines("toolbox.txt"));
		}

		[Fact]
		public void InstallKeepsAnExistingTab() {
			// The tab already exists with one item, Dtp. Afterwards the file still holds that tab
			// once, now empty.
			string output = Run("quavonor Active Tables\tDtp\n", i => i.Install(new Hashtable()));
			Assert.Contains("1 items deleted, 0 items added", output);
			Assert.Equal(new[] { "quavonor Active Tables" }, File.ReadAllLines("toolbox.txt"));
		}

		[Fact]
		public void UninstallDeletesTheTabOrSaysItIsMissing() {
			string output = Run("General\tPointer\nquavonor Active Tables\n", i => i.Uninstall(new Hashtable()));
			Assert.Contains("Toolbox toolbar \"quavonor Active Tables\" deleted.", output);
			Assert.Equal(new[] { "General\tPointer" }, File.ReadAllLines("toolbox.txt"));

			// The second run rewrites toolbox.txt without the tab, so Uninstall has nothing to
			// delete.
			output = Run("General\tPointer\n", i => i.Uninstall(new Hashtable()));
			Assert.Contains("Couldn't find toolbox toolbar \"quavonor Active Tables\".", output);
		}
	}
	#endregion
}
