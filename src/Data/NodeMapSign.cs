/*
 * Serializable map sign data with an IID, a name and a game ID; the parameterless constructor
 * keeps the defaults "SIGN", "Map Sign" and -1.
 */
using System;

using WhizzEdit.Data.Types;
using WhizzEdit.Data.Interface;

namespace WhizzEdit.Data
{
    [Serializable]
    public class NodeMapSign : Node, INodeMapSign
    {
        private string iid = "SIGN";
        private string name = "Map Sign";
        private int game_id = -1;

        public NodeMapSign()
        {
            
        }
        public NodeMapSign(string iid, string name, int game_id)
        {
            this.iid = iid;
            this.name = name;
            this.game_id = game_id;
        }

        public int GameID { get { return game_id; } set { game_id = value; } }

        public override string IID { get { return iid; } set { iid = value; } }

        public override string Name { get { return name; } set { name = value; } }
    }
}
