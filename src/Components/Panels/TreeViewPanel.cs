/*
 * Hosts the index tree with its toolbar and ties it to language-file selection and to the files
 * kept beside the index. Loading an index reads the tree, then per-user private folders (.prv) and
 * shared folders (.shf), sets the save permission from the static role flags, and checks IDs
 * against a .lst list; saving writes the language file, the folders or the index, depending on
 * those flags. Picking a current language loads its translations into the tree's translates map,
 * which CompileLanguage and the TXU export and import then use. Side files are named from the
 * index file name without directory or extension, so they resolve against the working directory.
 */
using System.Windows.Forms;
using WhizzEdit.Data;

namespace WhizzEdit.Components.Panels {
	public partial class TreeViewPanel : UserControl {
		/// <summary>
		/// Static role switches shared by every panel in the process. When saving, TRANSLATOR
		/// writes only the language file, SUPER_CLIENT writes it and then goes on to the folder
		/// saves, and MASTER writes the index itself instead of the user's private folder.
		/// </summary>
		public static bool MASTER = false;
		public static bool TRANSLATOR = false;
		public static bool SUPER_CLIENT = true;
		/// <summary>
		/// Counters indexed by the integer value of TextState, cleared and refilled each time the
		/// current language changes; the array covers states 0 to 15.
		/// </summary>
		public static int[] STATS = new int[16];

		private ToolbarLangSelect lang_select_current;

		/// <summary>
		/// Each assignment subscribes the handler to the new selector; the value must not be null,
		/// since the setter uses it at once.
		/// </summary>
		[System.ComponentModel.DefaultValue(null)]
		public ToolbarLangSelect LangSelectCurrent {
			get { return lang_select_current; }
			set {
				lang_select_current = value;
				lang_select_current.TextFileNameChanged += new ToolbarLangSelect.EventHandler(LangSelectCurrent_TextFileNameChanged);
			}
		}

		/// <summary>
		/// Swaps the active language: saves the language file being left, then loads the newly
		/// chosen one into the tree's translates map and recounts STATS. In MASTER mode the handler
		/// does nothing.
		/// </summary>
		void LangSelectCurrent_TextFileNameChanged(object sender, System.EventArgs e) {
			if (MASTER) return;
			if (TRANSLATOR || SUPER_CLIENT) {
				// Runs before text_file_name is overwritten below, so the save goes to the
				// previous language file, not the new one.
				toolbar_IndexFileSave(null, null);
			}
			// Reset stats
			for (int i = 0; i < STATS.Length; i++) {
				STATS[i] = 0;
			}

			// Null means no language file is chosen; the tree then gets a new map built with true,
			// and a translator cannot save.
			text_file_name = lang_select_current.TextFileName;
			if (text_file_name == null) {
				IndexTreeView.tree.translates_map = new Data.Interface.TranslatesMap(true);
				if (TRANSLATOR) { // "Save" stays disabled until a language file is picked
					toolbar.AllowSave = false;
				}
			} else {
				// FileMode.Open throws if the file is gone, and the exception leaves the handler
				// before MainForm.UpdateStats is reached.
				using (System.IO.FileStream s = new System.IO.FileStream(text_file_name, System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
					IndexTreeView.tree.translates_map.fake = false;
					IndexTreeView.tree.translates_map.Data = ReadTranslates(s);
					if (TRANSLATOR) {
						toolbar.AllowSave = true;
					}

					// Remove any stale translates
					System.Collections.Generic.Dictionary<string, bool> nodes = new System.Collections.Generic.Dictionary<string, bool>();
					// Keeps the IDs of text nodes that have both a translated text and a base text
					// in the map; only these translates survive the pruning below. A translation
					// that differs from its base is marked Updated.
					foreach (Data.Interface.TreeNodeText text in IndexTreeView.GetTypedTreeNodes(typeof(Data.Interface.TreeNodeText))) {
						string base_text = IndexTreeView.tree.translates_map.GetBaseText(text.ID);
						if (text.DataTranslate.Text != null && base_text != null) {
							nodes[text.ID] = true;
							// Mark modified
							if (text.DataTranslate.Text != base_text) {
								IndexTreeView.tree.translates_map[text.ID].TextState = Data.Enums.TextState.Updated;
							}
						}
						// Counts each translated node by its state, e.g. a node in state 2 adds
						// one to STATS[2]; negative states are not counted.
						if (text.DataTranslate.Text != null && text.TextState >= 0) {
							STATS[(int)text.TextState]++;
						}
					}
					// Iterates over an array made by ToArray, so removing entries from the map
					// inside the loop does not disturb the enumeration.
					foreach (Translate translate in IndexTreeView.tree.translates_map.Translates.ToArray()) {
						if (!nodes.ContainsKey(translate.ID)) IndexTreeView.tree.translates_map.Remove(translate.ID);
					}
				}
			}
			// Called on both branches, once STATS holds its final values.
			MainForm.UpdateStats();
		}

		/// <summary>
		/// Mono's SOAP reader passes each DateTime it has read to the DateTime serialization
		/// constructor with no SerializationInfo, which throws; this keeps the value as read.
		/// </summary>
		class DateTimeSurrogate : System.Runtime.Serialization.ISerializationSurrogate {
			public void GetObjectData(object obj, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			}

			public object SetObjectData(object obj, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context, System.Runtime.Serialization.ISurrogateSelector selector) {
				return obj;
			}
		}

		/// <summary>
		/// Reads a .txu language file (SOAP whose type namespace is written short, as WriteTranslates
		/// leaves it).
		/// </summary>
		internal static Data.RootTranslates ReadTranslates(System.IO.Stream s) {
			// Reads from the start whatever the stream's position, so a stream that was already
			// read is still parsed whole.
			s.Seek(0, System.IO.SeekOrigin.Begin);
			System.IO.MemoryStream s2 = new System.IO.MemoryStream();
			System.Runtime.Serialization.SurrogateSelector ss = new System.Runtime.Serialization.SurrogateSelector();
			// StreamingContextStates.All lets the surrogate match whatever streaming context the
			// formatter runs in.
			ss.AddSurrogate(typeof(System.DateTime), new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.All), new DateTimeSurrogate());
			// Simple assembly names and the XsdString type format match WriteTranslates;
			// DataBinder maps the type names in the data to types.
			System.Runtime.Serialization.IFormatter f = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter { AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple, TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.XsdString, SurrogateSelector = ss, Binder = new Data.DataBinder() };
			System.IO.TextReader r = new System.IO.StreamReader(s);
			System.IO.TextWriter w = new System.IO.StreamWriter(s2, System.Text.Encoding.UTF8);
			string s3 = r.ReadToEnd();
			// Expands the short namespace back to the full CLR namespace URI the SOAP formatter
			// expects; WriteTranslates shortens it, so files round-trip through the two methods.
			// The replace is plain text and applies to every occurrence in the file.
			s3 = s3.Replace("WhizzEdit.Data", "http://schemas.microsoft.com/clr/nsassem/WhizzEdit.Data/WhizzEdit");
			w.Write(s3);
			w.Flush();
			s2.Seek(0, System.IO.SeekOrigin.Begin); // Rewind
			// Returns null when the root object is not a RootTranslates.
			return f.Deserialize(s2) as Data.RootTranslates;
		}

