/*
 * Holds a text's ID and text plus two optional link targets, tid and tiid.
 */
namespace WhizzEdit.Data.Types
{
	/// <remarks>This structure is immutable.</remarks>
	public struct TextValue
	{
		#region Members
		private string id, text, tid, tiid;
		#endregion

		public TextValue(string id, string text, string tid, string tiid)
		{
			this.id = id;
			this.text = text;
			this.tid = tid;
			this.tiid = tiid;
			// Empty link targets are stored as null, so IsLink and IsLocalLink treat "" the same
			// as a missing target.
			if( this.tid == string.Empty )
				this.tid = null;
			if( this.tiid == string.Empty )
				this.tiid = null;
		}

		public string ID { get { return id; } }

		public string Text { get { return text; } }

		public string TID { get { return tid; } }

		public string TIID { get { return tiid; } }

		public bool IsLink { get { return tid != null || tiid != null; } }

		public bool IsLocalLink { get { return tiid != null; } }
	}
}
