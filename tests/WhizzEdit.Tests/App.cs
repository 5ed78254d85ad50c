using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WhizzEdit.Components.Panels;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;

// WinForms and the program's static role flags are shared: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WhizzEdit.Tests
{
	/// <summary>
	/// Starts the program's own MainForm the way WhizzEditMain.Main does, in a role.
	/// </summary>
	static class App
	{
		static bool initialized;
		static Timer answering;

		/// <summary>
		/// The texts of the message boxes shown since Start, each answered with Answer.
		/// </summary>
		public static List<string> Messages = new List<string>();
		public static DialogResult Answer = DialogResult.No;

		public static MainForm Start(bool master, bool translator, string user_name = null)
		{
			if (!initialized)
			{
				typeof(WhizzEditMain).GetMethod("Initialize", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
				initialized = true;
				answering = new Timer { Interval = 50 };
				answering.Tick += delegate
				{
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
					{
						Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
						box.DialogResult = Answer;
					}
				};
				answering.Start();
			}
			Messages.Clear();
			Answer = DialogResult.No;
			TreeViewPanel.MASTER = master;
			TreeViewPanel.TRANSLATOR = translator;
			WhizzEditMain.UserName = user_name;
			WhizzEditMain.LoadFileName = null;
			WhizzEditMain.SaveFileName = null;
			MainForm form = new MainForm();
			form.CreateControl();
			return form;
		}

		/// <summary>
		/// A top folder of the tree, by name.
		/// </summary>
		public static ITreeNode Folder(IndexTreeView view, string name)
		{
			return view.tree.TreeNodes.Cast<ITreeNode>().First(n => (n as INode).Name == name);
		}

		/// <summary>
		/// A new empty folder under the system's temporary folder.
		/// </summary>
		public static string TempDir()
		{
			return System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "whizz-" + Guid.NewGuid().ToString("N"))).FullName;
		}

		/// <summary>
		/// Sends a key to a control's own KeyDown handling, as a key press would.
		/// </summary>
		public static void Press(Control control, Keys keys)
		{
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(keys) });
		}

		/// <summary>
		/// Real mouse and key events through X (xdotool), as a user makes them: Mono's controls act
		/// on them before the program's own handlers. The forms run while they come.
		/// </summary>
		public static void Xdo(string commands)
		{
			Application.DoEvents();
			using (System.Diagnostics.Process xdo = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", commands) { UseShellExecute = false }))
			{
				for (int i = 0; i < 20 || !xdo.HasExited; i++)
				{
					System.Threading.Thread.Sleep(25);
					Application.DoEvents();
				}
			}
		}

		/// <summary>
		/// The xdotool command that puts the mouse on a tree node's label.
		/// </summary>
		public static string To(TreeNode node)
		{
			System.Drawing.Point p = node.TreeView.PointToScreen(new System.Drawing.Point(node.Bounds.Left + node.Bounds.Width / 2, node.Bounds.Top + node.Bounds.Height / 2));
			return " mousemove " + p.X + " " + p.Y + " sleep 0.2 ";
		}

		/// <summary>
		/// The first control of type T below root, depth first.
		/// </summary>
		public static T Find<T>(Control root) where T : Control
		{
			foreach (Control child in root.Controls)
			{
				if (child is T) return (T)child;
				T found = Find<T>(child);
				if (found != null) return found;
			}
			return null;
		}
	}
}
