/*
 * Stand-in for EnvDTE, the COM automation model of a running Visual Studio, with only the toolbox
 * members that Installer1 calls. There is no Visual Studio here: the toolbox is a list of tabs kept
 * in toolbox.txt in the current directory, one line a tab, the tab's name then its items' names,
 * tab-separated. A new DTEClass reads that file and Quit writes it back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace EnvDTE
{
	#region DTE
	public class DTE {
		const string sFile = "toolbox.txt";
		public readonly Windows Windows = new Windows();
		public DTE() {
			if (!File.Exists(sFile))
				return;
			foreach (string line in File.ReadAllLines(sFile)) {
				string[] names = line.Split('\t');
				ToolBoxTab tab = Windows.toolBox.ToolBoxTabs.Add(names[0]);
				foreach (string name in names.Skip(1))
					tab.ToolBoxItems.add(name);
			}
		}
		public void ExecuteCommand(string CommandName, string CommandArgs) {
		}
		public void Quit() {
			File.WriteAllLines(sFile, Windows.toolBox.ToolBoxTabs.list.Select(t => string.Join("\t", new[] { t.Name }.Concat(t.ToolBoxItems.list.Select(i => i.Name)))));
		}
	}
	#endregion

	#region DTEClass
	public class DTEClass : DTE {
	}
	#endregion

	#region Constants
	public static class Constants {
		public const string vsWindowKindToolbox = "Toolbox";
	}
	#endregion

	#region vsToolBoxItemFormat
	public enum vsToolBoxItemFormat {
		vsToolBoxItemFormatDotNETComponent
	}
	#endregion

	#region Windows
	public class Windows {
		internal readonly ToolBox toolBox = new ToolBox();
		public Window Item(string kind) {
			return new Window { Object = toolBox };
		}
	}
	#endregion

	#region Window
	public class Window {
		public object Object;
	}
	#endregion

	#region ToolBox
	public class ToolBox {
		public readonly ToolBoxTabs ToolBoxTabs = new ToolBoxTabs();
	}
	#endregion

	#region ToolBoxTabs
	/// <summary>
	/// The toolbox's tabs; foreach walks a copy, so a tab may be deleted inside the loop.
	/// </summary>
	public class ToolBoxTabs {
		internal readonly List<ToolBoxTab> list = new List<ToolBoxTab>();
		public IEnumerator GetEnumerator() {
			return list.ToArray().GetEnumerator();
		}
		// Throws when no tab has this name.
		public ToolBoxTab Item(string name) {
			ToolBoxTab tab = list.Find(t => t.Name == name);
			if (tab == null)
				throw new ArgumentException("No toolbox tab named " + name);
			return tab;
		}
		public ToolBoxTab Add(string name) {
			ToolBoxTab tab = new ToolBoxTab { Name = name, owner = list };
			list.Add(tab);
			return tab;
		}
	}
	#endregion

	#region ToolBoxTab
	public class ToolBoxTab {
		internal string Name;
		internal List<ToolBoxTab> owner;
		public readonly ToolBoxItems ToolBoxItems = new ToolBoxItems();
		public void Activate() {
		}
		public void Delete() {
			owner.Remove(this);
		}
	}
	#endregion

	#region ToolBoxItems
	/// <summary>
	/// A tab's items; foreach walks a copy, so an item may be deleted inside the loop.
	/// </summary>
	public class ToolBoxItems {
		internal readonly List<ToolBoxItem> list = new List<ToolBoxItem>();
		public int Count {
			get { return list.Count; }
		}
		public IEnumerator GetEnumerator() {
			return list.ToArray().GetEnumerator();
		}
		internal ToolBoxItem add(string name) {
			ToolBoxItem item = new ToolBoxItem { Name = name, owner = list };
			list.Add(item);
			return item;
		}
		/// <summary>
		/// Adds an item for each public, non-abstract component in the assembly at Data that is not
		/// marked [ToolboxItem(false)], and returns the last one added.
		/// </summary>
		public ToolBoxItem Add(string Name, string Data, vsToolBoxItemFormat Format) {
			ToolBoxItem last = null;
			foreach (Type t in Assembly.LoadFrom(Data).GetExportedTypes())
				if (!t.IsAbstract && typeof(IComponent).IsAssignableFrom(t) && !TypeDescriptor.GetAttributes(t).Contains(ToolboxItemAttribute.None))
					last = add(t.Name);
			return last;
		}
	}
	#endregion

	#region ToolBoxItem
	public class ToolBoxItem {
		public string Name;
		internal List<ToolBoxItem> owner;
		public void Delete() {
			owner.Remove(this);
		}
	}
	#endregion
}
