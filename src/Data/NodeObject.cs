using System;
using System.Xml.Serialization;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
    /// <summary>
    /// Describes all static objects (which can only have names and text).
    /// </summary>
    [Serializable]
    public class NodeObject : Node, INodeObject, INodeText
    {
        private string name;
        /// <summary>
        /// Every object defaults to the "ID" identifier until assigned another.
        /// </summary>
        private string iid = "ID";
        private string tid;
        private string text;

        /// <summary>
        /// Gets or sets the language string associated with this node.
        /// The text is directly transferred from the language file that is parsed by the extension.
        /// </summary>
        /// <value>An instance of the <see cref="TextValue"/> class.</value>
        /// <remarks>This class doesn't support linked values.</remarks>
        public TextValue Translate
        {
            get { return new TextValue(ID, text, tid, null); }
            // Local links are rejected; only the text id and text are stored, the ID is taken from
            // the node on read.
            set { if (value.IsLocalLink) throw new NotSupportedException(); tid = value.TID; text = value.Text; }
        }

        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        /// <value>The identifier string.</value>
        /// <remarks>By default, every object has ID identifier but some of them may have others.</remarks>
        public override string IID
        {
            get
            {
                return iid;
            }
            set
            {
                iid = value;
            }
        }


        /// <summary>
        /// Gets or sets the name of this node.
        /// </summary>
        /// <value>The string containing the name.</value>
        public override string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}
