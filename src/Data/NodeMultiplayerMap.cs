/*
 * Serializable node holding a multiplayer map's name, type, sector list, hub reference and
 * translatable text. References and text are kept as plain strings. The hub is stored as an ID and
 * turned back into a new by-ID reference on each read. The text is stored as a text ID plus the
 * text value.
 */
using System;

using WhizzEdit.Data.Helpers;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data {
	[Serializable()]
	public class NodeMultiplayerMap : Node, INodeMultiplayerMap {
		
		private String name;
		
		private String tid;
		
		private String text;
		
		private String[] sectors;
		
		private String hub;
		
		/// <summary>
		/// Default used by the parameterless constructor; the other constructor replaces it.
		/// </summary>
		private String iid = "Map";
		
		private MultiplayerMapType type = MultiplayerMapType.Adventure;
		
		public NodeMultiplayerMap() {
		}
		
		public NodeMultiplayerMap(String iid) {
			this.iid = iid;
		}
		
		public MultiplayerMapType Type {
			get {
				return this.type;
			}
			set {
				this.type = value;
			}
		}
		
		public String[] Sectors {
			get {
				return this.sectors;
			}
			set {
				// Each sector goes through Misc.CheckSector on assignment, so the stored array is
				// a new, converted copy and not the caller's array.
				this.sectors = Array.ConvertAll<String, String>(value, new Converter<String, String>(Misc.CheckSector));
			}
		}
		
		public INodeRef<INodeMultiplayerHub> Hub {
			get {
				return new NodeRefByID<INodeMultiplayerHub>(this.hub);
			}
			set {
				this.hub = Misc.Ref2ID(value);
			}
		}
		
		public TextValue Translate {
			get {
				return new TextValue(this.ID, this.text, this.tid, null);
			}
			set {
				// Local-link text values are refused. Only the text ID and text are kept, so reads
				// rebuild the value with no TIID.
				if (value.IsLocalLink) {
					throw new NotSupportedException();
				}
				
				this.tid = value.TID;
				this.text = value.Text;
			}
		}
		
		public override String IID {
			get {
				return this.iid;
			}
			set {
				this.iid = value;
			}
		}
		
		public override String Name {
			get {
				return this.name;
			}
			set {
				this.name = value;
			}
		}
	}
}