		/// <summary>
		/// Mirror of ReadTranslates: serializes to memory, shortens the namespace, and writes UTF-8
		/// text to s at its current position; the caller owns and closes s.
		/// </summary>
		internal static void WriteTranslates(System.IO.Stream s, Data.RootTranslates rt) {
			System.IO.MemoryStream s2 = new System.IO.MemoryStream();
			new System.Runtime.Serialization.Formatters.Soap.SoapFormatter { AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple, TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.XsdString }.Serialize(s2, rt);
			s2.Seek(0, System.IO.SeekOrigin.Begin); // Rewind
			System.IO.TextReader r = new System.IO.StreamReader(s2);
			System.IO.TextWriter w = new System.IO.StreamWriter(s, System.Text.Encoding.UTF8);
			string s3 = r.ReadToEnd();
			s3 = s3.Replace("http://schemas.microsoft.com/clr/nsassem/WhizzEdit.Data/WhizzEdit", "WhizzEdit.Data");
			w.Write(s3);
			// Flushes the writer without disposing it, since disposing a StreamWriter would also
			// close s.
			w.Flush();
		}

		private ToolbarLangSelect lang_select_source;

		[System.ComponentModel.DefaultValue(null)]
		public ToolbarLangSelect LangSelectSource {
			get { return lang_select_source; }
			set {
				lang_select_source = value;
				lang_select_source.TextFileNameChanged += new ToolbarLangSelect.EventHandler(LangSelectSource_TextFileNameChanged);
			}
		}

		/// <summary>
		/// Empty: choosing a source language has no effect in this panel.
		/// </summary>
		void LangSelectSource_TextFileNameChanged(object sender, System.EventArgs e) {
		}

		[System.ComponentModel.DefaultValue(null)]
		public System.Windows.Forms.ImageList NodeImages {
			get { return tree.NodeImages; }
			set { tree.NodeImages = value; }
		}

		internal Views.IndexTreeView IndexTreeView {
			get { return tree; }
		}

		/// <summary>
		/// Path of the current language file, or null when none is chosen; both the language
		/// handler and the save read it.
		/// </summary>
		string text_file_name;

		public TreeViewPanel() {
			InitializeComponent();
			// Save starts enabled only in MASTER mode; loading an index recomputes it.
			toolbar.AllowSave = MASTER;
			// A NaN FontSize means no size was set, and the tree keeps the designer font.
			if (!float.IsNaN(WhizzEdit.WhizzEditMain.FontSize))
				tree.Font = new System.Drawing.Font(tree.Font.FontFamily, WhizzEdit.WhizzEditMain.FontSize);
		}

		private System.EventHandler selectedNodeChanged;

