/*
 * Wraps a node lector for a list of recordings, passing through its ID, Name and game ID. It adds
 * a print flag and a comment that are kept only here.
 */
using System;
using WhizzEdit.Data;

namespace WhizzEdit.Forms.Data {
	class RecordingsLector {
		bool print;
		INodeLector data_lector;
		/// <summary>
		/// Starts empty and changes only through SetComment.
		/// </summary>
		string comment = String.Empty;

		public RecordingsLector(INodeLector lector) {
			data_lector = lector;
		}

		public bool Print {
			get { return print; }
			set { print = value; }
		}

		public string ID {
			get { return data_lector.ID; }
		}

		public string Name {
			get { return data_lector.Name; }
		}

		public int GID {
			get { return data_lector.GameID; }
		}

		public string Comment {
			get { return comment; }
		}

		public void SetComment(string comment) {
			this.comment = comment;
		}
	}
}
