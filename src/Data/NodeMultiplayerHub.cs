/*
 * Serializable data node for a multiplayer map hub, holding a name, a map type, a sector list and
 * translatable text. Sectors are checked one by one through Misc.CheckSector when set. Hub always
 * points to this node's own ID. Translate packs ID, text and tid into a TextValue and unpacks them
 * on set.
 */
using System;

using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{

    [Serializable]
    public class NodeMultiplayerHub : Node, INodeMultiplayerHub, INodeText
    {

        #region Fields (7)

        private string name;
        private string tid;
        private string text;

        private string[] sectors;

        private MultiplayerMapType type;

        #endregion Fields

        #region Constructors (2)

        public NodeMultiplayerHub()
        {
        }

        public NodeMultiplayerHub(string iid)
        {
            this.iid = iid;
        }

        #endregion Constructors

        #region Properties (9)

        public MultiplayerMapType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public string[] Sectors
        {
            get { return this.sectors; }
            // Array.ConvertAll rejects a null array, so Sectors cannot be set to null.
            set { this.sectors = Array.ConvertAll<string, string>(value, new Converter<string, string>(Misc.CheckSector)); }
        }

        public INodeRef<INodeMultiplayerHub> Hub
        {
            get { return new NodeRefByID<INodeMultiplayerHub>(this.ID); }
            // A hub refers only to itself, so Hub cannot be set.
            set { throw new NotSupportedException(); }
        }

        public TextValue Translate
        {
            get { return new TextValue(ID,text, tid, null); }
            // Local links are refused. Otherwise only TID and Text are kept; the incoming ID and
            // the fourth TextValue part are not stored.
            set { if (value.IsLocalLink) { throw new NotSupportedException(); } tid = value.TID; text = value.Text; }
        }

        /// <summary>
        /// IID is "Map" unless the iid constructor sets it.
        /// </summary>
        string iid = "Map";

        public override string IID
        {
            get { return iid; }
            set { iid = value; }
        }

        public override string Name
        {
            get { return name; }
            set { name = value; }
        }

        #endregion

    }

}
