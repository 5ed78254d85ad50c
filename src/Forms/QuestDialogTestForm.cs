/*
 * Runs a chosen quest dialog step by step in a read-only text box and checks quest data across the
 * whole index tree. Start picks the first text that passes the selected input flags, and
 * DisplayNextText then appends one text per call, advancing on a key press or, at a branch, on one
 * of six choice buttons that hold the target node index in their Tag. The fields next_text,
 * dialog_flags and filter_out carry the run's state between these calls, and a new run starts only
 * from buttonStart_Click. The other buttons read the tree set through IndexTreeView and only write
 * reports into the text box or a message box, except that Check All also sets each dialog's Type
 * and IncludeFirstTime.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Forms
{
	public partial class QuestDialogTestForm : Form
	{
		private IndexTreeView index_tree_view;
		private INodeQuestDialog quest_dialog;
		/// <summary>
		/// Index into quest_dialog.Nodes of the text to show next; -1 means the next call prints
		/// the end marker, and -2 means the run is stopped or waiting for a choice button.
		/// </summary>
		private int next_text;
		/// <summary>
		/// Bits a text must not carry to be shown; a text passes when (Flags &amp; dialog_flags) ==
		/// 0.
		/// </summary>
		private int dialog_flags;

		[System.ComponentModel.DefaultValue(null)]
		public IndexTreeView IndexTreeView
		{
			get
			{
				return index_tree_view;
			}
			set
			{
				// The combo box is filled from the tree at the moment the view is set, so it lists
				// the quest dialogs present then.
				index_tree_view = value;
				this.nodeRefComboBoxQuestDialog.DataSource = IndexTreeView.GetTreeNodes(typeof(INodeQuestDialog));
			}
		}

		public QuestDialogTestForm()
		{
			InitializeComponent();
			this.enumComboBoxInputFlags.EnumType = typeof(QuestDialogEventInputFlags);
			// All six choice buttons share one handler and start empty and disabled, because they
			// only gain text and an index in AddChoices.
			Button[] buttons = { button1, button2, button3, button4, button5, button6 };
			foreach (Button button in buttons)
			{
				button.Text = String.Empty;
				button.Enabled = false;
				button.Click += new EventHandler(button_Click);
			}
			// In translator mode Check All is disabled, and textBox1_KeyDown advances on any key.
			if (Components.Panels.TreeViewPanel.TRANSLATOR)
			{
				buttonCheckAll.Enabled = false;
			}
		}

		private void button_Click(object sender, EventArgs e)
		{
			Button button = sender as Button;
			if (button == null)
			{
				return;
			}
			// A disabled button carries no valid Tag, so its click is ignored.
			if (!button.Enabled)
			{
				return;
			}
			// The Tag was set by AddChoices to the node index of that choice; focusing the text
			// box afterwards lets the keyboard keep advancing the dialog.
			next_text = (int)button.Tag;
			this.textBox1.Focus();
			DisplayNextText();
		}
		
		/// <summary>
		/// IIDs hidden for the rest of a run; cleared on each Start and added to by '-' links in
		/// GetTextIndex.
		/// </summary>
		private Dictionary<String, Boolean> filter_out = new Dictionary<string, bool>();

		private void buttonStart_Click(object sender, EventArgs e)
		{
			quest_dialog = ((this.nodeRefComboBoxQuestDialog.SelectedValue as INodeRef).Target as INodeQuestDialog);
			if (quest_dialog == null)
			{
				return;
			}
			// Subtracting from 0xFFFF turns the selected flags into the bits a text must not have:
			// selecting 0x0003 gives 0xFFFC, so a text with Flags 0x0001 passes and one with Flags
			// 0x0004 does not.
			dialog_flags = 0xFFFF - (int)((QuestDialogEventInputFlags)this.enumComboBoxInputFlags.SelectedValue);
			next_text = -1;
			this.filter_out.Clear();
			// If no text passes the flags, next_text stays -1 and the first DisplayNextText call
			// prints only the end marker.
			for (int i = 0; i < quest_dialog.Nodes.Count; i++)
			{
				INodeDialogText text = quest_dialog.Nodes[i] as INodeDialogText;
				if ((text.Flags & dialog_flags) == 0)
				{
					next_text = i;
					break;
				}
			}
			this.textBox1.Text = String.Empty;
			this.textBox1.Focus();
			DisplayNextText();
		}

		private int GetTextIndex(String iid)
		{
			bool suppress;
			String target_iid;
			// A link may start with '+' or '-'; the sign is stripped before the IID is compared.
			if ((iid[0] == '+') || (iid[0] == '-'))
			{
				target_iid = iid.Substring(1);
				suppress = (iid[0] == '-');
				if (suppress)
				{
					// A '-' link records its IID in filter_out before the search below, and the
					// search skips every IID recorded there.
					this.filter_out[target_iid] = true;
				}
			}
			else
			{
				target_iid = iid;
				suppress = false;
			}
			for (int i = 0; i < quest_dialog.Nodes.Count; i++)
			{
				INodeDialogText text = quest_dialog.Nodes[i] as INodeDialogText;
				// The first matching node in list order wins, so duplicate IIDs resolve to the
				// earliest one that passes the flags.
				if (!this.filter_out.ContainsKey(text.IID) && ((text.Flags & dialog_flags) == 0) && (text.IID == target_iid))
				{
					// For a '-' link the index comes back with bit 0x00010000 set on top of the
					// node index.
					return (suppress ? (0x00010000 | i) : i);
				}
			}
			return -1;
		}

		private void DisplayNextText()
		{
			// -2 stops output until a choice button sets a new index, so key presses during a
			// choice do nothing.
			if (next_text == -2)
			{
				return;
			}
			if (next_text == -1)
			{
				this.textBox1.Text += "DIALOG END.\r\n";
				this.textBox1.SelectionStart = this.textBox1.Text.Length;
				this.textBox1.ScrollToCaret();
				// After the end marker the run stays at -2, so it is printed once.
				next_text = -2;
				return;
			}
			INodeDialogText text = quest_dialog.Nodes[next_text] as INodeDialogText;
			if (text == null)
			{
				// A node that is not a dialog text ends the run; the end marker appears on the
				// next call.
				next_text = -1;
				return;
			}
			this.textBox1.Text += text.Lector.ID + ":\r\n - ";
			// The translation text is split at '\0' characters; "abc\0def" gives ["abc", "def"],
			// and the second part is shown, while text with no '\0' is shown whole with a "[Not
			// translated] " prefix.
			String[] texts = text.Translate.Text.Replace('\0', '\uE000').Split(new char[] { '\uE000' });
			String the_real_text;
			if (texts.Length > 1)
			{
				the_real_text = texts[1];
			}
			else
			{
				the_real_text = "[Not translated] " + texts[0];
			}
			this.textBox1.Text += the_real_text + "\r\n";
			this.textBox1.SelectionStart = this.textBox1.Text.Length;
			this.textBox1.ScrollToCaret();
			Button[] buttons = { button1, button2, button3, button4, button5, button6 };
			// With no links the text is the last one, and the following call prints the end
			// marker.
			if (text.NextIIDs.Length == 0)
			{
				foreach (Button button in buttons)
				{
					button.Text = String.Empty;
					button.Enabled = false;
				}
				next_text = -1;
				return;
			}
			// One link needs no choice: the target index is stored and shown on the next key
			// press, or -1 if GetTextIndex finds no match.
			if (text.NextIIDs.Length == 1)
			{
				foreach (Button button in buttons)
				{
					button.Text = String.Empty;
					button.Enabled = false;
				}
				next_text = GetTextIndex(text.NextIIDs[0]);
				return;
			}
			// Two or more links become choice buttons, and the run waits at -2 until one is
			// clicked.
			AddChoices(text);
			next_text = -2;
		}

		private void AddChoices(INodeDialogText dialog_text)
		{
			Button[] buttons = { button1, button2, button3, button4, button5, button6 };
			int button_index = 0;
			// Links that GetTextIndex cannot resolve get no button, so the buttons are filled in
			// link order without gaps.
			foreach (String iid in dialog_text.NextIIDs)
			{
				int index = GetTextIndex(iid);
				if (index != -1)
				{
					buttons[button_index].Enabled = true;
					// Each button shows the same part of the target's translation that
					// DisplayNextText would show for it.
					String[] texts = (quest_dialog.Nodes[index] as INodeDialogText).Translate.Text.Replace('\0', '\uE000').Split(new char[] { '\uE000' });
					String the_real_text;
					if (texts.Length > 1)
					{
						the_real_text = texts[1];
					}
					else
					{
						the_real_text = "[Not translated] " + texts[0];
					}
					buttons[button_index].Text = the_real_text;
					buttons[button_index].Tag = index;
					button_index++;
				}
			}
			// Buttons left over from an earlier choice with more options are cleared and disabled
			// here.
			while (button_index < buttons.Length)
			{
				buttons[button_index].Text = String.Empty;
				buttons[button_index].Enabled = false;
				button_index++;
			}
		}

		private void textBox1_KeyDown(object sender, KeyEventArgs e)
		{
			if (Components.Panels.TreeViewPanel.TRANSLATOR || (e.KeyData == Keys.Space))
			{
				DisplayNextText();
			}
		}

		private void buttonCheckAll_Click(object sender, EventArgs e)
		{
			// Maps each quest ID (the giver's parent) to its giver ID for every non-marker giver,
			// so two quests can later be tested for sharing a giver.
			ITreeNodesCollection collection = IndexTreeView.GetTypedTreeNodes(typeof(INodeQuestGiver));
			Dictionary<String, String> quests_with_giver = new Dictionary<string, string>();
			foreach (INodeQuestGiver giver in collection)
			{
				if (giver.Type != QuestGiverType.MARKER)
				{
					quests_with_giver[giver.Parent.ID] = giver.ID;
				}
			}
			ITreeNodesCollection collection_with_quests = IndexTreeView.GetTreeNodes(typeof(INodeQuestDialog));
			// Maps each quest ID to its dialog so that a PROMOTE entry in another quest can reach
			// it; quests with Activation 0 get IncludeFirstTime straight away.
			Dictionary<String, INodeQuestDialog> quests_with_first_time_stuff = new Dictionary<string, INodeQuestDialog>();
			INodeQuest quest;
			foreach (INodeQuestDialog dialog in collection_with_quests)
			{
				quest = dialog.Parent.Target as INodeQuest;
				if (quest != null)
				{
					quests_with_first_time_stuff[quest.ID] = dialog;
					if (quest.Activation == 0)
					{
						dialog.IncludeFirstTime = true;
					}
				}
			}
			this.textBox1.Text = String.Empty;
			Dictionary<QuestDialogItemType, bool> counter = new Dictionary<QuestDialogItemType, bool>();
			// The loop variable hides the quest_dialog field, so checking does not disturb a
			// dialog being played.
			foreach (INodeQuestDialog quest_dialog in collection_with_quests)
			{
				quest = quest_dialog.Parent.Target as INodeQuest;
				if (quest == null)
				{
					this.textBox1.Text += "No quest for dialog: " + quest_dialog.ID + "\r\n";
					continue;
				}
				bool has_continue_stuff = false;
				// Each matching quest item overwrites the dialog's Type, so the last matching item
				// in quest.Nodes decides it.
				foreach (INodeQuestItem quest_item in quest.Nodes)
				{
					INodeQuestAOQ aoq = quest_item as INodeQuestAOQ;
					if (aoq == null)
					{
						INodeQuestAction action = quest_item as INodeQuestAction;
						if (action != null)
						{
							if ((action.Type == QuestActionType.NPC_REMOVE) || (action.Type == QuestActionType.NPC_KILL))
							{
								switch (action.Time)
								{
									case QuestActionTime.TAKE:
										quest_dialog.Type = QuestDialogType.UNTIL_TAKEN;
										break;
									case QuestActionTime.SOLVE:
										quest_dialog.Type = QuestDialogType.UNTIL_SOLVED;
										break;
									case QuestActionTime.CLOSE:
										quest_dialog.Type = QuestDialogType.UNTIL_CLOSED;
										break;
								}
							}
						}
						INodeQuestGiver giver = quest_item as INodeQuestGiver;
						if ((giver != null) && (giver.Type != QuestGiverType.MARKER))
						{
							switch (giver.RemoveTime)
							{
								case QuestGiverRemoveTime.TAKE:
									quest_dialog.Type = QuestDialogType.UNTIL_TAKEN;
									break;
								case QuestGiverRemoveTime.SOLVE:
									quest_dialog.Type = QuestDialogType.UNTIL_SOLVED;
									break;
								case QuestGiverRemoveTime.CLOSE:
									quest_dialog.Type = QuestDialogType.UNTIL_CLOSED;
									break;
							}
						}
						// These finishing condition types mark the quest as one the player can
						// leave and come back to, which later requires QuestTake_CloseNow.
						INodeQuestFC fc = quest_item as INodeQuestFC;
						if (fc != null)
						{
							switch (fc.Type)
							{
								case QuestFinishingConditionType.FIND_PLACE:
								case QuestFinishingConditionType.FIND_LOCATION:
								case QuestFinishingConditionType.BRING_OBJECT:
								case QuestFinishingConditionType.BRING_GOLD:
									has_continue_stuff = true;
									break;
							}
						}
						// Everything below handles only activation entries, which the cast above
						// found.
						continue;
					}
					// An entry whose quest is not chosen yet affects no dialog.
					if (aoq.Quest.ID == null) continue;
					if (aoq.Type == QuestActivationType.PROMOTE)
					{
						if (quests_with_first_time_stuff.ContainsKey(aoq.Quest.ID))
						{
							// This flag is set on another quest's dialog, and it is seen in this
							// pass only if that dialog comes later in the collection.
							quests_with_first_time_stuff[aoq.Quest.ID].IncludeFirstTime = true;
						}
					}
					if ((aoq.Type == QuestActivationType.PROMOTE) || (aoq.Type == QuestActivationType.TAKE))
					{
						// The Type is changed only when both quests have a recorded non-marker
						// giver and it is the same giver.
						if (quests_with_giver.ContainsKey(quest.ID) && quests_with_giver.ContainsKey(aoq.Quest.ID) && (quests_with_giver[quest.ID] == quests_with_giver[aoq.Quest.ID]))
						{
							switch (aoq.Time)
							{
								case QuestActionTime.HEAR:
									break;
								case QuestActionTime.TAKE:
									quest_dialog.Type = QuestDialogType.UNTIL_TAKEN;
									break;
								case QuestActionTime.SOLVE:
									quest_dialog.Type = QuestDialogType.UNTIL_SOLVED;
									break;
								case QuestActionTime.CLOSE:
									quest_dialog.Type = QuestDialogType.UNTIL_CLOSED;
									break;
							}
						}
					}
				}
				// The per-type presence flags are reset for each dialog, so every type starts
				// false.
				foreach (QuestDialogItemType type in Enum.GetValues(typeof(QuestDialogItemType)))
				{
					counter[type] = false;
				}
				QuestDialogItemGroupType last_group_type = QuestDialogItemGroupType.Unknown;
				foreach (INodeQuestDialogText quest_dialog_text in quest_dialog.Nodes)
				{
					if (quest_dialog_text.State == ItemState.Warning)
					{
						this.textBox1.Text += quest_dialog.ID + "[" + quest_dialog_text.IID + "]: Warning!\r\n";
					}
					if (quest_dialog_text.State == ItemState.Error)
					{
						this.textBox1.Text += quest_dialog.ID + "[" + quest_dialog_text.IID + "]: Error!\r\n";
					}
					counter[quest_dialog_text.Type] = true;
					QuestDialogItemGroupType group_type = NodeQuestDialogItem.GetGroupType(quest_dialog_text.Type);
					// Group types must not go down along the node list; an item that breaks the
					// order is reported and does not update last_group_type.
					if (group_type < last_group_type)
					{
						this.textBox1.Text += quest_dialog.ID + "[" + quest_dialog_text.IID + "]: Unexpected: " + quest_dialog_text.Type.ToString() + " after " + last_group_type.ToString() + " group\r\n";
						continue;
					}
					last_group_type = group_type;
				}
				// The following rules compare which greeting and answer types are present; each
				// missing or unexpected pairing adds one line to the report.
				bool has_greetings_first_time = counter[QuestDialogItemType.Greetings_ActiveStartFirstTime];
				bool has_greetings_active_end = counter[QuestDialogItemType.Greetings_ActiveEndQuestNotSolved] || counter[QuestDialogItemType.Greetings_ActiveEndQuestSolved];
				if (!counter[QuestDialogItemType.Greetings_FirstTime] && !counter[QuestDialogItemType.Greetings_ActiveStartFirstTime])
				{
					if (quest_dialog.IncludeFirstTime)
					{
						this.textBox1.Text += quest_dialog.ID + ": Missing: Greetings_FirstTime or Greetings_ActiveStartFirstTime\r\n";
					}
				}
				else if (counter[QuestDialogItemType.Greetings_FirstTime] && counter[QuestDialogItemType.Greetings_ActiveStartFirstTime])
				{
					this.textBox1.Text += quest_dialog.ID + ": Unexpected: Greetings_FirstTime and Greetings_ActiveStartFirstTime\r\n";
				}
				if (has_greetings_first_time)
				{
					if (counter[QuestDialogItemType.Greetings_QuestNotTaken])
					{
						this.textBox1.Text += quest_dialog.ID + ": Unexpected: ActiveStart and Greetings_QuestNotTaken\r\n";
					}
				}
				else
				{
					if (counter[QuestDialogItemType.QuestTake_No] && !counter[QuestDialogItemType.Greetings_QuestNotTaken])
					{
						this.textBox1.Text += quest_dialog.ID + ": Missing: Greetings_QuestNotTaken\r\n";
					}
					if (quest_dialog.IncludeFirstTime)
					{
						if (has_continue_stuff && !counter[QuestDialogItemType.QuestTake_CloseNow])
						{
							this.textBox1.Text += quest_dialog.ID + ": Missing: QuestTake_CloseNow\r\n";
						}
					}
				}
				if (has_greetings_active_end)
				{
					if (!counter[QuestDialogItemType.Greetings_ActiveEndQuestNotSolved])
					{
						this.textBox1.Text += quest_dialog.ID + ": Missing: Greetings_ActiveEndQuestNotSolved\r\n";
					}
					if (!counter[QuestDialogItemType.Greetings_ActiveEndQuestSolved])
					{
						// These Type comparisons rely on the declared order of QuestDialogType, so
						// a dialog removed earlier needs fewer later greetings.
						if (quest_dialog.Type < QuestDialogType.UNTIL_SOLVED)
						{
							this.textBox1.Text += quest_dialog.ID + ": Missing: Greetings_ActiveEndQuestSolved\r\n";
						}
					}
					if (counter[QuestDialogItemType.Greetings_QuestTaken])
					{
						this.textBox1.Text += quest_dialog.ID + ": Unexpected: ActiveEnd and Greetings_QuestTaken\r\n";
					}
				}
				else
				{
					if (counter[QuestDialogItemType.QuestTake_TakeNow] && !counter[QuestDialogItemType.Greetings_QuestTaken])
					{
						if (quest_dialog.Type < QuestDialogType.UNTIL_TAKEN)
						{
							this.textBox1.Text += quest_dialog.ID + ": Missing: Greetings_QuestTaken\r\n";
						}
					}
					if (counter[QuestDialogItemType.Greetings_ActiveEndQuestNotSolved])
					{
						this.textBox1.Text += quest_dialog.ID + ": Unexpected: No ActiveEnd and Greetings_ActiveEndQuestNotSolved\r\n";
					}
					if (counter[QuestDialogItemType.Greetings_ActiveEndQuestSolved])
					{
						this.textBox1.Text += quest_dialog.ID + ": Unexpected: No ActiveEnd and Greetings_ActiveEndQuestSolved\r\n";
					}
				}
				if (!counter[QuestDialogItemType.Greetings_QuestClosed])
				{
					if (quest_dialog.Type < QuestDialogType.UNTIL_CLOSED)
					{
						this.textBox1.Text += quest_dialog.ID + ": Missing: Greetings_QuestClosed\r\n";
					}
				}
				if (!has_greetings_first_time)
				{
					if (counter[QuestDialogItemType.Greetings_FirstTime])
					{
						if (counter[QuestDialogItemType.Greetings_QuestTaken])
						{
							if (!counter[QuestDialogItemType.QuestTake_TakeNow])
							{
								this.textBox1.Text += quest_dialog.ID + ": Missing: QuestTake_TakeNow\r\n";
							}
						}
						if (counter[QuestDialogItemType.Greetings_QuestNotTaken])
						{
							if (!counter[QuestDialogItemType.QuestTake_No])
							{
								this.textBox1.Text += quest_dialog.ID + ": Missing: QuestTake_No\r\n";
							}
						}
					}
				}
				if (!has_greetings_active_end)
				{
					if (counter[QuestDialogItemType.Greetings_QuestTaken])
					{
						if (!counter[QuestDialogItemType.QuestSolve_CloseNow])
						{
							this.textBox1.Text += quest_dialog.ID + ": Missing: QuestSolve_CloseNow\r\n";
						}
						if (!counter[QuestDialogItemType.QuestSolve_No])
						{
							this.textBox1.Text += quest_dialog.ID + ": Missing: QuestSolve_No\r\n";
						}
					}
				}
			}
		}

		private void buttonCheckSounds_Click(object sender, EventArgs e)
		{
			// Maps each lector ID to its GameID, which names the sound folder.
			ITreeNodesCollection collection = IndexTreeView.GetTypedTreeNodes(typeof(INodeLector));
			Dictionary<String, int> lectors = new Dictionary<String, int>();
			foreach (INodeLector lector in collection)
			{
				lectors[lector.ID] = lector.GameID;
			}

			ITreeNodesCollection dialog_texts = IndexTreeView.GetTypedTreeNodes(typeof(INodeDialogText));
			String path_talk_root = @"D:\Games\TwoWorldsSDK\_xact_\XACT\Source\UnitTalk";
			StringBuilder sb = new StringBuilder();
			foreach (INodeDialogText dialog in dialog_texts)
			{
				// Texts with no sound IID or with "0" are skipped; the rest are checked for the
				// file root\GameID\SoundFileIID.wav.
				if (String.IsNullOrEmpty(dialog.SoundFileIID) || (dialog.SoundFileIID == "0")) continue;
				String path_talk_lector = System.IO.Path.Combine(path_talk_root, lectors[dialog.Lector.ID].ToString());
				String path_talk_iid = System.IO.Path.Combine(path_talk_lector, dialog.SoundFileIID+".wav");
				if (!System.IO.File.Exists(path_talk_iid))
				{
					// Each missing file adds one tab-separated line, and the list replaces the
					// text box content.
					sb.AppendLine(lectors[dialog.Lector.ID] + "\t" + dialog.SoundFileIID + "\tMissing");
				}
			}
			textBox1.Text = sb.ToString();
		}

		private void buttonX_Click(object sender, EventArgs e)
		{
			// Collects the IDs of all text nodes, so translations whose ID has no node can be
			// listed.
			ITreeNodesCollection collection = IndexTreeView.GetTypedTreeNodes(typeof(INodeText));
			Dictionary<String, bool> ids = new Dictionary<string, bool>();
			foreach (INodeText node in collection)
			{
				ids[node.ID] = true;
			}
			List<String> no_ids = new List<string>();
			foreach (Translate t in this.IndexTreeView.tree.translates_map.Translates)
			{
				if (!ids.ContainsKey(t.ID))
				{
					no_ids.Add(t.ID + "\t" + t.Text);
				}
			}
			if (no_ids.Count > 0)
			{
				StringBuilder sb = new StringBuilder(no_ids.Count + " missing IDs found!\r\n\r\n");
				// The preview counts from 1: after the ninth entry i is 10, so with more than ten
				// entries nine are shown followed by "[...]", and with exactly ten all are shown.
				int i = 1;
				foreach (String no_id in no_ids)
				{
					sb.AppendLine("    " + no_id);
					i++;
					if ((i > 9) && (no_ids.Count > 10))
					{
						sb.AppendLine("    [...]");
						break;
					}
				}
				sb.AppendLine("\r\nCopy list to clipboard?");
				if (MessageBox.Show(sb.ToString(), "WhizzEdit", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// The clipboard gets the full list, not the shortened preview.
					StringBuilder sb2 = new StringBuilder();
					foreach (String no_id in no_ids)
					{
						sb2.AppendLine(no_id);
					}
					Clipboard.SetText(sb2.ToString());
				}
			}
		}
	}
}