		public event System.EventHandler SelectedNodeChanged {
			add { selectedNodeChanged += value; }
			remove { selectedNodeChanged -= value; }
		}

		private void tree_SelectedNodeChanged(object sender, System.EventArgs e) {
			// Re-raises the tree's event with the panel as sender, so subscribers see this panel
			// rather than the inner tree.
			if (selectedNodeChanged != null) selectedNodeChanged.Invoke(this, e);
		}

		/// <summary>
		/// Loads an index, then, unless in TRANSLATOR mode, the folder files saved beside it and
		/// the ID check against the .lst list. Save is allowed for MASTER or for a user who owns
		/// one of the private folders.
		/// </summary>
		internal void toolbar_IndexFileLoad(object sender, System.EventArgs e) {
			// Clears the selection before the tree content is replaced.
			IndexTreeView.SelectedNode = null;
			using (System.IO.Stream s = toolbar.OpenIndexFileForRead()) {
				tree.LoadIndexFrom(s);
			}
			// Load private and shared folders
			bool allow_save = MASTER;
			if (!TRANSLATOR) {
				foreach (Data.Interface.TreeNodePrivateFolder node in tree.GetTreeNodes(typeof(Data.Interface.TreeNodePrivateFolder))) {
					// Owner and user are compared case-insensitively on their first 20 characters,
					// e.g. owner 'ABCDEFGHIJKLMNOPQRSTUV' matches user 'abcdefghijklmnopqrst'.
					string node_owner = node.Owner.ToLower();
					string user_name = WhizzEdit.WhizzEditMain.UserName.ToLower();
					if (node_owner.Length > 20) node_owner = node_owner.Substring(0, 20);
					if (user_name.Length > 20) user_name = user_name.Substring(0, 20);
					if (node_owner == user_name) {
						allow_save = true;
					}
					try {
						// Each private folder is filled from '<index name>-<owner>.prv'; a missing
						// or unreadable file only shows a message, and the folder keeps the data
						// the index gave it.
						string filePath = System.IO.Path.GetFileNameWithoutExtension(IndexFileName) + "-" + node.Owner + ".prv";
						using (System.IO.FileStream stateStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
							System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new Data.DataBinder() };
							node.Data = formatter.Deserialize(stateStream) as Data.Node;
						}
					} catch (System.Exception ex) {
						System.Windows.Forms.MessageBox.Show(ex.Message, "WhizzEdit");
					}
				}
				foreach (Data.Interface.TreeNodeSharedFolder node in tree.GetTreeNodes(typeof(Data.Interface.TreeNodeSharedFolder))) {
					try {
						string filePath = System.IO.Path.GetFileNameWithoutExtension(IndexFileName) + "-" + node.Name + ".shf";
						node.FileNamePrefix = System.IO.Path.GetFileNameWithoutExtension(IndexFileName) + "-";
						using (System.IO.FileStream stateStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
							System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new Data.DataBinder() };
							node.Data = formatter.Deserialize(stateStream) as Data.Node;
						}
					} catch (System.Exception ex) {
						// A shared folder whose file fails to load is locked, unlike a private
						// folder.
						node.Lock();
						System.Windows.Forms.MessageBox.Show(ex.Message, "WhizzEdit");
					}
				}
			}
			toolbar.AllowSave = allow_save;
			// Set once the new index and its folders are in, as resetting "Current:" saves the
			// previous language file and the folders under the index's name.
			LangSelectCurrent.IndexFileName = IndexFileName;
			LangSelectSource.IndexFileName = IndexFileName;

