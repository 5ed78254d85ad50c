/*
 * Holds one character's editable data in serializable fields. References are kept as plain ID
 * strings and turned into reference wrappers on every read. The public ID is derived as "NPC_"
 * plus IID, and IID is normalised through int.Parse when written. Experience is stored as two
 * fields but exposed as one CustomizableValue pair, and the translation is exposed as a TextValue
 * built from the stored text and TID.
 */
using System;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
    [Serializable]
    public class NodeCharacter : Node, INodeCharacter
    {
        /// <summary>
        /// Starts empty, so ID is "NPC_" until an IID is assigned.
        /// </summary>
        private string iid = "";
        private string name;
        private string tid;
        private string text;
        private string marker;
        private string sector;
        private AngleType angle;
        /// <summary>
        /// Default experience type; exp_level is read and written only together with it, as the
        /// pair in ExpLevel.
        /// </summary>
        private ExpType exp = ExpType.SMALL;
        private bool random_stuff;
        /// <summary>
        /// Stored as object IDs; the Objects property converts to and from reference wrappers.
        /// </summary>
        private string[] objects;
        private string lector;
        private string party;
        private string guild;
        private int exp_level;
        private bool remove_from_map;
        private string create_string;
        private int rumors_dialog;
        private string notes;

        public INodeRef<INodeLector> Lector
        {
            get
            {
                // A new wrapper is built on every get, so changes to the returned object do not
                // reach this field; assign the property to change it.
                return new NodeRefByID<INodeLector>(this.lector);
            }
            set
            {
                this.lector = Misc.Ref2ID(value);
            }
        }

        public INodeRef<INodeParty> Party
        {
            get
            {
                return new NodeRefByID<INodeParty>(this.party);
            }
            set
            {
                this.party = Misc.Ref2ID(value);
            }
        }

        public INodeRef<INodeGuild> Guild
        {
            get
            {
                return new NodeRefByID<INodeGuild>(this.guild);
            }
            set
            {
                this.guild = Misc.Ref2ID(value);
            }
        }

        public CustomizableValue<ExpType, int> ExpLevel
        {
            get
            {
                // Returned as a new pair each time; the setter splits it back into the two fields.
                return new CustomizableValue<ExpType, int>(this.exp, this.exp_level);
            }
            set
            {
                this.exp = value.Value;
                this.exp_level = value.CustomValue;
            }
        }

        public AngleType Angle
        {
            get
            {
                return this.angle;
            }
            set
            {
                this.angle = value;
            }
        }

        public bool RemoveFromMap
        {
            get
            {
                return this.remove_from_map;
            }
            set
            {
                this.remove_from_map = value;
            }
        }

        public string Notes
        {
            get
            {
                return this.notes;
            }
            set
            {
                this.notes = value;
            }
        }

        public TextValue Translate
        {
            get
            {
                return new TextValue(this.ID, this.text, this.tid, null);
            }
            set
            {
                // Local links cannot be held in these fields, so they are rejected with
                // NotSupportedException.
                if (value.IsLocalLink)
                    throw (new NotSupportedException());
                this.tid = value.TID;
                this.text = value.Text;
            }
        }

        public string Marker
        {
            get
            {
                return this.marker;
            }
            set
            {
                this.marker = value;
            }
        }

        public string Sector
        {
            get
            {
                return this.sector;
            }
            set
            {
                // Stores the value returned by Misc.CheckSector rather than the value as given.
                this.sector = Misc.CheckSector(value);
            }
        }

        public bool RandomStuff
        {
            get
            {
                return this.random_stuff;
            }
            set
            {
                this.random_stuff = value;
            }
        }

        public INodeRef<INodeObject>[] Objects
        {
            get
            {
                return NodeRefByID<INodeObject>.FromIDsArray(this.objects, false);
            }
            set
            {
                this.objects = NodeRefByID<INodeObject>.ToIDsArray(value, true);
            }
        }

        public override string ID
        {
            get
            {
                // For IID "42" this returns "NPC_42".
                return "NPC_" + this.IID;
            }
        }

        public override string IID
        {
            get
            {
                return this.iid;
            }
            set
            {
                // Round-trips through int.Parse, so "007" is stored as "7". A null value throws
                // ArgumentNullException, non-numeric text throws FormatException, and values
                // outside int range throw OverflowException.
                this.iid = int.Parse(value).ToString();
            }
        }

        public override string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string CreateString
        {
            get
            {
                return this.create_string;
            }
            set
            {
                this.create_string = value;
            }
        }

        public int RumorsDialog
        {
            get
            {
                return this.rumors_dialog;
            }
            set
            {
                this.rumors_dialog = value;
            }
        }
    }
}
