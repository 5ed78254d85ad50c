/*
 * Serializable random-talk item carrying dialog text, a lector, a sound file IID and a parent. The
 * parent and lector are stored only as ID strings and are wrapped into new by-ID references on
 * each read. The text keeps its text ID and TIID, so Translate round-trips all three parts.
 */
using System;

using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Helpers;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data {
	[Serializable]
	public class NodeRandomTalkText : NodeRandomTalkItem, INodeDialogText {
		
		private String parent;
		
		private String tid;
		
		private String tiid;
		
		private String text;
		
		private String lector;
		
		private String sound_file_iid;
		
		public override String SoundFileIID {
			get {
				return this.sound_file_iid;
			}
			set {
				this.sound_file_iid = value;
			}
		}
		
		public override INodeRef<INodeLector> Lector {
			get {
				return new NodeRefByID<INodeLector>(this.lector);
			}
			set {
				this.lector = Misc.Ref2ID(value);
			}
		}
		
		public TextValue Translate {
			get {
				return new TextValue(this.ID, this.text, this.tid, this.tiid);
			}
			set {
				this.tid = value.TID;
				this.tiid = value.TIID;
				this.text = value.Text;
			}
		}
		
		public override INodeRef Parent {
			get {
				return new NodeRefByID<INode>(this.parent);
			}
			set {
				this.parent = Misc.Ref2ID(value);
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
		/// <summary>
		/// Starts as the empty string rather than null.
		/// </summary>
		String iid = "";

	}
}
