/*
 * On load, groups quests into connected sets and writes one line per set to the text box, listing
 * numeric IDs in ascending order separated by tabs. A quest is linked in both directions to every
 * quest chosen in its TreeNodeQuestAOQ child nodes, and each quest's list also contains itself. A
 * breadth-first walk from each unvisited quest collects its set, and visits are shared across
 * walks so each ID appears in one line. IndexTreeView must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using WhizzEdit.Components.Views;
using WhizzEdit.Data.Interface.Collections;

namespace WhizzEdit.Forms
{
    public partial class QuestLogSummaryForm : Form
    {
        private IndexTreeView index_tree_view = null;

        [DefaultValue(null)]
        public IndexTreeView IndexTreeView
        {
            get
            {
                return index_tree_view;
            }
            set
            {
                index_tree_view = value;
            }
        }

        
        public QuestLogSummaryForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ITreeNodesCollection questsCollection =  
                IndexTreeView.GetTreeNodes(typeof(WhizzEdit.Data.INodeQuest));

            Dictionary<string, bool> visitedQuestsIds = new Dictionary<string, bool>();
            
            Dictionary<string, WhizzEdit.Data.Interface.TreeNodeQuest> allQuests
                = new Dictionary<string, WhizzEdit.Data.Interface.TreeNodeQuest>();
            foreach (WhizzEdit.Data.Interface.TreeNodeQuest tn in questsCollection)
            {
                allQuests[tn.ID] = tn;
            }
    
            // Adjacency lists keyed by quest ID. Duplicate entries are harmless because the walk
            // skips visited IDs.
            Dictionary<string, List<string>> questNetwork 
                = new Dictionary<string, List<string>>();  
            foreach (WhizzEdit.Data.Interface.TreeNodeQuest quest 
                in questsCollection)
            {

                SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestAOQ> childQuestsCollection 
                    = new SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestAOQ>(quest.TreeNodes);

                if (!questNetwork.ContainsKey(quest.ID))
                {
                    questNetwork[quest.ID] = new List<string>();
                }
                // Listing the quest itself means the walk below always includes the starting
                // quest.
                questNetwork[quest.ID].Add(quest.ID);

                foreach (WhizzEdit.Data.Interface.TreeNodeQuestAOQ childQuest in childQuestsCollection)
                {
                    // An entry whose quest is not chosen yet links nothing.
                    if (childQuest.Quest.ID == null) continue;
                    if (!questNetwork.ContainsKey(quest.ID))
                    {
                        questNetwork[quest.ID] = new List<string>();
                    }
                    questNetwork[quest.ID].Add(childQuest.Quest.ID);

                    // A referenced quest gets a list even if it is not in the collection, so the
                    // walk can look it up, and it still appears in the output.
                    if (!questNetwork.ContainsKey(childQuest.Quest.ID))
                    {
                        questNetwork[childQuest.Quest.ID] = new List<string>();
                    }
                    questNetwork[childQuest.Quest.ID].Add(quest.ID);
                }

            }

            foreach (WhizzEdit.Data.Interface.TreeNodeQuest quest in questsCollection)
            {

                if (visitedQuestsIds.ContainsKey(quest.ID))
                {
                    continue;
                }

                // Walks level by level. For example, with A linked to B and C linked to B,
                // starting at A visits A and B, then C, then finds nothing new, giving the set {A,
                // B, C}; B and C are later skipped as already visited.
                List<string> questIDs = new List<string>();
                List<string> pendingQuestIDs = new List<string>(questNetwork[quest.ID]);
                while (pendingQuestIDs.Count > 0)
                {
                    List<string> newPendingQuestIDs = new List<string>();
                    foreach (string qid in pendingQuestIDs)
                    {
                        if (visitedQuestsIds.ContainsKey(qid))
                        {
                            continue;
                        }
                        visitedQuestsIds[qid] = true;
                        questIDs.Add(qid);
                        newPendingQuestIDs.AddRange(questNetwork[qid]);
                    }
                    pendingQuestIDs = newPendingQuestIDs;
                }

                StringBuilder sb = new StringBuilder();

                // Drops the first two characters of each ID and parses the rest, so an ID of two
                // characters followed by 42 sorts as 42; any ID whose remainder is not an integer
                // makes int.Parse throw.
                int[] qids = Array.ConvertAll<string, int>(questIDs.ToArray(),
                    (qid) => { return int.Parse(qid.Substring(2)); }
                    );
                Array.Sort<int>(qids);
                foreach (int qid in qids)
                {
                    sb.Append(qid);
                    sb.Append("\t");
                }
                sb.Append("\r\n");

                textBox1.Text += sb.ToString();
            }

        }
    
    }
}
