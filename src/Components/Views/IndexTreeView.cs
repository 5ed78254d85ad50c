/*
 * Hosts the editor's index tree and the operations on it. The constructor seeds a default root of
 * folders, some prefilled with enemies, parties, lectors and map signs. Loading and saving read
 * and write that tree as SOAP text; a binary read is the fallback on load. Context-menu clicks and
 * key presses cut, copy, paste, delete, rename, create, reorder and re-parent nodes, and most
 * creation goes through InsertNewNode, which picks a free ID and name and links dialog texts to
 * their neighbours. A lazily built flat view of all nodes backs the per-type node lists and the
 * uniqueness checks when IDs are generated.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;

using System.ComponentModel;

using WhizzEdit.Data;
using WhizzEdit.Forms;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Export;
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Collections;
using WhizzEdit.Components.Panels;

namespace WhizzEdit.Components.Views
{
  public partial class IndexTreeView : UserControl
  {
    /// <summary>
    /// Clipboard format name under which cut and copied nodes are stored and looked up again on
    /// paste.
    /// </summary>
    protected const string CLIPBOARD_WHIZZ_EDIT_NODE_DATA_TYPE = "WhizzEdit::Node";
    /// <summary>
    /// Joined with a New menu item's Tag to form a type name, e.g. "Quest" becomes
    /// "WhizzEdit.Data.NodeQuest".
    /// </summary>
    protected const string NODE_TYPE_PREFIX = "WhizzEdit.Data.Node";

    /// <summary>
    /// Built on first use by FlatTreeNodes and reused after that.
    /// </summary>
    private ITreeNodesCollection flat_tree_nodes;

    public IndexTreeView()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // The designer creates the context menu but does not attach it, so it is attached here.
      this.tree.ContextMenu = this.contextTreeNode;

      // *** Data Root ***

      Node root = new RootNode();
      // Default content of a new index; LoadIndexFrom replaces it with the stored tree.
      root.Nodes = new NodesCollection(new Node[]
            {
              new NodeFolder("Quests"),
              new NodeFolder("Locations"),
              new NodeFolder("Characters"),
              new NodeFolder("Objects"),
              new NodeFolder("Effects"),
              new NodeFolder("Enemies", new Node[]
                {
                  new NodeEnemy("ENEMY_ANIMAL", "Animal"),
                  new NodeEnemy("ENEMY_BANDIT", "Bandit"),
                  new NodeEnemy("ENEMY_DAEMON", "Daemon"),
                  new NodeEnemy("ENEMY_GIANT", "Giant"),
                  new NodeEnemy("ENEMY_GOBLIN", "Goblin"),
                  new NodeEnemy("ENEMY_GOLEM_FLESH", "Golem Flesh"),
                  new NodeEnemy("ENEMY_GOLEM_WOOD", "Golem Wood"),
                  new NodeEnemy("ENEMY_GOLEM_STEEL", "Golem Steel"),
                  new NodeEnemy("ENEMY_GOLEM_STONE", "Golem Stone"),
                  new NodeEnemy("ENEMY_INSECT", "Insect"),
                  new NodeEnemy("ENEMY_LIZARDMAN", "Lizardman"),
                  new NodeEnemy("ENEMY_ORC", "Orc"),
                  new NodeEnemy("ENEMY_ORC_2", "Orc 2"),
                  new NodeEnemy("ENEMY_REPTILE", "Reptile"),
                  new NodeEnemy("ENEMY_SKELETON", "Skeleton"),
                  new NodeEnemy("ENEMY_SPIDER", "Spider"),
                  new NodeEnemy("ENEMY_UNDEAD", "Undead"),
                  new NodeEnemy("ENEMY_UNDEAD_ANIMAL", "Undead Animal"),
                  new NodeEnemy("ENEMY_YETI", "Yeti"),
                  new NodeEnemy("ENEMY_ZOMBIE", "Zombie"),
                  new NodeEnemy("ENEMY_MINION", "Minion"),
                  new NodeEnemy("ENEMY_SEA_GUY", "Sea Guy"),
                  new NodeEnemy("ENEMY_INSECT_GUY", "Insect Guy"),
                  new NodeEnemy("ENEMY_SNOW_ORC", "Snow Orc"),
                }),
              new NodeFolder("Parties", new Node[] 
                {
                  new NodeParty("PARTY_HERO", "Hero", (-1) ),
                  new NodeParty("PARTY_ENEMY", "Enemies", (int)WhizzEdit.Data.Enums.PartyFlags.IsMain ),
                }),
              new NodeFolder("Guilds"),
              new NodeFolder("Lectors", new Node[]
                {
                  new NodeLector("LECTOR_HERO", "Hero", 1 ),
                  new NodeLector("LECTOR_MALE", "Male", 10 ),
                  new NodeLector("LECTOR_FEMALE", "Female", 20 ),
                }),
              new NodeFolder("Map Signs", new Node[] 
                {
									new NodeMapSign("SIGN_CITY", "City", 10 ),
									new NodeMapSign("SIGN_GATE", "Gate", 11 ),
									new NodeMapSign("SIGN_VILLAGE", "Village", 12 ),
									new NodeMapSign("SIGN_LAKE", "Lake", 13 ),
									new NodeMapSign("SIGN_RUINS", "Ruins", 14 ),
									new NodeMapSign("SIGN_QUEST", "Quest Point", 15 ),
									new NodeMapSign("SIGN_ARCH", "Architectur Point", 16 ),
									new NodeMapSign("SIGN_GEO", "Geographic Point", 17 ),
									new NodeMapSign("SIGN_GRAVEYARD", "Graveyard", 18 ),
									new NodeMapSign("SIGN_CAMP", "Camp", 19 ),
									new NodeMapSign("SIGN_CARAVAN", "Caravan", 20 ),
									new NodeMapSign("SIGN_OASIS", "Oasis", 21 ),
									new NodeMapSign("SIGN_SHOP", "Shop", 22 ),
									new NodeMapSign("SIGN_MAGES_GUILD", "Mages Guild", 23 ),
									new NodeMapSign("SIGN_TRAINERS", "Trainers", 24 ),
                }),
            });
      // Setting Data makes this node hierarchy the content shown by the tree control.
      this.tree.Data = root;
    }

    [DefaultValue(null)]
    public ImageList NodeImages
    {
      get
      {
        return this.tree.ImageList;
      }
      set
      {
        this.tree.ImageList = value;
      }
    }
    
    /// <summary>
    /// Reads and writes the selection as ITreeNode.
    /// </summary>
    [DefaultValue(null)]
    internal ITreeNode SelectedNode
    {
      get
      {
        // When no TreeNodeEx is selected, including when nothing is selected, the tree itself is
        // returned, so callers get the root rather than null.
        return (
                  (this.tree.SelectedNode is TreeNodeEx) 
                ? this.tree.SelectedNode as TreeNodeEx
                : this.tree
                );
      }
      set
      {
        // A null value clears the selection; otherwise the node is selected through its TreeNode
        // form.
        if( value != null )
          this.tree.SelectedNode = value.AsTreeNode();
        else
          this.tree.SelectedNode = null;
      }
    }

    /// <summary>
    /// One filtered collection per node type, created by GetTreeNodes and kept for later calls.
    /// </summary>
    private Dictionary<Type, ITreeNodesCollection> filtred_tree_nodes = new Dictionary<Type, ITreeNodesCollection>();
    private Dictionary<string, int> nodes_count_with_id = new Dictionary<string, int>();

    internal ITreeNodesCollection FlatTreeNodes
    {
      get
      {
        if(this.flat_tree_nodes == null)
        {
          this.flat_tree_nodes = new FlatTreeNodesCollection(this.tree.TreeNodes);
          this.flat_tree_nodes.ListChanged += new ListChangedEventHandler(flat_tree_nodes_ListChanged);
        }
        return (this.flat_tree_nodes);
      }
    }
    
    /// <summary>
    /// Returns -1 for a null id and 0 for an id with no entry in nodes_count_with_id; otherwise the
    /// stored count.
    /// </summary>
    internal int GetNodesCountWithID(string id)
    {
      if(id == null) return(-1);
      if(this.nodes_count_with_id.ContainsKey(id) == false) return(0);
      return(this.nodes_count_with_id[id]);
    }

    private void flat_tree_nodes_ListChanged (object sender, ListChangedEventArgs e)
    {
      switch(e.ListChangedType)
      {
        case ListChangedType.Reset:
          break;
        case ListChangedType.ItemAdded:
          break;
        case ListChangedType.ItemDeleted:
          break;
        case ListChangedType.ItemMoved:
          break;
        case ListChangedType.ItemChanged:
          break;
      }
    }

    /// <summary>
    /// Same type gives the same cached collection on every call, all filtering the shared flat
    /// list.
    /// </summary>
    internal ITreeNodesCollection GetTreeNodes (Type node_type)
    {
      if(this.filtred_tree_nodes.ContainsKey(node_type) == false)
      {
        this.filtred_tree_nodes[node_type] = new SelectiveTreeNodesCollection<ITreeNode>(this.FlatTreeNodes, node_type);
      }
      return (this.filtred_tree_nodes[node_type]);
    }

    /// <summary>
    /// Unlike GetTreeNodes, builds a new SelectiveTreeNodesCollection closed over node_type on
    /// every call and caches nothing.
    /// </summary>
    internal ITreeNodesCollection GetTypedTreeNodes (Type node_type)
    {
      Type gn_type = typeof(SelectiveTreeNodesCollection<>).MakeGenericType(new Type[] { node_type });
      return (System.Activator.CreateInstance(gn_type, new object[] { this.FlatTreeNodes }) as ITreeNodesCollection);
    }

    public event EventHandler SelectedNodeChanged;

    protected object LoadIndex_HeaderHandler(System.Runtime.Remoting.Messaging.Header[] headers)
    {
      return (headers);
    }

    /// <summary>
    /// Tries SOAP first and falls back to BinaryFormatter if anything in the SOAP path throws.
    /// </summary>
    internal void LoadIndexFrom(Stream stream)
    {
      try
      {
        // Both attempts start from the beginning of the stream, so it has to be seekable.
        stream.Seek(0, SeekOrigin.Begin);
        MemoryStream memory_stream = new MemoryStream();

        SoapFormatter soap_formatter = new SoapFormatter();
        soap_formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
        soap_formatter.TypeFormat = FormatterTypeStyle.XsdString;
        soap_formatter.Binder = new DataBinder();
        TextReader reader = new StreamReader(stream);
        TextWriter writer = new StreamWriter(memory_stream, Encoding.UTF8);
        string line = reader.ReadToEnd();
        // Saved files hold the short namespace; it is expanded back into the full CLR namespace
        // URI the SoapFormatter expects before deserializing.
        line = line.Replace("WhizzEdit.Data", "http://schemas.microsoft.com/clr/nsassem/WhizzEdit.Data/WhizzEdit");
        writer.Write(line);
        writer.Flush();

        // Rewinds the buffer that was just written so Deserialize reads it from the start.
        memory_stream.Seek(0, SeekOrigin.Begin);
        this.tree.Data = soap_formatter.Deserialize(memory_stream) as Node;
      }
      catch
      {

        // The SOAP attempt may have read to the end, so the stream is rewound before the binary
        // read.
        stream.Seek(0, SeekOrigin.Begin);

        BinaryFormatter binary_formatter = new BinaryFormatter();
        binary_formatter.Binder = new DataBinder();
        this.tree.Data = binary_formatter.Deserialize(stream) as Node;
      }
    }

    /// <summary>
    /// Writes the tree as UTF-8 SOAP text; LoadIndexFrom reads this format.
    /// </summary>
    internal void SaveIndexTo(Stream stream)
    {
      MemoryStream memory_stream = new MemoryStream();

      SoapFormatter soap_formatter = new SoapFormatter();
      soap_formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
      soap_formatter.TypeFormat = FormatterTypeStyle.XsdString;
      // Serialized into memory first so the text can be rewritten before it reaches the target
      // stream.
      soap_formatter.Serialize(memory_stream, this.tree.AsNode());

      memory_stream.Seek(0, SeekOrigin.Begin);

      TextReader reader = new StreamReader(memory_stream);
      TextWriter writer = new StreamWriter(stream, Encoding.UTF8);
      string line = reader.ReadToEnd();
      // Shortens the namespace URI that SoapFormatter writes; this is the reverse of the
      // replacement in LoadIndexFrom.
      line = line.Replace("http://schemas.microsoft.com/clr/nsassem/WhizzEdit.Data/WhizzEdit", "WhizzEdit.Data");
      writer.Write(line);
      writer.Flush();
    }

    /// <summary>
    /// Writes the common lines and then the quest lines as ASCII, one entry per line.
    /// </summary>
    internal void SaveScriptDataTo(Stream stream)
    {
      ScriptData script_data = new ScriptData(this.tree.AsNode());
      TextWriter writer = new StreamWriter(stream, Encoding.ASCII);
      
      foreach(string str in script_data.data_list_common)
      {
        writer.WriteLine(str);
      }
      foreach(string str in script_data.data_list_quests)
      {
        writer.WriteLine(str);
      }

      writer.Flush();
    }

    /// <summary>
    /// Ten targets filled with Ctrl+digit and used with Alt+digit in tree_KeyDown; slot n matches
    /// digit key n.
    /// </summary>
    internal ITreeNode[] send_to_node = new ITreeNode[10];

    public event EventHandler NeedIndexSave;
        
    /// <summary>
    /// Adds at most one private folder per user: it returns early if a folder owned by the current
    /// user already exists.
    /// </summary>
    private void CreatePrivateFolder()
    {
      foreach(TreeNodePrivateFolder folder in this.tree.GetTreeNodes(typeof(TreeNodePrivateFolder)))
      {
        if(folder.Owner == WhizzEditMain.UserName) return;
      }

      TreeNodeEx node = TreeNodeEx.CreateFrom(new NodePrivateFolder(WhizzEditMain.UserName));
      node.SetParent(this.tree, -1, true);

      // Subscribers are told to save the index after the new folder is added.
      if( this.NeedIndexSave != null )
        this.NeedIndexSave(this, new EventArgs());
    }

    /// <summary>
    /// No check for existing folders here, so each call adds another shared folder.
    /// </summary>
    private void CreateSharedFolder()
    {
      TreeNodeEx node = TreeNodeEx.CreateFrom(new NodeSharedFolder());
      node.SetParent(this.tree, -1, true);
    }

    #region "Node Event Handlers"

    private void tree_AfterSelect (object sender, TreeViewEventArgs e)
    {
      if( this.SelectedNodeChanged != null )
        this.SelectedNodeChanged(this, new EventArgs());

    }

    private void menuTreeNodeCut_Click (object sender, EventArgs e)
    {
      // The node goes to the clipboard before it is removed from its parent, so a paste can still
      // find it.
      System.Windows.Forms.Clipboard.SetData(CLIPBOARD_WHIZZ_EDIT_NODE_DATA_TYPE, this.SelectedNode.AsNode());
      this.SelectedNode.Parent.TreeNodes.Remove(this.SelectedNode);
    }

    private void menuTreeNodeCopy_Click (object sender, EventArgs e)
    {
      System.Windows.Forms.Clipboard.SetData(CLIPBOARD_WHIZZ_EDIT_NODE_DATA_TYPE, this.SelectedNode.AsNode());
    }

    private void menuTreeNodePaste_Click (object sender, EventArgs e)
    {
      IDataObject data_object = System.Windows.Forms.Clipboard.GetDataObject();
      // Reads back the node stored by Cut or Copy and adds it as a child of the selected node.
      Node copy_node = (data_object.GetData(CLIPBOARD_WHIZZ_EDIT_NODE_DATA_TYPE) as Node);
      TreeNodeEx node = TreeNodeEx.CreateFrom(copy_node);
      node.Parent = this.SelectedNode;
    }

    private void menuTreeNodeDelete_Click (object sender, EventArgs e)
    {
      this.SelectedNode.Parent.TreeNodes.Remove(this.SelectedNode);
    }

    private void menuTreeNodeRename_Click (object sender, EventArgs e)
    {
      this.tree.BeginEditSelectedNode();
    }

    /// <summary>
    /// All New submenu items share this handler; the item's Tag names the node type to create.
    /// </summary>
    private void menuTreeNodeNew_Click (object sender, EventArgs e)
    {
      MenuItem menu_item = (sender as MenuItem);
      if(menu_item == null) return;

      Type node_type = Type.GetType(NODE_TYPE_PREFIX + menu_item.Tag);

      // The new node is added to the end of the selected node's children and then selected.
      this.SelectedNode = this.InsertNewNode(this.SelectedNode, -1, node_type);
    }

    private void tree_KeyDown (object sender, KeyEventArgs e)
    {
      if (e.KeyData == (Keys.G | Keys.Control))
      {
        using GoToForm gf = new GoToForm();
        gf.IndexTreeView = this;
        if (gf.ShowDialog() == DialogResult.OK)
        {
          this.SelectedNode = gf.GoToNode;
        }
        e.Handled = true;
        return;
      }

      // F5 and F7 read totals from the selected node and then call SyncName on it.
      if (e.KeyData == (Keys.F5) && this.tree.SelectedNode != null)
      {
        TreeNodeEx sn = this.tree.SelectedNode as TreeNodeEx;

        int total_word_count = sn.TotalWordCount;
        int total_record_word_count = sn.TotalRecordingsWordCount;

        sn.SyncName();
      }

      if (e.KeyData == (Keys.F7) && this.tree.SelectedNode != null)
      {
        TreeNodeEx sn = this.tree.SelectedNode as TreeNodeEx;

        int total_text_character_count = sn.TotalCharacterCount;
        int total_text_alpha_num_count = sn.TotalAlphaNumCount;

        sn.SyncName();
      }

      // F6 opens find/replace limited to the selected node and everything below it.
      if (e.KeyData == (Keys.F6) && this.tree.SelectedNode != null)
      {
        TreeNodeEx sn = this.tree.SelectedNode as TreeNodeEx;
        using FindReplaceStateForm frsf = new FindReplaceStateForm();
        frsf.RootNode = sn;
        frsf.ShowDialog();
      }

      // In translator mode every key after this point is ignored, so a translator cannot reorder,
      // move or create nodes from the keyboard.
      if (TreeViewPanel.TRANSLATOR)
        return;

      if (e.Modifiers == Keys.Control)
      {
        // Ctrl+3 gives D3 minus D0, which is 3, so the selected node goes into slot 3.
        int slot = ((int)e.KeyCode) - (int)Keys.D0;
        if ((slot >= 0) && (slot <= 9))
        {
          this.send_to_node[slot] = this.tree.SelectedNode as TreeNodeEx;
        }
      }
      if (e.Modifiers == Keys.Alt)
      {
        int slot = ((int)e.KeyCode) - (int)Keys.D0;
        // The stored node is used only if it is still part of this tree; the selected node then
        // moves under it.
        if ((slot >= 0) && (slot <= 9) && (this.send_to_node[slot] != null) && ((this.send_to_node[slot] as TreeNode).TreeView == this.tree))
        {
          TreeNodeEx tn = this.tree.SelectedNode as TreeNodeEx;
          tn.SetParent(this.send_to_node[slot], -1, true);
        }
      }

      switch (e.KeyData)
      {
        // Insert adds a new node of the same type as the selection to the end of the selection's
        // parent and selects it.
        case Keys.Insert:
          {
            if (this.tree.SelectedNode == null)
              break;
            this.SelectedNode = this.InsertNewNode(this.SelectedNode.Parent, -1, this.SelectedNode.AsNode().GetType());

            e.Handled = true;
            break;
          }
        // Ctrl+Insert adds it at the selected node's own index and leaves the selection unchanged.
        case (Keys.Control | Keys.Insert):
          {
            if (this.tree.SelectedNode == null)
              break;
            this.InsertNewNode(this.SelectedNode.Parent, this.SelectedNode.Parent.TreeNodes.IndexOf(this.SelectedNode), this.SelectedNode.AsNode().GetType());

            e.Handled = true;
            break;
          }
        case (Keys.Control | Keys.Up):
          {
            if (this.tree.SelectedNode == null)
              break;
            TreeNodeEx tn = tree.SelectedNode as TreeNodeEx;
            // When the node is already first, index is -1 and nothing moves.
            int index = tn.Parent.TreeNodes.IndexOf(tn) - 1;
            if (index < 0)
              return;
            tn.SetParent(tn.Parent, index, true);

            e.Handled = true;
            break;
          }
        case (Keys.Control | Keys.Down):
          {
            if (this.tree.SelectedNode == null)
              break;
            TreeNodeEx tn = tree.SelectedNode as TreeNodeEx;
            int index = tn.Parent.TreeNodes.IndexOf(tn) + 1;
            // When the node is already last, nothing moves.
            if (index >= tn.Parent.TreeNodes.Count)
              return;
            tn.SetParent(tn.Parent, index, true);

            e.Handled = true;
            break;
          }
        case (Keys.Control | Keys.Left):
          {
            if (this.tree.SelectedNode == null)
              break;
            TreeNodeEx tn = this.tree.SelectedNode as TreeNodeEx;
            // Moves the node out one level into its grandparent, at the index the old parent has
            // there.
            ITreeNode parent = tn.Parent.Parent;
            if (parent == null)
              return;
            int index = parent.TreeNodes.IndexOf(tn.Parent);
            tn.SetParent(parent, index, true);

            e.Handled = true;
            break;
          }
        case (Keys.Control | Keys.Right):
          {
            if (this.tree.SelectedNode == null)
              break;
            TreeNodeEx tn = this.tree.SelectedNode as TreeNodeEx;

            ITreeNode next_node;
            // Moves the node into its next sibling as that sibling's first child; when there is no
            // next sibling, nothing moves.
            tn.Parent.TreeNodes.TryGetValue(tn.Parent.TreeNodes.IndexOf(tn) + 1, out next_node);
            if (next_node == null)
              return;

            tn.SetParent(next_node, 0, true);

            e.Handled = true;
            break;
          }
        case Keys.F12:
          {
            this.CreatePrivateFolder();
            break;
          }
        case Keys.F11:
          {
            this.CreateSharedFolder();
            break;
          }
        case Keys.F3:
          {
            if (this.tree.SelectedNode != null)
            {
              // F3 acts only on shared folders: an unlocked folder gets locked, one locked by the
              // current user gets unlocked, and one locked by someone else gets reloaded; in every
              // case the folder then collapses.
              TreeNodeSharedFolder sf = this.tree.SelectedNode as TreeNodeSharedFolder;
              if (sf == null)
                return;

              string locked_by = sf.LockedBy;

              if (locked_by == null)
                sf.Lock();
              else if (locked_by == WhizzEditMain.UserName)
                sf.Unlock();
              else
                sf.Reload();

              sf.Collapse();
            }

            break;
          }
      }
    }

    /// <summary>
    /// Returns null when no parent is given. IDs and names are taken from the defaults of the new
    /// instance and made unique by adding the lowest free counter.
    /// </summary>
    internal ITreeNode InsertNewNode(ITreeNode parent, int index, Type node_type)
    {
      if(parent == null) return (null);
      Node new_node = Activator.CreateInstance(node_type) as Node;

      string new_id = null;
      string new_name = null;
      // Quest dialog texts get no name; all other node types get "New " plus their default name.
      if(new_node is NodeQuestDialogText == false) new_name = new_node.Name;

      // Character, group and parent-dependent text nodes use IID as their base; all others use ID.
      if(new_node is NodeQuestDialogText) new_id = new_node.ID;
      else if(new_node is INodeParentDependentText || new_node is INodeCharacter || new_node is INodeGroup) new_id = new_node.IID;
      else new_id = new_node.ID;

      if(new_name != null) new_name = "New " + new_name;

      if(new_id != null || new_name != null)
      {
        System.Collections.ICollection child_nodes;
        // Quest dialog and parent-dependent texts only have to be unique among the parent's
        // children; all other node types are checked against every node in the tree.
        if(new_node is NodeQuestDialogText)
        {
          child_nodes = parent.TreeNodes;
        }
        else if(new_node is INodeParentDependentText)
        {
          child_nodes = parent.TreeNodes;
          if(new_id != null && index >= 0 && index < parent.TreeNodes.Count)
          {
            // The base is the IID of the nearest earlier sibling whose depth is at most the depth
            // at index. For IIDs A_1, A_1_1, A_2 and index 2, the depth of A_2 is 2; A_1_1 (depth
            // 3) is skipped, A_1 matches, so the base becomes A_1 and the result is A_1_2.
            int level = parent.TreeNodes[index].IID.Split(new char[]{'_'}).Length;
            int i;
            for(i = index - 1; i >= 0; i-- )
            {
              int t_level = parent.TreeNodes[i].IID.Split(new char[]{'_'}).Length;
              if(t_level <= level) break;
            }
            if(i >= 0)
            {
              new_id = parent.TreeNodes[i].IID;
            }
          }
        }
        else
        {
          child_nodes = this.FlatTreeNodes;
        }

        System.Collections.Generic.Dictionary<string, bool> match_ids = new System.Collections.Generic.Dictionary<string, bool>(child_nodes.Count);
        System.Collections.Generic.Dictionary<string, bool> match_names = new System.Collections.Generic.Dictionary<string, bool>(child_nodes.Count);

        foreach(ITreeNode tn in child_nodes)
        {
          if(tn == null) continue;
          if(new_id != null && tn.ID != null)
          {
            if(new_node is NodeQuestDialogText) match_ids[tn.ID] = true;
            else if(new_node is INodeParentDependentText) match_ids[tn.IID] = true;
            else match_ids[tn.ID] = true;
          }
          if(new_name != null && tn.Name != null) match_names[tn.Name] = true;
        }
        
        if(new_id != null)
        {
          // For an empty base, characters are checked as NPC_1, NPC_2 and so on, and groups as
          // GROUP_1 and so on; any other node type is checked as 1, 2 and so on.
          if(new_id != string.Empty) new_id += "_";
          else if(new_node is INodeCharacter) new_id = "NPC_";
          else if(new_node is INodeGroup) new_id = "GROUP_";
          
          int counter = 1;
          // Finds the lowest free number: with Q_1 and Q_2 taken, counter stops at 3.
          for(;match_ids.ContainsKey(new_id + counter);counter++);

          // Characters and groups store only the number in IID, although the check above used the
          // prefixed form.
          if(new_node is INodeCharacter || new_node is INodeGroup)
            new_node.IID = counter.ToString();
          else
            new_node.IID = new_id + counter;
        }

        if(new_name != null)
        {
          if(new_name != string.Empty) new_name += " ";

          int counter = 1;
          // With "New Quest 1" already present, the name becomes "New Quest 2".
          for(;match_names.ContainsKey(new_name + counter);counter++);

          new_node.Name = new_name + counter;
        }
      }

      TreeNodeEx node;

      if(new_node is NodeQuestDialogText)
      {
        // An index of -1 means after the last child; it is turned into that position here so the
        // neighbours can be found.
        if(index == -1) index = parent.TreeNodes.Count;

        INodeQuestDialogText prev_node = null;
        if(index > 0)
        {
          prev_node = parent.TreeNodes[index - 1] as INodeQuestDialogText;
        }
        INodeQuestDialogText next_node = null;
        if(index < parent.TreeNodes.Count)
        {
          next_node = parent.TreeNodes[index] as INodeQuestDialogText;
        }

        // A quest dialog text takes its Type from the text right before it.
        if(prev_node != null) (new_node as NodeQuestDialogText).Type = prev_node.Type;
      }
      else if(new_node is INodeDialogText)
      {
        if(index == -1) index = parent.TreeNodes.Count;

        INodeDialogText prev_node = null;
        INodeDialogText next_node = null;

        if(index > 0)
        {
          prev_node = parent.TreeNodes[index - 1] as INodeDialogText;
        }
        if(index < parent.TreeNodes.Count)
        {
          next_node = parent.TreeNodes[index] as INodeDialogText;
        }

        if(prev_node != null && prev_node.IID != null)
        {
          // When the previous text has exactly one successor and it is the next text, the new text
          // is placed between them: previous points to the new one and the new one points to next.
          if(next_node != null && next_node.IID != null
            && prev_node.NextIIDs != null && prev_node.NextIIDs.Length == 1
            && prev_node.NextIIDs[0] == next_node.IID)
          {
            prev_node.NextIIDs = new string[]{new_node.IID};
            (new_node as INodeDialogText).NextIIDs = new string[]{next_node.IID};
            // Flags are copied only when both neighbours have the same flags.
            if(prev_node.Flags == next_node.Flags)
              (new_node as INodeDialogText).Flags = prev_node.Flags;
          }
          // A previous text with no successor is made to point to the new text, and its flags are
          // copied.
          if(prev_node.NextIIDs == null || prev_node.NextIIDs.Length == 0)
          {
            prev_node.NextIIDs = new string[] {new_node.IID};
            (new_node as INodeDialogText).Flags = prev_node.Flags;
          }
        }
      }
      
      {
        node = TreeNodeEx.CreateFrom(new_node);

        // The node is added to the tree only at this point, after its ID, name and dialog links
        // are set.
        node.SetParent(parent, index, false);

        return (node);
      }
    }

    private void tree_BeforeExpand (object sender, TreeViewCancelEventArgs e)
    {
      TreeNodePrivateFolder pf = e.Node as TreeNodePrivateFolder;
      TreeNodeSharedFolder sf = e.Node as TreeNodeSharedFolder;

      if(pf != null)
      {
        // Owners are compared to the current user ignoring case and only on the first 20
        // characters, so names that match in those 20 characters count as equal.
        string owner = pf.Owner.ToLower();
        string user = WhizzEditMain.UserName.ToLower();
        if(owner.Length > 20) owner = owner.Substring(0, 20);
        if(user.Length > 20) user = user.Substring(0, 20);
        if(owner != user)
        {
          // Opening another user's private folder needs confirmation; choosing No cancels the
          // expand.
          if(MessageBox.Show("Expand read-only private folder: '" + pf.Name + "'?", "WhizzEdit", MessageBoxButtons.YesNo) == DialogResult.No)
          {
            e.Cancel = true;
            return;
          }

          // Every descendant with the key "Node" is marked read-only before it becomes visible.
          foreach(TreeNodeEx node in (pf as TreeNode).Nodes.Find("Node", true))
          {
            node.ReadOnly = true;
          }
        }
      }
      else if(sf != null)
      {
        // A shared folder opens for editing only when the current user holds its lock; otherwise
        // the user confirms and its nodes are marked read-only.
        if(sf.LockedBy != WhizzEditMain.UserName)
        {
          if(MessageBox.Show("Expand read-only shared folder: '" + sf.Name + "'?", "WhizzEdit", MessageBoxButtons.YesNo) == DialogResult.No)
          {
            e.Cancel = true;
            return;
          }

          foreach(TreeNodeEx node in (sf as TreeNode).Nodes.Find("Node", true))
          {
            node.ReadOnly = true;
          }
        }
      }
    }

    #endregion
  }
}
