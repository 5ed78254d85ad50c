/*
 * Windows Forms diagnostic window that runs three checks over nodes taken from the assigned
 * IndexTreeView and writes its findings into a multiline text box. The marker check opens level
 * files through a shared static GameHelper and asks whether a marker of the expected kind and
 * number exists. It marks each node Error or Unknown and then closes the level. The create-string
 * check has the helper test character create strings and object IDs. The consistency check walks
 * node reference properties and reports null, undefined and unreferenced targets. IndexTreeView
 * must be set before any button is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Helpers;
using WhizzEdit.Data.Interface.Collections;
using BraraVan.Utility;
using System.Reflection;
using WhizzEdit.Data.Types;

using WhizzEdit.Data.Interface;

namespace WhizzEdit.Forms {
	public class GameDataTestForm : Form {
		
		private IContainer components;
		
		private Button buttonCheckMarkers;
		
		private Button buttonCheckCreateStrings;
		
		private TextBox textBoxResult;
		
		private Button buttonCheckConsistency;
		
		/// <summary>
		/// Shared by all instances; the first constructor call creates it with fixed game and
		/// backup folder paths.
		/// </summary>
		private static GameHelper game_helper;
		
		private IndexTreeView index_tree_view;
		
		protected override void Dispose(Boolean disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Lays out three buttons in a row above the result box. The box is anchored on all sides,
		/// so it grows with the form.
		/// </summary>
		private void InitializeComponent() {
			this.buttonCheckMarkers = new System.Windows.Forms.Button();
			this.buttonCheckCreateStrings = new System.Windows.Forms.Button();
			this.textBoxResult = new System.Windows.Forms.TextBox();
			this.buttonCheckConsistency = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonCheckMarkers
			// 
			this.buttonCheckMarkers.Location = new System.Drawing.Point(12, 12);
			this.buttonCheckMarkers.Name = "buttonCheckMarkers";
			this.buttonCheckMarkers.Size = new System.Drawing.Size(125, 23);
			this.buttonCheckMarkers.TabIndex = 0;
			this.buttonCheckMarkers.Text = "Check Markers";
			this.buttonCheckMarkers.UseVisualStyleBackColor = true;
			this.buttonCheckMarkers.Click += new System.EventHandler(this.buttonCheckMarkers_Click);
			// 
			// buttonCheckCreateStrings
			// 
			this.buttonCheckCreateStrings.Location = new System.Drawing.Point(143, 12);
			this.buttonCheckCreateStrings.Name = "buttonCheckCreateStrings";
			this.buttonCheckCreateStrings.Size = new System.Drawing.Size(125, 23);
			this.buttonCheckCreateStrings.TabIndex = 1;
			this.buttonCheckCreateStrings.Text = "Check Create Strings";
			this.buttonCheckCreateStrings.UseVisualStyleBackColor = true;
			this.buttonCheckCreateStrings.Click += new System.EventHandler(this.buttonCheckCreateStrings_Click);
			// 
			// textBoxResult
			// 
			this.textBoxResult.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
						| AnchorStyles.Left) 
						| AnchorStyles.Right));
			this.textBoxResult.Location = new System.Drawing.Point(12, 41);
			this.textBoxResult.Multiline = true;
			this.textBoxResult.Name = "textBoxResult";
			this.textBoxResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxResult.Size = new System.Drawing.Size(608, 398);
			this.textBoxResult.TabIndex = 2;
			// 
			// buttonCheckConsistency
			// 
			this.buttonCheckConsistency.Location = new System.Drawing.Point(274, 12);
			this.buttonCheckConsistency.Name = "buttonCheckConsistency";
			this.buttonCheckConsistency.Size = new System.Drawing.Size(125, 23);
			this.buttonCheckConsistency.TabIndex = 1;
			this.buttonCheckConsistency.Text = "Check Consistency";
			this.buttonCheckConsistency.UseVisualStyleBackColor = true;
			this.buttonCheckConsistency.Click += new System.EventHandler(this.buttonCheckConsistency_Click);
			// 
			// GameDataTestForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(632, 451);
			this.Controls.Add(this.textBoxResult);
			this.Controls.Add(this.buttonCheckConsistency);
			this.Controls.Add(this.buttonCheckCreateStrings);
			this.Controls.Add(this.buttonCheckMarkers);
			this.Name = "GameDataTestForm";
			this.Text = "Game Data Test";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		[DefaultValue(null)]
		public IndexTreeView IndexTreeView {
			get {
				return this.index_tree_view;
			}
			set {
				this.index_tree_view = value;
			}
		}
		
		public GameDataTestForm() {
			InitializeComponent();
			
			if (game_helper == null) {
				game_helper = new GameHelper("D:\\Games\\TwoWorlds", "D:\\Games\\TwoWorlds\\LevelsBackup");
			}
		}
		
		/// <summary>
		/// Turns zero-based column x into a letter and zero-based row y into a two-digit, one-based
		/// number; for example, x=1 and y=4 give "Levels\Map_B05".
		/// </summary>
		protected string GetMapPictureFile(int x, int y) {
			y ++;

			return "Levels\\Map_" + (char)('A'+x) + (y < 10 ? "0" + y.ToString() : y.ToString());
		}
		
		/// <summary>
		/// Same naming without the folder prefix; for example, x=0 and y=11 give "A12".
		/// </summary>
		protected string GetSectorName(int x, int y) {
			y ++;
			
			return (char)('A'+x) + (y < 10 ? "0" + y.ToString() : y.ToString());
		}




		/// <summary>
		/// Checks character start markers, then quest finishing condition markers, then quest
		/// action markers. Characters go first because their sectors are collected into
		/// char_sectors, which the NPC_GO actions later need.
		/// </summary>
		private void buttonCheckMarkers_Click(object sender, EventArgs e) {
			ITreeNodesCollection nodes_characters = this.IndexTreeView.GetTreeNodes(typeof(INodeCharacter));
			Boolean all_ok = true;
			
			textBoxResult.Text = String.Empty;
			
			Dictionary<String, String> char_sectors = new Dictionary<String, String>();
			
			foreach (INodeCharacter node_character in nodes_characters) {
				// Characters with longer IIDs are skipped entirely, including the sector record.
				if (node_character.IID.Length <= 3) {
					Int32 marker_id = -1;
					String sector = "(null)";
					
					// If Marker does not parse, marker_id is set back to -1, so the level is not
					// opened.
					if (!Int32.TryParse(node_character.Marker, out marker_id)) marker_id = -1;
					
					// A level is opened only when there is both a sector and a parsed marker.
					// Otherwise no level is opened before the marker query, and the report shows
					// the sector as "(null)".
					if (node_character.Sector != null && marker_id != -1) {
						sector = Misc.CheckSector2Map(node_character.Sector);
						
						game_helper.OpenLevel(@"Levels\Map_" + sector + ".lnd", true);
					}
					
					// Keeps the raw sector, which is used later to open the level for NPC_GO
					// actions that name this character.
					if (node_character.ID != null && node_character.Sector != null) {
						char_sectors[node_character.ID] = node_character.Sector;
					}	
					
					// A missing marker sets the node to Error. A found one resets it to Unknown,
					// which clears an Error left by an earlier run.
					if (game_helper.HaveLevelMarker("MARKER_QUEST_START", marker_id) == false) {
						all_ok = false;
						textBoxResult.Text += node_character.ID;
						if (node_character.Name != null) {
							textBoxResult.Text += " [" + node_character.Name + "]";
						}
						textBoxResult.Text += ": No MARKER_QUEST_START " + marker_id + " at sector " + sector + "\r\n";
						node_character.State = WhizzEdit.Data.Enums.ItemState.Error;
					} else {
						node_character.State = WhizzEdit.Data.Enums.ItemState.Unknown;
					}
					
					// Called on every pass, even when no level was opened.
					game_helper.CloseLevel(false, false);
				}
			}
			
			textBoxResult.Text += "\r\n";

			ITreeNodesCollection nodes_quest_fc = this.IndexTreeView.GetTreeNodes(typeof(INodeQuestFC));
			
			foreach (INodeQuestFC node_quest_fc in nodes_quest_fc) {
				Int32 marker_id = -1;
				String sector = "(null)";
				
				// Only condition types whose property list includes Marker are checked.
				if (Array.IndexOf(QuestFCHelper.GetPropertiesNames(node_quest_fc.Type), "Marker") != -1) {
					if (!Int32.TryParse(node_quest_fc.Marker, out marker_id)) marker_id = -1;
					
					if (node_quest_fc.Sector != null && marker_id != -1) {
						sector = Misc.CheckSector2Map(node_quest_fc.Sector);
						
						game_helper.OpenLevel(@"Levels\Map_" + sector + ".lnd", true);
					}
					
					String marker = "MARKER_QUEST_POINT";
					// OPEN conditions look for a gate marker instead of a quest point.
					if (node_quest_fc.Type == WhizzEdit.Data.Enums.QuestFinishingConditionType.OPEN) {
						marker = "MARKER_GATE";
					}
					
					if (game_helper.HaveLevelMarker(marker, marker_id) == false) {
						all_ok = false;
						// Findings are listed under the parent node's ID and name, followed by the
						// condition's own name.
						textBoxResult.Text += node_quest_fc.Parent.ID;
						if (node_quest_fc.Parent.Target.Name != null) {
							textBoxResult.Text += " [" + node_quest_fc.Parent.Target.Name + "]";
						}
						textBoxResult.Text += ": Quest Finishing Condition - " + node_quest_fc.Name;
						textBoxResult.Text += ": No " + marker + " " + marker_id + " at sector " + sector + "\r\n";
						node_quest_fc.State = WhizzEdit.Data.Enums.ItemState.Error;
					} else {
						node_quest_fc.State = WhizzEdit.Data.Enums.ItemState.Unknown;
					}
					
					game_helper.CloseLevel(false, false);
				}
			}
			
			textBoxResult.Text += "\r\n";

			ITreeNodesCollection nodes_quest_actions = this.IndexTreeView.GetTreeNodes(typeof(INodeQuestAction));
			
			foreach (INodeQuestAction node_quest_action in nodes_quest_actions) {
				Int32 marker_id = -1;
				String sector = "(null)";
				
				if (Array.IndexOf(QuestActionHelper.GetPropertiesNames(node_quest_action.Type), "Marker") != -1) {
					if (!Int32.TryParse(node_quest_action.Marker, out marker_id)) marker_id = -1;
					
					// NPC_GO takes its sector from the referenced character's recorded sector, not
					// its own. It opens the level even when the marker did not parse.
					if (node_quest_action.Type == WhizzEdit.Data.Enums.QuestActionType.NPC_GO) {
						if (node_quest_action.Character.ID != null && char_sectors.ContainsKey(node_quest_action.Character.ID)) {
							sector = Misc.CheckSector2Map(char_sectors[node_quest_action.Character.ID]);
							
							game_helper.OpenLevel(@"Levels\Map_" + sector + ".lnd", true);
						}				
					} else {
						if (node_quest_action.Sector != null && marker_id != -1) {
							sector = Misc.CheckSector2Map(node_quest_action.Sector);
							
							game_helper.OpenLevel(@"Levels\Map_" + sector + ".lnd", true);
						}
					}
						
					// Action types not listed below keep an empty marker name.
					String marker = String.Empty;
					switch (node_quest_action.Type) {
						case WhizzEdit.Data.Enums.QuestActionType.OPEN:
							marker = "MARKER_GATE";
							break;
						case WhizzEdit.Data.Enums.QuestActionType.CLOSE:
							marker = "MARKER_GATE";
							break;
						case WhizzEdit.Data.Enums.QuestActionType.NPC_GO:
							marker = "MARKER_QUEST_WALK";
							break;
						case WhizzEdit.Data.Enums.QuestActionType.NPC_TELEPORT:
							marker = "MARKER_QUEST_TELEPORT";
							break;
						case WhizzEdit.Data.Enums.QuestActionType.OBJECT_CREATE:
							marker = "MARKER_QUEST_CREATE_OBJECT";
							break;
						case WhizzEdit.Data.Enums.QuestActionType.ENEMY_CREATE:
							marker = "MARKER_QUEST_CREATE_ENEMY";
							break;
						case WhizzEdit.Data.Enums.QuestActionType.KILL_AREA:
							marker = "MARKER_QUEST_KILL_AREA";
							break;
						case WhizzEdit.Data.Enums.QuestActionType.CLEAR_AREA:
							marker = "MARKER_QUEST_CLEAR_AREA";
							break;
						case WhizzEdit.Data.Enums.QuestActionType.HERO_TELEPORT_DELAYED:
							marker = "MARKER_QUEST_TELEPORT";
							break;
					}
					
					if (game_helper.HaveLevelMarker(marker, marker_id) == false) {
						all_ok = false;
						textBoxResult.Text += node_quest_action.Parent.ID;
						if (node_quest_action.Parent.Target.Name != null) {
							textBoxResult.Text += " [" + node_quest_action.Parent.Target.Name + "]";
						}
						textBoxResult.Text += ": Quest Action - " + node_quest_action.Name;
						textBoxResult.Text += ": No " + marker + " " + marker_id + " at sector " + sector + "\r\n";
						node_quest_action.State = WhizzEdit.Data.Enums.ItemState.Error;
					} else {
						node_quest_action.State = WhizzEdit.Data.Enums.ItemState.Unknown;
					}
					
					game_helper.CloseLevel(false, false);
				}
			}
			
			// Printed only when no marker was missing in any of the three passes.
			if (all_ok) {
				textBoxResult.Text += "ALL OK.\r\n";
			}
		}




		/// <summary>
		/// Tests the create strings of characters whose IIDs have at most three characters, then
		/// uses each object's ID as a create string. Each failure line adds the helper's last error
		/// text.
		/// </summary>
		private void buttonCheckCreateStrings_Click(object sender, EventArgs e) {
			ITreeNodesCollection nodes = this.IndexTreeView.GetTreeNodes(typeof(INodeCharacter));
			Boolean all_ok = true;
			
			textBoxResult.Text = String.Empty;
			
			foreach (INodeCharacter node in nodes) {
				if (node.IID.Length <= 3 && game_helper.TestCreateObjectString(node.CreateString) == false) {
					all_ok = false;
					textBoxResult.Text += node.ID;
					if (node.Name != null) {
						textBoxResult.Text += " [" + node.Name + "]";
					}					
					textBoxResult.Text += ": " + node.CreateString + " - " + game_helper.GetTestCreateObjectError() + "\r\n";
				}				
			}
			
			nodes = this.IndexTreeView.GetTreeNodes(typeof(INodeObject));
			
			foreach (INodeObject node in nodes) {
				// Objects without an ID are skipped; the ID itself serves as the create string.
				if (node.ID != null) {
					if (game_helper.TestCreateObjectString(node.ID) == false) {
						all_ok = false;
						textBoxResult.Text += node.ID;
						if (node.Name != null) {
							textBoxResult.Text += " [" + node.Name + "]";
						}					
						textBoxResult.Text += " - " + game_helper.GetTestCreateObjectError() + "\r\n";
					}
				}
			}
			
			if (all_ok) {
				textBoxResult.Text += "ALL OK.\r\n";
			}
		}




		/// <summary>
		/// Two maps drive the check. nodes caches, for each target interface type, every node that
		/// has an ID; each entry is filled the first time a property of that type is seen. found
		/// records every ID that some reference resolved to.
		/// </summary>
		private void buttonCheckConsistency_Click(object sender, EventArgs e) {
			Dictionary<Type, Dictionary<String, INode>> nodes = new Dictionary<Type, Dictionary<String, INode>>();
			Dictionary<String, Boolean> found = new Dictionary<String, Boolean>();
			
			textBoxResult.Text = String.Empty;
			
			foreach (IGridNode grid_node in this.IndexTreeView.GetTypedTreeNodes(typeof(IGridNode))) {
				TreeNodeEx tn = grid_node as TreeNodeEx;
				PropertyInfo[] pis;
				
				// Sub-typed nodes supply their own property list. Others use the properties of
				// their default grid interface.
				if (grid_node is ISubTyped) {
					pis = (grid_node as ISubTyped).GetProperties();
				} else {
					pis = grid_node.DefaultGridInterface.GetProperties();					
				}
			
				foreach (PropertyInfo pi in pis) {
					if (pi.PropertyType.IsGenericType) {
						Type generic_type = pi.PropertyType.GetGenericTypeDefinition();
						Type target_type = pi.PropertyType.GetGenericArguments()[0];
						
						// Only properties typed as INodeRef<T> are checked; for example, an
						// INodeRef<INodeLector> property fills nodes[typeof(INodeLector)].
						if (generic_type == typeof(INodeRef<>)) {
							if (nodes.ContainsKey(target_type) == false) {
								nodes[target_type] = new Dictionary<String, INode>();
								foreach (INode tn_ref in this.IndexTreeView.GetTreeNodes(target_type)) {
									if (tn_ref.ID != null) nodes[target_type][tn_ref.ID] = tn_ref;
								}
							}

							// Reads the reference value from the grid node through reflection.
							INodeRef nr = pi.GetValue(grid_node, null) as INodeRef;
							// Null references are reported, except a quest's Guild and a
							// character's Lector, which are allowed to be empty.
							if (nr.ID == null) {
								if (!(grid_node is INodeQuest && pi.Name == "Guild") && !(grid_node is INodeCharacter && pi.Name == "Lector")) {
									// Nodes without their own ID are reported under their parent
									// tree node.
									if (tn.ID != null) {
										if (tn.Name != null) {
											textBoxResult.Text += tn.ID + " [" + tn.Name + "]: " + pi.Name + " = (null)\r\n";
										} else {
											textBoxResult.Text += tn.ID + ": " + pi.Name + " = (null)\r\n";
										}
									} else {
										if (tn.Parent.Name != null) {
											textBoxResult.Text += tn.Parent.ID + " [" + tn.Parent.Name + "]: " + pi.Name + " = (null)\r\n";
										} else {
											textBoxResult.Text += tn.Parent.ID + ": " + pi.Name + " = (null)\r\n";
										}
									}
								}
							} else if (nodes[target_type].ContainsKey(nr.ID) == false) {
								if (tn.ID != null) {
									if (tn.Name != null) {
										textBoxResult.Text += tn.ID + " [" + tn.Name + "]: " + pi.Name + " = " + nr.ID + " (undefined)\r\n";
									} else {
										textBoxResult.Text += tn.ID + ": " + pi.Name + " = " + nr.ID + " (undefined)\r\n";
									}
								} else {
									if (tn.Parent.Name != null) {
										textBoxResult.Text += tn.Parent.ID + " [" + tn.Parent.Name + "]: " + pi.Name + " = " + nr.ID + " (undefined)\r\n";
									} else {
										textBoxResult.Text += tn.Parent.ID + ": " + pi.Name + " = " + nr.ID + " (undefined)\r\n";
									}
								}
							} else {
								// found is keyed by ID alone, so an ID resolved under one type
								// also counts as referenced for any other cached type holding the
								// same ID.
								found[nr.ID] = true;
							}
						}
					}					
				}
			}
			
			// Quests and locations are never reported as unreferenced.
			nodes.Remove(typeof(INodeQuest));
			nodes.Remove(typeof(INodeLocation));
			
			// Lists each remaining cached node whose ID was never resolved. Only types that some
			// reference property points to were cached at all.
			foreach (Dictionary<String, INode> type_nodes in nodes.Values) {
				foreach (String id in type_nodes.Keys) {
					if (!found.ContainsKey(id)) {
						if (type_nodes[id].Name != null) {
							textBoxResult.Text += id + " [" + type_nodes[id].Name + "]: (unreferenced)\r\n";
						} else {
							textBoxResult.Text += id + ": (unreferenced)\r\n";
						}
					}
				}			
			}
		}
	}
}
