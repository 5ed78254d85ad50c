/*
 * Tree nodes for translatable text, locations and dialog lines, built on a data node that holds
 * the original text. The tree root's translates_map stores a translation and a translation state
 * per text ID. Translate joins the original and the translation into one string split by U+E000 (a
 * NUL is accepted as the same split mark), and the counting, tag and display getters take that
 * string apart again. TextState and the Translate setter write back to the map, and the text state
 * setter also updates the panel's per-state statistics. Dialog lines add the speaker, follow-up
 * links, animation and a camera choice derived from these.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;

using WhizzEdit.Components.Panels;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;
using WhizzEdit.Properties;

namespace WhizzEdit.Data.Interface
{
    /// <summary>
    /// Most getters read the combined string from Translate, so they reflect the current
    /// translation map rather than only the stored text.
    /// </summary>
    public class TreeNodeText : TreeNodeEx, INodeText, IGridNodeSimpleText<INodeText>
    {
        private static Type[] grid_interfaces = new Type[] { typeof(IGridNodeSimpleText<INodeText>) };

        /// <summary>
        /// Each counting getter writes its result into these fields and returns it; -1 marks a
        /// value not yet computed.
        /// </summary>
        private int word_count = -1;
        private int alpha_num_count = -1;
        private int character_count = -1;

        public TreeNodeText(Node node) : base(node) { }

        /// <summary>
        /// Counts letters and digits in the translated half, or in the whole text when there is no
        /// translation; links and missing text count as 0.
        /// </summary>
        public int AlphaNumCount
        {
            get
            {
                string txt = this.Translate.Text;
                if (txt == null || this.Translate.IsLink) return 0;

                string[] texts = txt.Replace('\0', '\uE000').Split('\uE000');
                if (texts.Length > 1)
                    txt = texts[1];
                else
                    txt = texts[0];

                alpha_num_count = 0;
                foreach (char ch in txt)
                {
                    if (char.IsLetterOrDigit(ch))
                        alpha_num_count++;
                }
                return alpha_num_count;
            }
        }

        /// <summary>
        /// The same half is chosen as for AlphaNumCount, and its full length is counted, tags
        /// included.
        /// </summary>
        public int CharacterCount // the whole text with special tags
        {
            get
            {
                string txt = this.Translate.Text;
                if (txt == null || this.Translate.IsLink) return 0;

                string[] texts = txt.Replace('\0', '\uE000').Split('\uE000');
                if (texts.Length > 1)
                    txt = texts[1];
                else
                    txt = texts[0];

                character_count = txt.Length;
                return character_count;
            }
        }

        /// <summary>
        /// Words are the non-empty runs between spaces, tabs, line breaks and the punctuation
        /// listed, so "Yes, sir." counts 2.
        /// </summary>
        public int WordCount
        {
            get
            {
                string txt = this.Translate.Text;
                if (txt == null || this.Translate.IsLink) return 0;

                string[] texts = txt.Replace('\0', '\uE000').Split('\uE000');
                if (texts.Length > 1)
                    txt = texts[1];
                else
                    txt = texts[0];

                string[] words = txt.Split(new char[] { ' ', '\t', '\r', '\n', ',', '.', ':', ';', '?', '!' }, StringSplitOptions.RemoveEmptyEntries);
                word_count = words.Length;
                return word_count;
            }
        }

        /// <summary>
        /// State is only meaningful for a node with an ID, non-empty text and no link; otherwise it
        /// reads as None.
        /// </summary>
        public TextState TextState
        {
            get
            {
                TextValue val = (Data as INodeText).Translate;
                if (val.ID == null || string.IsNullOrEmpty(val.Text) || val.IsLink)
                    return TextState.None;

                // The state is looked up by the value's text ID in the shared translation map.
                return (Root as TreeRootNode).translates_map.GetTextState(val.ID);
            }
            // Only nodes that already have a state other than None can change it; None itself is
            // never written, and an unchanged value is ignored.
            set
            {
                TextValue val = (Data as INodeText).Translate;
                // This reads the current state through the getter, so a node without real text or
                // with a link throws here.
                if (val.ID == null || val.IsLink || TextState == TextState.None)
                    throw new NotSupportedException();

                if (value == TextState.None)
                    return;

                if (value == TextState)
                    return;

                // The panel statistics are indexed by state, so one is moved from the old bucket
                // to the new one before the map changes.
                TreeViewPanel.STATS[(int)TextState]--;
                TreeViewPanel.STATS[(int)value]++;
                MainForm.UpdateStats();

                // If no translation exists yet, the map entry is seeded with the original text so
                // the text under review is not empty.
                if ((Root as TreeRootNode).translates_map.GetText(val.ID) == null)
                    (Root as TreeRootNode).translates_map[val.ID].Text = val.Text;

                (Root as TreeRootNode).translates_map[val.ID].TextState = value;
                (Root as TreeRootNode).translates_map[val.ID].BaseText = val.Text;

                // Translate is raised as well, because the combined string shown for the node
                // depends on the map entry just written.
                OnPropertyChanged("TextState");
                OnPropertyChanged("Translate");
            }
        }

        public Type DefaultGridInterface { get { return grid_interfaces[0]; } }
        public Type[] SupportedGridInterfaces { get { return grid_interfaces; } }

        public TextValue DataTranslate
        {
            get { return (Data as INodeText).Translate; }
        }

        /// <summary>
        /// Reads and writes the translation map entry for the node's own ID directly, bypassing the
        /// combining done by Translate.
        /// </summary>
        public string TXU_Text
        {
            get { return (Root as TreeRootNode).translates_map.GetText(ID); }
            set { (Root as TreeRootNode).translates_map[ID].Text = value; }
        }

        /// <summary>
        /// Builds the combined display value: for a local link, the text of the sibling dependent
        /// node whose IID equals TIID (null if none matches); for a global link, a fixed notice;
        /// for empty text, null; otherwise the original text, joined with U+E000 to the map's
        /// translation when one exists.
        /// </summary>
        public TextValue Translate
        {
            get
            {
                // Resetting word_count here means the next WordCount read is computed from this
                // fresh value.
                word_count = -1;
                TextValue val = (Data as INodeText).Translate;
                string trans = null;
                
                if (val.IsLocalLink)
                {
                    // Candidates are limited to parent-dependent text nodes under the same parent,
                    // and the first IID match wins.
                    foreach(INodeParentDependentText node in Parent.GetTreeNodes(typeof(INodeParentDependentText)))
                    {
                        if (node.IID == val.TIID)
                        {
                            trans = node.Translate.Text;
                            break;
                        }
                    }
                }
                else if (val.IsLink)
                    trans = "Global Link: not supported";
                else if (string.IsNullOrEmpty(val.Text))
                    trans = null;
                else
                {
                    trans = (Root as TreeRootNode).translates_map.GetText(val.ID);
                    if (trans == null)
                        trans = val.Text;
                    else
                    {
                        trans = val.Text + '\uE000' + trans;
                    }
                }

                // A new TextValue is returned, so editing it does not touch the stored data.
                return new TextValue(val.ID, trans, val.TID, val.TIID);
            }
            // In translator or super-client mode edits go to the translation map, or with a fake
            // map to the node itself; otherwise the value is stored on the data node.
            set
            {
                if (TreeViewPanel.TRANSLATOR || TreeViewPanel.SUPER_CLIENT)
                {
                    // With a real map, a combined value updates the base and translated text of
                    // the entry; a value without the split mark removes the entry, dropping the
                    // translation and its state.
                    if (!(Root as TreeRootNode).translates_map.fake)
                    {
                        if (ID != null)
                        {
                            string[] texts = value.Text.Replace('\0', '\uE000').Split('\uE000');
                            if (texts.Length > 1)
                            {
                                (Root as TreeRootNode).translates_map[ID].BaseText = texts[0];
                                (Root as TreeRootNode).translates_map[ID].Text = texts[1];
                            }
                            else
                            {
                                (Root as TreeRootNode).translates_map.Remove(ID);
                                // Only TextState is raised, because removing the entry resets the
                                // state that the grid shows.
                                OnPropertyChanged("TextState");
                            }
                        }
                    }
                    else
                    {
                        if (TreeViewPanel.TRANSLATOR) return; // fake map is readonly for the translator

                        // With a fake map only the translated half is kept as the node's own text; a
                        // link has no text.
                        string[] texts = value.Text == null ? new string[1] : value.Text.Replace('\0', '\uE000').Split('\uE000');
                        // With a fake map the translator may not write at all, while a super
                        // client keeps only the translated half as the node's own text.
                        string txt;
                        if (texts.Length > 1)
                            txt = texts[1];
                        else
                            txt = texts[0];

                        if (value.IsLink)
                            (Data as INodeText).Translate = new TextValue(value.ID, null, value.TID, value.TIID);
                        else
                            (Data as INodeText).Translate = new TextValue(value.ID, txt, value.TID, value.TIID);
                    }
                    // Returning here keeps the plain data-node assignment below from also running
                    // in these modes.
                    return;
                }
                // Outside translator modes a link never keeps text, and any other value is stored
                // unchanged, split mark included.
                if (value.IsLink)
                    (Data as INodeText).Translate = new TextValue(value.ID, null, value.TID, value.TIID);
                else
                    (Data as INodeText).Translate = value;
            }
        }

        /// <summary>
        /// Gives the text a grid cell shows: the translated half if present, otherwise the whole
        /// text, or "(null)" when there is none.
        /// </summary>
        public string TranslateText
        {
            get
            {
                string txt = this.Translate.Text;
                if (txt == null)
                    return "(null)";

                string[] texts = txt.Replace('\0', '\uE000').Split('\uE000');
                if (texts.Length > 1)
                    return texts[1];
                else
                    return texts[0];
            }
        }

        /// <summary>
        /// Compares the tags of the original and the translation; without a translation it only
        /// reports whether the text is made of tags alone.
        /// </summary>
        public TagsStatus TagsStatus
        {
            get
            {
                string txt = this.Translate.Text;
                if (txt == null) return TagsStatus.OK;

                string[] texts = txt.Replace('\0', '\uE000').Split('\uE000');
                string text, textTrans;
                if (texts.Length > 1)
                {
                    text = texts[0];
                    textTrans = texts[1];
                    string[] tagsOrig = Misc.GetTags(text);
                    string[] tagsTrans = Misc.GetTags(textTrans);
                    // A different number of tags is an error, unless the translation has none,
                    // which reads as None.
                    if (tagsOrig.Length != tagsTrans.Length)
                    {
                        if (tagsTrans.Length == 0) return TagsStatus.None;
                        return TagsStatus.Error;
                    }
                    // With equal counts the tags must match position by position; the first
                    // mismatch gives Diff, for example a pair of tags swapped in the translation.
                    for (int i = 0; i < tagsOrig.Length; i++)
                    {
                        if (tagsOrig[i] != tagsTrans[i])
                            return TagsStatus.Diff;
                    }
                    return TagsStatus.OK;
                }
                else
                {
                    text = texts[0];
                    string[] tagsOrig = Misc.GetTags(text);
                    StringBuilder sb = new StringBuilder();
                    foreach (string tag in tagsOrig)
                        sb.Append(tag);
                    // If joining the extracted tags rebuilds the whole text, the text holds
                    // nothing but tags and is marked TAG.
                    if (text == sb.ToString())
                        return TagsStatus.TAG;
                    return TagsStatus.OK;
                }
            }
        }

        /// <summary>
        /// Acts only on Diff, where both sides have the same number of tags but in a different
        /// order or form.
        /// </summary>
        internal void AutoFixTags()
        {
            if (TagsStatus == TagsStatus.Diff)
            {
                // The repaired translation is built from the original text and the current
                // translation and written straight into the map entry.
                TXU_Text = Misc.AutoFixTags(DataTranslate.Text, TXU_Text);
                OnPropertyChanged("Translate");
                OnPropertyChanged("TagsStatus");
            }
        }
    }

    /// <summary>
    /// Adds map position, sector, range, map sign and zoom limits to a text node, and prefixes the
    /// sector to its display name.
    /// </summary>
    public class TreeNodeLocation : TreeNodeText, INodeLocation, IGridNodeLocation, IMapNode
    {
        /// <summary>
        /// The location grid comes first and is the default; the plain text grid is offered as the
        /// second choice.
        /// </summary>
        private static Type[] grid_interfaces = new Type[] { typeof(IGridNodeLocation), typeof(IGridNodeSimpleText<INodeText>) };

        public TreeNodeLocation(Node node) : base(node) { }

        public int X { get { return (Data as INodeLocation).X; } set { (Data as INodeLocation).X = value; OnPropertyChanged("X"); } }
        public int Y { get { return (Data as INodeLocation).Y; } set { (Data as INodeLocation).Y = value; OnPropertyChanged("Y"); } }
        public string Sector { get { return (Data as INodeLocation).Sector; } set { (Data as INodeLocation).Sector = value; OnPropertyChanged("Sector"); } }
        public int Range { get { return (Data as INodeLocation).Range; } set { (Data as INodeLocation).Range = value; } }

        public Type DefaultGridInterface { get { return grid_interfaces[0]; } }
        public Type[] SupportedGridInterfaces { get { return grid_interfaces; } }

        public INodeRef<INodeMapSign> MapSign { get { return (Data as INodeLocation).MapSign; } set { (Data as INodeLocation).MapSign = value; } }
        public ZoomType ZoomMin { get { return (Data as INodeLocation).ZoomMin; } set { (Data as INodeLocation).ZoomMin = value; } }
        public ZoomType ZoomMax { get { return (Data as INodeLocation).ZoomMax; } set { (Data as INodeLocation).ZoomMax = value; } }

        public override string DisplayName
        {
            get
            {
                if (Sector != null)
                    return Sector + ": " + base.DisplayName;
                return base.DisplayName;
            }
        }

        /// <summary>
        /// The sector-relative X and Y are converted to one global map point by
        /// Misc.ToGlobalLocation.
        /// </summary>
        public Point MapLocation 
        {
            get { return Misc.ToGlobalLocation(Sector, X, Y); }
        }
    }

    /// <summary>
    /// Base for text nodes that belong to a parent node, such as dialog lines, which Translate
    /// searches for local links.
    /// </summary>
    public abstract class TreeNodeParentDependentText : TreeNodeText
    {
        public TreeNodeParentDependentText(Node node) : base(node) { }

        /// <summary>
        /// Exposes the tree parent as a node reference; the setter reparents the tree node to the
        /// reference's target.
        /// </summary>
        public INodeRef Parent { get { return (this as ITreeNode).Parent.Ref; } set { (this as ITreeNode).Parent = value.Target as ITreeNode; } }
    }

    /// <summary>
    /// A single line of dialog: its speaker, the IIDs of the lines that follow it, animation,
    /// flags, sound file and camera choice.
    /// </summary>
    public class TreeNodeDialogText : TreeNodeParentDependentText, INodeDialogText, IGridNodeDialogText, IGridNodeSimpleText<INodeText>
    {
        private static Type[] grid_interfaces = new Type[] { typeof(IGridNodeDialogText), typeof(IGridNodeSimpleText<INodeText>) };

        public TreeNodeDialogText(Node node) : base(node) { }

        public string SoundFileIID { get { return (Data as INodeDialogItem).SoundFileIID; } set { (Data as INodeDialogItem).SoundFileIID = value; } }

        /// <summary>
        /// Recomputed on every read from the dialog structure; the field only holds the most recent
        /// result.
        /// </summary>
        private int recordings_word_count = -1;
        public int RecordingsWordCount
        {
            get
            {
                recordings_word_count = CountRecordingsWordCount();
                return recordings_word_count;
            }
        }

        /// <summary>
        /// Counts the words of this line that will be recorded: links and lines outside a dialog
        /// count 0, and non-hero lines always count.
        /// </summary>
        protected int CountRecordingsWordCount()
        {
            if (this.Translate.IsLink) return 0;

            INodeDialog dlg = Parent.Target as INodeDialog;
            if (dlg == null)
                return 0;

            if (Lector.ID != "LECTOR_HERO")
                return WordCount; // npc is never silent

            // A hero line is recorded when nothing leads to it, or when some line has it as its
            // only follow-up; a line reached only as one of several choices counts 0.
            int branchCount = 0;
            foreach (TreeNodeDialogText node in dlg.Nodes)
            {
                string[] text_ids = (node.Data as INodeDialogItem).NextIIDs;
                if (text_ids != null)
                {
                    foreach (string text_id in text_ids)
                    {
                        string id;
                        // Follow-up IIDs may carry a leading '-' or '+', which is stripped before
                        // comparing with this line's IID.
                        if (text_id[0] == '-')
                            id = text_id.Substring(1);
                        else if (text_id[0] == '+')
                            id = text_id.Substring(1);
                        else
                            id = text_id;
                        if (id == IID)
                        {
                            // Example: if a line's next list is just ["L2"], L2 is reached
                            // directly and its words are counted; if it is ["+L2","L3"], that
                            // reference only increases branchCount.
                            if (text_ids.Length == 1)
                                return WordCount;
                            branchCount++;
                        }
                    }
                }
            }
            if (branchCount == 0)
                return WordCount;
            return 0;
        }

        public virtual INodeRef<INodeLector> Lector
        {
            get { return (Data as INodeDialogItem).Lector; }
            // Changing the speaker clears the sound file, since that file belonged to the previous
            // speaker; reassigning the same ID keeps it.
            set
            {
                if ((Data as INodeDialogItem).Lector.ID != value.ID)
                {
                    (Data as INodeDialogItem).Lector = value;
                    SoundFileIID = null;
                }
            }
        }

        public virtual string[] NextIIDs
        {
            get { return (Data as INodeDialogItem).NextIIDs; }
            set { (Data as INodeDialogItem).NextIIDs = value; }
        }

        /// <summary>
        /// Stored cameras win; if none are stored, a camera is drawn by Misc.RandomCamera from a
        /// set that depends on the speaker (hero or not) and on the animation.
        /// </summary>
        public virtual int[] Cameras
        {
            get
            {
                int[] cams = (Data as INodeDialogItem).Cameras;
                if (cams != null)
                    return cams;
                if (Lector.ID == "LECTOR_HERO")
                {
                    switch (Anim)
                    {
                        case (int)DialogAnimType.Normal: return Misc.RandomCamera(ID, new int[] { 6, 7, 9 });
                        case (int)DialogAnimType.Aggressive: return Misc.RandomCamera(ID, new int[] { 7, 9 });
                        case (int)DialogAnimType.Fear: return Misc.RandomCamera(ID, new int[] { 6 });
                        case (int)DialogAnimType.Laughing: return Misc.RandomCamera(ID, new int[] { 7, 9 });
                        case (int)DialogAnimType.Yes: return Misc.RandomCamera(ID, new int[] { 6, 7 });
                        case (int)DialogAnimType.No: return Misc.RandomCamera(ID, new int[] { 6, 7, 9 });
                        case (int)DialogAnimType.TargetIndication: return Misc.RandomCamera(ID, new int[] { 7, 9 });
                        case (int)DialogAnimType.ExplanationCalm: return Misc.RandomCamera(ID, new int[] { 6, 7, 9 });
                        case (int)DialogAnimType.ExplanationExcited: return Misc.RandomCamera(ID, new int[] { 7, 9 });
                        case (int)DialogAnimType.EndOfQuestion: return Misc.RandomCamera(ID, new int[] { 7, 9 });
                        case (int)DialogAnimType.Shrug: return Misc.RandomCamera(ID, new int[] { 6, 7 });
                        case (int)DialogAnimType.Curiosity: return Misc.RandomCamera(ID, new int[] { 6, 7 });
                    }
                }
                else
                {
                    switch (Anim)
                    {
                        case (int)DialogAnimType.Normal: return Misc.RandomCamera(ID, new int[] { 1, 2, 4 });
                        case (int)DialogAnimType.Aggressive: return Misc.RandomCamera(ID, new int[] { 2, 4 });
                        case (int)DialogAnimType.Fear: return Misc.RandomCamera(ID, new int[] { 1 });
                        case (int)DialogAnimType.Laughing: return Misc.RandomCamera(ID, new int[] { 2, 4 });
                        case (int)DialogAnimType.Yes: return Misc.RandomCamera(ID, new int[] { 1, 2 });
                        case (int)DialogAnimType.No: return Misc.RandomCamera(ID, new int[] { 1, 2, 4 });
                        case (int)DialogAnimType.TargetIndication: return Misc.RandomCamera(ID, new int[] { 2, 4 });
                        case (int)DialogAnimType.ExplanationCalm: return Misc.RandomCamera(ID, new int[] { 1, 2, 4 });
                        case (int)DialogAnimType.ExplanationExcited: return Misc.RandomCamera(ID, new int[] { 1, 2, 4 });
                        case (int)DialogAnimType.EndOfQuestion: return Misc.RandomCamera(ID, new int[] { 2, 4 });
                        case (int)DialogAnimType.Shrug: return Misc.RandomCamera(ID, new int[] { 1, 2 });
                        case (int)DialogAnimType.Curiosity: return Misc.RandomCamera(ID, new int[] { 1, 2 });
                    }
                }
                // An animation value not listed in either switch yields the stored value, which is
                // null at this point.
                return cams;
            }
            set
            {
                (Data as INodeDialogItem).Cameras = value;
            }
        }

        /// <summary>
        /// Cameras is raised because the derived camera set depends on Anim.
        /// </summary>
        public int Anim { get { return (Data as INodeDialogItem).Anim; } set 
        { 
            (Data as INodeDialogItem).Anim = value;
            OnPropertyChanged("Cameras");
        } }
        public int Flags { get { return (Data as INodeDialogItem).Flags; } set { (Data as INodeDialogItem).Flags = value; } }

        public Type DefaultGridInterface { get { return grid_interfaces[0]; } }
        public Type[] SupportedGridInterfaces { get { return grid_interfaces; } }
        /// <summary>
        /// The simple-text grid sees the data node's ID as its IID, and editing it there throws
        /// NotSupportedException.
        /// </summary>
        string IGridNodeSimpleText<INodeText>.IID {
            get { return Data.ID; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// Casts between the grid's enum and the stored integer, so grid edits go through the Anim
        /// setter and its change event.
        /// </summary>
        DialogAnimType IGridNodeDialogText.Anim { get { return (DialogAnimType)Anim; } set { Anim = (int)value; } }
    }
}