			if (!TRANSLATOR) {
				try {
					// The list from GenerateIndexCheckList names every ID the index once had; IDs
					// listed there but found on no node of the loaded tree are reported. A missing
					// .lst file lands in the catch and shows its message.
					string id_file = System.IO.Path.GetFileNameWithoutExtension(IndexFileName) + ".lst";
					string[] ids = System.IO.File.ReadAllLines(id_file);
					System.Collections.Generic.Dictionary<string, bool> nodes_done = new System.Collections.Generic.Dictionary<string, bool>();
					foreach (Data.INode node in IndexTreeView.GetTypedTreeNodes(typeof(Data.INode))) {
						if (node.ID != null) nodes_done[node.ID] = true;
					}
					System.Collections.Generic.List<string> missing = new System.Collections.Generic.List<string>();
					foreach (string id in ids) {
						if (!nodes_done.ContainsKey(id)) missing.Add(id);
					}
					if (missing.Count > 0) {
						// Shows at most nine IDs followed by '[...]' when there are more than ten;
						// with exactly ten, all are shown. The clipboard copy always holds the
						// full list.
						System.Text.StringBuilder msgs = new System.Text.StringBuilder(missing.Count + " missing IDs found!\r\n\r\n");
						int i = 1;
						foreach (string msg in missing) {
							msgs.AppendLine("    " + msg);
							i++;
							if (i > 9 && missing.Count > 10) {
								msgs.AppendLine("    [...]");
								break;
							}
						}
						msgs.AppendLine("\r\nCopy list to clipboard?");
						if (System.Windows.Forms.MessageBox.Show(msgs.ToString(), "WhizzEdit", MessageBoxButtons.YesNo) == DialogResult.Yes) {
							System.Text.StringBuilder sb = new System.Text.StringBuilder();
							foreach (string msg in missing) {
								sb.AppendLine(msg);
							}
							Clipboard.SetText(sb.ToString());
						}
					}
				} catch (System.Exception ex) {
					System.Windows.Forms.MessageBox.Show(ex.Message, "WhizzEdit");
				}
			}
		}

		/// <summary>
		/// Saves by role: the language file first for TRANSLATOR or SUPER_CLIENT (TRANSLATOR stops
		/// there), then, if Save is allowed, the shared folders this user has locked, and then
		/// either the user's private folder or, for MASTER, the index itself.
		/// </summary>
		internal void toolbar_IndexFileSave(object sender, System.EventArgs e) {
			if (TRANSLATOR || SUPER_CLIENT) {
				if (text_file_name != null) {
					Data.RootTranslates rt = new Data.RootTranslates();
					// Only the map's translates go into the file, wrapped in a new RootTranslates.
					rt.Translates = IndexTreeView.tree.translates_map.Translates;
					// FileMode.Create truncates an existing file before WriteTranslates writes it.
					using (System.IO.FileStream s = new System.IO.FileStream(text_file_name, System.IO.FileMode.Create, System.IO.FileAccess.Write)) {
						WriteTranslates(s, rt);
					}
				}
				if (TRANSLATOR) {
					return;
				}
			}
			if (!toolbar.AllowSave) {
				return;
			}
			foreach (Data.Interface.TreeNodeSharedFolder node in tree.GetTreeNodes(typeof(Data.Interface.TreeNodeSharedFolder))) {
				string filePath = System.IO.Path.GetFileNameWithoutExtension(IndexFileName) + "-" + node.Name + ".shf";
				// Only folders this user holds the lock on are written; the name must match
				// exactly, case included, unlike the private-folder owner test.
				if (node.LockedBy == WhizzEdit.WhizzEditMain.UserName) {
					using (System.IO.FileStream stateStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write)) {
						System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
						// The AsNode result is what gets written; loading reads it back as a
						// Data.Node into node.Data.
						formatter.Serialize(stateStream, node.AsNode());
					}
				}
			}
			if (!MASTER) {
				// Writes the first private folder owned by the current user, compared as in the
				// load, and returns; the index itself is not written in this branch.
				foreach (Data.Interface.TreeNodePrivateFolder node in tree.GetTreeNodes(typeof(Data.Interface.TreeNodePrivateFolder))) {
					string node_owner = node.Owner.ToLower();
					string user_name = WhizzEdit.WhizzEditMain.UserName.ToLower();
					if (node_owner.Length > 20) node_owner = node_owner.Substring(0, 20);
					if (user_name.Length > 20) user_name = user_name.Substring(0, 20);
					if (node_owner == user_name) {
						string filePath = System.IO.Path.GetFileNameWithoutExtension(IndexFileName) + "-" + node.Owner + ".prv";
						using (System.IO.FileStream stateStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write)) {
							System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
							formatter.Serialize(stateStream, node.AsNode());
						}
						return;
					}
				}
			} else {
				// MASTER writes the index through the toolbar's stream and writes no private
				// folders.
				using (System.IO.Stream s = toolbar.OpenIndexFileForWrite()) {
					tree.SaveIndexTo(s);
				}
			}
		}

		private void tree_NeedIndexSave(object sender, System.EventArgs e) {
			// A new private folder is kept in the index file, and its owner may then save the
			// folder's contents (.prv); an index not yet saved to a file is saved by Save alone.
			if (IndexFileName.Length == 0) return;
			using (System.IO.Stream s = toolbar.OpenIndexFileForWrite()) {
				tree.SaveIndexTo(s);
			}
			toolbar.AllowSave = true;
		}

		/// <summary>
		/// Writes the tree's script data to '&lt;index name&gt;.qtx', replacing any file of that
		/// name.
		/// </summary>
		internal void Compile() {
			string filePath = System.IO.Path.GetFileNameWithoutExtension(IndexFileName) + ".qtx";
			using (System.IO.Stream s = System.IO.File.Open(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None)) {
				tree.SaveScriptDataTo(s);
			}
		}

		/// <summary>
		/// Builds the lookup tables from the tree and writes them to '&lt;index name&gt;.lan' as a
		/// little-endian binary file: a header, then the translates, links and dialogs sections,
		/// each led by its count.
		/// </summary>
		internal void CompileLanguage(bool from_txu) {
			System.Collections.Generic.Dictionary<string, string> translates;
			System.Collections.Generic.Dictionary<string, string> links;
			System.Collections.Generic.Dictionary<string, Data.INodeDialog> dialogs;
			System.Collections.Generic.Dictionary<string, int> lector_to_gid;
			System.Collections.Generic.Dictionary<string, string> dialog_text_to_sound_file;
			// from_txu picks the second part of each text instead of the first; see the private
			// overload.
			CompileLanguage(out translates, out links, out dialogs, out lector_to_gid, out dialog_text_to_sound_file, from_txu);

			string filePath = System.IO.Path.GetFileNameWithoutExtension(IndexFileName) + ".lan";
			using (System.IO.Stream s = System.IO.File.Open(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None)) {
				s.SetLength(0);
				System.IO.BinaryWriter bw = new System.IO.BinaryWriter(s);
				// File header
				bw.Write((byte)'L'); // Magic
				bw.Write((byte)'A');
				bw.Write((byte)'N');
				bw.Write((byte)0x00); // Type of language file; always compatible
				bw.Write((int)3); // Version number
				// Translates
				bw.Write(translates.Count); // Translates count

				// Translates
				foreach (string id in translates.Keys) {
					// IDs are written as an int length and one byte per char, keeping the low 8
					// bits of each char; texts are written as UTF-16 code units with a length in
					// chars, e.g. 'Hi' writes 2, then 0x0048 and 0x0069.
					string rid = "translate" + id;
					string text = translates[id];
					// Line breaks become a single LF, and the length written afterwards counts the
					// converted text.
					text = text.Replace("\r\n", "\n");
					bw.Write((int)rid.Length);
					foreach (char c in rid) {
						bw.Write((byte)c);
					}
					// Convert color notations
					{
						System.Text.StringBuilder sb = new System.Text.StringBuilder();
						for (int i = 0; i < text.Length; i++) {
							// Markup needs at least two characters after '<'; otherwise '<' is
							// copied as text. Worked: 'a<#f00>b' gives 'ab', '<$key>' gives 'key',
							// '<<>' gives '<', '<>>' gives '>', and any other tag such as '<b>' is
							// kept as is.
							if (text[i] == '<' && text.Length > i + 2) { // Color notation
								if (text[i + 1] == '#') {
									i++;
									while ((++i < text.Length) && text[i] != '>') ;
									continue;
								}
								else if (text[i + 1] == '$' || text[i + 1] == '!') { // XR notation
									i++;
									while ((++i < text.Length) && text[i] != '>') {
										sb.Append(text[i]);
									}
									continue;
								}
								else if (text[i + 1] == '<' && text[i + 2] == '>') {
									sb.Append('<');
									i += 2;
									continue;
								}
								else if (text[i + 1] == '>' && text[i + 2] == '>') {
									sb.Append('>');
									i += 2;
									continue;
								}
								else {
									sb.Append('<');
									while ((++i < text.Length) && text[i] != '>') {
										sb.Append(text[i]);
									}
									sb.Append('>');
									continue;
								}
							}
							sb.Append(text[i]);
						}
						text = sb.ToString();
					}
					bw.Write((int)text.Length);
					foreach (char c in text) {
						bw.Write((ushort)c);
					}
				}

				// Links
				bw.Write(links.Count);
				// Each link maps a linked text's key to its target ID, both written with the
				// 'translate' prefix.
				foreach (string id in links.Keys) {
					string rid = "translate" + id;
					string rlink = "translate" + links[id];
					bw.Write((int)rid.Length);
					foreach (char c in rid) {
						bw.Write((byte)c);
					}
					bw.Write((int)rlink.Length);
					foreach (char c in rlink) {
						bw.Write((byte)c);
					}
				}

				bw.Write(dialogs.Count);
				// Dialogs
				foreach (string id in dialogs.Keys) {
					string rid = "translate" + id;
					Data.INodeDialog dialog = dialogs[id];

					bw.Write((int)rid.Length);
					foreach (char c in rid) {
						bw.Write((byte)c);
					}

					// Per dialog come its ID, node count and a format marker, then for each dialog
					// text the lector game ID (-1 if unknown), the text's ID, its sound cue,
					// next-node indices, flags, cameras and two animation ints.
					bw.Write(dialog.Nodes.Count);
					bw.Write((int)1); // Format ver 1+; change to 2+ if changing this #
					foreach (Data.INodeDialogText node in dialog.Nodes) {
						// Lector GameID
						if (node.Lector.ID != null && lector_to_gid.ContainsKey(node.Lector.ID)) {
							bw.Write(lector_to_gid[node.Lector.ID]);
						} else {
							bw.Write((int)-1);
						}

						// INodeDialogText IID
						{
							string rl_id = "translate" + node.ID;
							bw.Write((int)rl_id.Length);
							foreach (char c in rl_id) {
								bw.Write((byte)c);
							}
						}

						// INodeDialogText sound file
						{
							string index_id = node.ID;
							// Follows links until reaching an ID that is not a link, so a linked
							// text uses the cue of the text it points to; a zero length means no
							// cue.
							while (links.ContainsKey(index_id)) {
								index_id = links[index_id];
							}
							if (!dialog_text_to_sound_file.ContainsKey(index_id)) {
								bw.Write((int)0);
							} else {
								string sound_file_id = dialog_text_to_sound_file[index_id];
								bw.Write((int)sound_file_id.Length);
								foreach (char c in sound_file_id) {
									bw.Write((byte)c);
								}
							}
						}

						// Next IIDs
						if (node.NextIIDs != null) {
							bw.Write((int)node.NextIIDs.Length);
						} else {
							bw.Write((int)0);
						}
						bw.Write((int)1); // Format ver 1; change to 2 if changing this #
						if (node.NextIIDs != null) {
							foreach (string next_iid in node.NextIIDs) {
								bool found = false;
								string rl_id;
								// Next IIDs are local to the dialog: the suffix is joined to the
								// dialog ID, e.g. dialog 'D1' with '-3' looks for node 'D1_3', and
								// its position i is written as -i for a '-' prefix or as i
								// otherwise, or -1 when no node matches.
								if (next_iid[0] == '-' || next_iid[0] == '+') {
									rl_id = id + "_" + next_iid.Substring(1);
								} else {
									rl_id = id + "_" + next_iid;
								}
								for (int i = 0; i < dialog.Nodes.Count; i++) {
									if (rl_id == dialog.Nodes[i].ID) {
										if (next_iid[0] == '-') {
											bw.Write(-i); // Note negative numbers.
										} else {
											bw.Write(i);
										}
										found = true;
										break;
									}
								}
								if (!found) {
									bw.Write((int)-1);
								}
							}
						}
						bw.Write(node.Flags);

						if (node.Cameras != null) {
							bw.Write((int)node.Cameras.Length);
						} else {
							bw.Write((int)0);
						}
						bw.Write((int)1); // Format ver 1; change to 2 if changing this #
						if (node.Cameras != null) {
							foreach (int camera in node.Cameras) {
								bw.Write((int)camera);
							}
						}

						// An Anim of -1 writes two zeros; any other value is written twice.
						if (node.Anim != -1) {
							bw.Write(node.Anim);
							bw.Write(node.Anim);
						} else {
							bw.Write((int)0);
							bw.Write((int)0);
						}
					}
				}
            }
			// Restores the default cursor once the file is closed.
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Fills the tables CompileLanguage writes. Text keys are trimmed node IDs; nodes with a
		/// null ID or empty text are skipped. A later node whose key is already present overwrites
		/// the earlier entry, and the key is reported as a duplicate.
		/// </summary>
		private void CompileLanguage(
			out System.Collections.Generic.Dictionary<string, string> translates,
			out System.Collections.Generic.Dictionary<string, string> links,
			out System.Collections.Generic.Dictionary<string, Data.INodeDialog> dialogs,
			out System.Collections.Generic.Dictionary<string, int> lector_to_gid,
			out System.Collections.Generic.Dictionary<string, string> dialog_text_to_sound_file,
			bool from_txu
		) {
			System.Collections.Generic.List<string> dupes = new System.Collections.Generic.List<string>();
			translates = new System.Collections.Generic.Dictionary<string, string>();
			links = new System.Collections.Generic.Dictionary<string, string>();
			dialogs = new System.Collections.Generic.Dictionary<string, Data.INodeDialog>();
			lector_to_gid = new System.Collections.Generic.Dictionary<string, int>();
			dialog_text_to_sound_file = new System.Collections.Generic.Dictionary<string, string>();

			// Cache lector GIDs
			foreach (Data.INodeLector lector in tree.GetTreeNodes(typeof(Data.INodeLector))) {
				// Maps lector IDs to their GameID; a repeated lector ID keeps the last one seen.
				lector_to_gid[lector.ID] = lector.GameID;
			}

			// Translates
			foreach (Data.Interface.TreeNodeText node in tree.GetTreeNodes(typeof(Data.Interface.TreeNodeText))) {
				if (node.ID == null) continue;
				if (string.IsNullOrEmpty(node.Translate.Text)) continue;
				string key = node.ID.Trim();

				// Generate DLG cue name for localization package
				if (node is Data.INodeDialogText) {
					Data.INodeDialogText dlgNode = node as Data.INodeDialogText;
					if (!string.IsNullOrEmpty(dlgNode.SoundFileIID) && dlgNode.SoundFileIID != "0"
						&& dlgNode.Lector.ID != null && lector_to_gid.ContainsKey(dlgNode.Lector.ID)
					) {
						// Joins the lector's game ID padded to four digits and the sound IID
						// left-padded with zeros to four, e.g. GameID 12 and IID '7' give
						// CUE_0012_0007; texts with no IID, IID '0' or an unknown lector get no
						// cue.
						string cueName = "CUE_" + (lector_to_gid[dlgNode.Lector.ID]).ToString("0000") + "_" + dlgNode.SoundFileIID.PadLeft(4, '0');
						dialog_text_to_sound_file[key] = cueName;
					}
				}

				// Links go into links only, never into translates, and are not checked for
				// duplicates. A local link builds its target as '<parent ID>_<TIID>', the same
				// shape as dialog text IDs.
				if (node.Translate.IsLink) {
					if (node.Translate.IsLocalLink) { // Local node link
						links[key] = node.Parent.ID + "_" + node.Translate.TIID;
					} else {
						links[key] = node.Translate.TID;
					}
					continue;
				}
				// A text can hold two parts separated by '\0'; from_txu takes the second when
				// there is one, e.g. 'Hello\0Hola' yields 'Hola', otherwise 'Hello'. A text
				// without '\0' always yields the whole text.
				string[] split = node.Translate.Text.Replace('\0', '\uE000').Split('\uE000');
				if (translates.ContainsKey(key)) dupes.Add(key);
				if (from_txu && split.Length > 1) translates[key] = split[1];
				else translates[key] = split[0];
			}
			// Dialogs
			foreach (Data.INodeDialog node in tree.GetTreeNodes(typeof(Data.INodeDialog))) {
				// Dialogs are keyed by their untrimmed ID, unlike text keys.
				dialogs[node.ID] = node;
			}
			// Uses the same list display as the missing-ID check in toolbar_IndexFileLoad.
			if (dupes.Count > 0) {
				System.Text.StringBuilder msgs = new System.Text.StringBuilder(dupes.Count + " duplicated IDs found!\r\n\r\n");
				int i = 1;
				foreach (string msg in dupes) {
					msgs.AppendLine("    " + msg);
					i++;
					if (i > 9 && dupes.Count > 10) {
						msgs.AppendLine("    [...]");
						break;
					}
				}
				msgs.AppendLine("\r\nCopy list to clipboard?");
				if (System.Windows.Forms.MessageBox.Show(msgs.ToString(), "WhizzEdit", MessageBoxButtons.YesNo) == DialogResult.Yes) {
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					foreach (string msg in dupes) {
						sb.AppendLine(msg);
					}
					Clipboard.SetText(sb.ToString());
				}
			}
		}

		internal string IndexFileName {
			get { return toolbar.IndexFileName; }
			set { toolbar.IndexFileName = value; }
		}

		/// <summary>
		/// Reshapes the loaded tree in place: shared folders become plain folders of the same name
		/// under the root, private folders are detached, and quests keep only quest dialog and
		/// quest text children.
		/// </summary>
		internal void MakeLocalizationPack() {
			Data.Interface.TreeNodeEx[] sharedFolders = tree.GetTreeNodes(typeof(Data.Interface.TreeNodeSharedFolder)).ToArray();
			Data.Interface.TreeNodeEx[] privateFolders = tree.GetTreeNodes(typeof(Data.Interface.TreeNodePrivateFolder)).ToArray();
			foreach (Data.Interface.TreeNodeEx stree in sharedFolders) {
				Data.Interface.TreeNodeSharedFolder node = (Data.Interface.TreeNodeSharedFolder)stree;
				// The new folder takes over the shared folder's children after the shared folder
				// is detached from its parent.
				Data.Interface.TreeNodeEx newFolder = Data.Interface.TreeNodeEx.CreateFrom(new Data.NodeFolder(node.Name));
				node.Parent = null;
				newFolder.TreeNodes = node.TreeNodes;
				newFolder.Parent = tree.tree;
			}
			foreach (Data.Interface.TreeNodeEx ptree in privateFolders) {
				Data.Interface.TreeNodePrivateFolder node = (Data.Interface.TreeNodePrivateFolder)ptree;
				node.Parent = null;
			}
			Data.Interface.Collections.ITreeNodesCollection chars = IndexTreeView.GetTreeNodes(typeof(Data.Interface.TreeNodeCharacter));
			System.Collections.Generic.Dictionary<string, Data.Interface.TreeNodeCharacter> charsDict = new System.Collections.Generic.Dictionary<string, Data.Interface.TreeNodeCharacter>();
			foreach (Data.Interface.TreeNodeCharacter ch in chars) {
				charsDict[ch.ID] = ch;
			}
			foreach (Data.Interface.TreeNodeQuest quest in IndexTreeView.GetTreeNodes(typeof(Data.Interface.TreeNodeQuest))) {
				for (int i = 0; i < quest.Nodes.Count; i++) {
					if (!(quest.TreeNodes[i] is Data.INodeQuestDialog) && !(quest.TreeNodes[i] is Data.INodeQuestText)) {
						// Stepping i back after RemoveAt keeps the next child, which has shifted
						// into slot i, from being skipped.
						quest.TreeNodes.RemoveAt(i);
						i--;
						continue;
					}
				}
			}
		}

		/// <summary>
		/// Writes every non-null node ID, one per line in tree order, to '&lt;index name&gt;.lst',
		/// the list that toolbar_IndexFileLoad checks against; repeated IDs are written too and
		/// reported afterwards.
		/// </summary>
		internal void GenerateIndexCheckList() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			System.Collections.Generic.List<string> dupe = new System.Collections.Generic.List<string>();
			System.Collections.Generic.Dictionary<string, bool> dc = new System.Collections.Generic.Dictionary<string, bool>();
			foreach (Data.INode node in IndexTreeView.GetTypedTreeNodes(typeof(Data.INode))) {
				if (node.ID != null) {
					sb.AppendLine(node.ID);
					if (dc.ContainsKey(node.ID)) {
						dupe.Add(node.ID);
					}
					dc[node.ID] = true;
				}
			}

			string filePath = System.IO.Path.GetFileNameWithoutExtension(IndexFileName) + ".lst";
			System.IO.File.WriteAllText(filePath, sb.ToString());

			if (dupe.Count > 0) {
				System.Text.StringBuilder msgs = new System.Text.StringBuilder(dupe.Count + " duplicated IDs found!\r\n\r\n");
				int i = 1;
				foreach (string msg in dupe) {
					msgs.AppendLine("    " + msg);
					i++;
					if (i > 9 && dupe.Count > 10) {
						msgs.AppendLine("    [...]");
						break;
					}
				}
				msgs.AppendLine("\r\nCopy list to clipboard?");
				if (System.Windows.Forms.MessageBox.Show(msgs.ToString(), "WhizzEdit", MessageBoxButtons.YesNo) == DialogResult.Yes) {
					System.Text.StringBuilder sb2 = new System.Text.StringBuilder();
					foreach (string msg in dupe) {
						sb2.AppendLine(msg);
					}
					Clipboard.SetText(sb2.ToString());
				}
			}
		}

		/// <summary>
		/// Writes two line-aligned UTF-8 files: node IDs, and the second part of each text, for
		/// texts that are not links and contain a '\0' separator. Line breaks inside a text become
		/// ' ~ ' so each text stays on one line, e.g. 'A\r\nB' is written as 'A ~ B'.
		/// </summary>
		internal void exportTXU(string idFilename, string trFilename) {
			using System.IO.FileStream fsId = new System.IO.FileStream(idFilename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
			using System.IO.FileStream fsTr = new System.IO.FileStream(trFilename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
			System.IO.TextWriter twId = new System.IO.StreamWriter(fsId, System.Text.Encoding.UTF8);
			System.IO.TextWriter twTr = new System.IO.StreamWriter(fsTr, System.Text.Encoding.UTF8);
			foreach (Data.Interface.TreeNodeText node in tree.GetTreeNodes(typeof(Data.Interface.TreeNodeText))) {
				if (node.ID == null) continue;
				if (string.IsNullOrEmpty(node.Translate.Text)) continue;
				if (node.Translate.IsLink) continue;
				string line = node.Translate.Text.Replace('\0', '\uE000');
				string[] split = line.Split('\uE000');
				if (split.Length == 1) continue;
				line = split[1].Replace("\r\n", " ~ ");
				twId.WriteLine(node.ID);
				twTr.WriteLine(line);
			}
			// Flushes the writers before the streams close, since the using declarations close
			// only the file streams.
			twId.Flush();
			twTr.Flush();
			fsId.Close();
			fsTr.Close();
		}

		/// <summary>
		/// Linear search by exact ID; returns the first match or null.
		/// </summary>
		private Data.Translate GetTranslate(Data.Translate[] translates, string id) {
			for (int i = 0; i < translates.Length; i++) {
				if (translates[i].ID == id) {
					return translates[i];
				}
			}
			return null;
		}

		private string GetRealTranslate(string translate) {
			// Reverses the ' ~ ' line-break marker written by exportTXU.
			return translate.Replace(" ~ ", "\r\n");
		}

		/// <summary>
		/// Reads the ID file and the text file line by line in step, stopping when either runs out,
		/// and overwrites the text of each translate whose ID matches; IDs with no translate are
		/// skipped.
		/// </summary>
		internal void importTXU(string idFilename, string trFilename) {
			using System.IO.FileStream fsId = new System.IO.FileStream(idFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			using System.IO.FileStream fsTr = new System.IO.FileStream(trFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.IO.TextReader trId = new System.IO.StreamReader(fsId, System.Text.Encoding.UTF8);
			System.IO.TextReader trTr = new System.IO.StreamReader(fsTr, System.Text.Encoding.UTF8);
			// The array holds the same Translate objects as the map, so setting Text below changes
			// them in the map.
			Data.Translate[] translates = IndexTreeView.tree.translates_map.Data.Translates.ToArray();
			while (trId.Peek() >= 0 && trTr.Peek() >= 0) {
				string id = trId.ReadLine();
				string msg = GetRealTranslate(trTr.ReadLine());
				Data.Translate trans = GetTranslate(translates, id);
				if (trans != null) {
					trans.Text = msg;
				}
			}
			fsId.Close();
			fsTr.Close();
			toolbar.AllowSave = true;
		}

		internal void CreateMultiLangForm() {
			// Opens the multi-language form modally with this panel and returns once it is closed.
			MultiLang.MultiLangForm form = new MultiLang.MultiLangForm(this);
			form.ShowDialog();
		}
	}
}
