/*
 * Defines a serializable abstract dialog item whose identity and links are all derived from two
 * abstract members, Type and SubIID. GetBaseIID maps each type to a fixed prefix. IID joins that
 * prefix and SubIID with "_", and ID puts the parent's ID in front in the same way. NextIIDs
 * returns a fixed successor list per type, and RumorsFlags computes event flags from the type and
 * the numeric value of SubIID; Flags exposes the same value as an int. The setters of the derived
 * members throw, so subclasses store only the abstract members.
 */
using System;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	[Serializable]
	public abstract class NodeRumorsDialogItem : Node, INodeRumorsDialogItem
	{
		#region INodeRumorsDialogItem Members

		public abstract string SubIID { get; set; }

		/// <summary>
		/// Null for any type that GetBaseIID does not map. That null then makes IID, ID and
		/// NextIIDs null as well.
		/// </summary>
		public virtual string BaseIID
		{
			get
			{
				return GetBaseIID(Type);
			}
		}

		public abstract RumorsDialogItemType Type { get; set; }

		/// <summary>
		/// The getter is an int cast of RumorsFlags. The setter forwards to the RumorsFlags setter,
		/// which throws NotSupportedException unless a subclass overrides it.
		/// </summary>
		public virtual int Flags
		{
			get
			{
				return (int)RumorsFlags;
			}
			set
			{
				RumorsFlags = (RumorsDialogEventFlags)value;
			}
		}

		/// <summary>
		/// Builds a new array on every call. The greetings list names each question, the shop and
		/// bye. Each rumor type returns that same list with its own question's "+" changed to "-".
		/// Each question type returns its rumor IIDs with suffixes 0 to 19. Bye returns an empty
		/// array, which is not the same as the null returned when BaseIID is null.
		/// </summary>
		public virtual string[] NextIIDs
		{
			get
			{
				if (BaseIID == null)
				{
					return null;
				}

				switch (Type)
				{
					case RumorsDialogItemType.Greetings:
						return new string[]
						{
							"+1.Q.A_1",
							"+1.Q.B_1",
							"+1.Q.C_1",
							"+1.Q.X1_1",
							"+1.Q.X2_1",
							"+1.SHOP_1",
							"1.BYE_1",
						};

					case RumorsDialogItemType.QuestionA:
						return new string[]
						{
							"2.R.A_0",
							"2.R.A_1",
							"2.R.A_2",
							"2.R.A_3",
							"2.R.A_4",
							"2.R.A_5",
							"2.R.A_6",
							"2.R.A_7",
							"2.R.A_8",
							"2.R.A_9",
							"2.R.A_10",
							"2.R.A_11",
							"2.R.A_12",
							"2.R.A_13",
							"2.R.A_14",
							"2.R.A_15",
							"2.R.A_16",
							"2.R.A_17",
							"2.R.A_18",
							"2.R.A_19",
						};

					case RumorsDialogItemType.QuestionB:
						return new string[]
						{
							"2.R.B_0",
							"2.R.B_1",
							"2.R.B_2",
							"2.R.B_3",
							"2.R.B_4",
							"2.R.B_5",
							"2.R.B_6",
							"2.R.B_7",
							"2.R.B_8",
							"2.R.B_9",
							"2.R.B_10",
							"2.R.B_11",
							"2.R.B_12",
							"2.R.B_13",
							"2.R.B_14",
							"2.R.B_15",
							"2.R.B_16",
							"2.R.B_17",
							"2.R.B_18",
							"2.R.B_19",
						};

					case RumorsDialogItemType.QuestionC:
						return new string[]
						{
							"2.R.C_0",
							"2.R.C_1",
							"2.R.C_2",
							"2.R.C_3",
							"2.R.C_4",
							"2.R.C_5",
							"2.R.C_6",
							"2.R.C_7",
							"2.R.C_8",
							"2.R.C_9",
							"2.R.C_10",
							"2.R.C_11",
							"2.R.C_12",
							"2.R.C_13",
							"2.R.C_14",
							"2.R.C_15",
							"2.R.C_16",
							"2.R.C_17",
							"2.R.C_18",
							"2.R.C_19",
						};

					case RumorsDialogItemType.QuestionX1:
						return new string[]
						{
							"2.R.X1_0",
							"2.R.X1_1",
							"2.R.X1_2",
							"2.R.X1_3",
							"2.R.X1_4",
							"2.R.X1_5",
							"2.R.X1_6",
							"2.R.X1_7",
							"2.R.X1_8",
							"2.R.X1_9",
							"2.R.X1_10",
							"2.R.X1_11",
							"2.R.X1_12",
							"2.R.X1_13",
							"2.R.X1_14",
							"2.R.X1_15",
							"2.R.X1_16",
							"2.R.X1_17",
							"2.R.X1_18",
							"2.R.X1_19",
						};

					case RumorsDialogItemType.QuestionX2:
						return new string[]
						{
							"2.R.X2_0",
							"2.R.X2_1",
							"2.R.X2_2",
							"2.R.X2_3",
							"2.R.X2_4",
							"2.R.X2_5",
							"2.R.X2_6",
							"2.R.X2_7",
							"2.R.X2_8",
							"2.R.X2_9",
							"2.R.X2_10",
							"2.R.X2_11",
							"2.R.X2_12",
							"2.R.X2_13",
							"2.R.X2_14",
							"2.R.X2_15",
							"2.R.X2_16",
							"2.R.X2_17",
							"2.R.X2_18",
							"2.R.X2_19",
						};

					case RumorsDialogItemType.RumorA:
						return new string[]
						{
							"-1.Q.A_1",
							"+1.Q.B_1",
							"+1.Q.C_1",
							"+1.Q.X1_1",
							"+1.Q.X2_1",
							"+1.SHOP_1",
							"1.BYE_1",
						};

					case RumorsDialogItemType.RumorB:
						return new string[]
						{
							"+1.Q.A_1",
							"-1.Q.B_1",
							"+1.Q.C_1",
							"+1.Q.X1_1",
							"+1.Q.X2_1",
							"+1.SHOP_1",
							"1.BYE_1",
						};

					case RumorsDialogItemType.RumorC:
						return new string[]
						{
							"+1.Q.A_1",
							"+1.Q.B_1",
							"-1.Q.C_1",
							"+1.Q.X1_1",
							"+1.Q.X2_1",
							"+1.SHOP_1",
							"1.BYE_1",
						};

					case RumorsDialogItemType.RumorX1:
						return new string[]
						{
							"+1.Q.A_1",
							"+1.Q.B_1",
							"+1.Q.C_1",
							"-1.Q.X1_1",
							"+1.Q.X2_1",
							"+1.SHOP_1",
							"1.BYE_1",
						};

					case RumorsDialogItemType.RumorX2:
						return new string[]
						{
							"+1.Q.A_1",
							"+1.Q.B_1",
							"+1.Q.C_1",
							"+1.Q.X1_1",
							"-1.Q.X2_1",
							"+1.SHOP_1",
							"1.BYE_1",
						};

					case RumorsDialogItemType.Bye:
						return new string[]
						{
						};

					// Only the exact SubIID strings "1" and "2" have successors. "1" leads to
					// SHOP_2, and "2" leads back to the question list with the shop entry marked
					// "-". Any other SubIID returns an empty array.
					case RumorsDialogItemType.Shop:
						if (SubIID == "1")
						{
							return new string[]
							{
								"1.SHOP_2",
							};
						}
						else if (SubIID == "2")
						{
							return new string[]
							{
								"+1.Q.A_1",
								"+1.Q.B_1",
								"+1.Q.C_1",
								"+1.Q.X1_1",
								"+1.Q.X2_1",
								"-1.SHOP_1",
								"1.BYE_1",
							};
						}
						else
						{
							return new string[]
							{
							};
						}

					default:
						return null;
				}
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// For example, QuestionA gives "1.Q.A", so an item with SubIID "3" has the IID "1.Q.A_3".
		/// Values not in the switch give null.
		/// </summary>
		public static string GetBaseIID(RumorsDialogItemType type)
		{
			switch (type)
			{
				case RumorsDialogItemType.Greetings: return "0.S";
				case RumorsDialogItemType.QuestionA: return "1.Q.A";
				case RumorsDialogItemType.QuestionB: return "1.Q.B";
				case RumorsDialogItemType.QuestionC: return "1.Q.C";
				case RumorsDialogItemType.QuestionX1: return "1.Q.X1";
				case RumorsDialogItemType.QuestionX2: return "1.Q.X2";
				case RumorsDialogItemType.Shop: return "1.SHOP";
				case RumorsDialogItemType.Bye: return "1.BYE";
				case RumorsDialogItemType.RumorA: return "2.R.A";
				case RumorsDialogItemType.RumorB: return "2.R.B";
				case RumorsDialogItemType.RumorC: return "2.R.C";
				case RumorsDialogItemType.RumorX1: return "2.R.X1";
				case RumorsDialogItemType.RumorX2: return "2.R.X2";
				default: return null;
			}
		}

		/// <summary>
		/// SubIID must parse as an integer from 1 to 8, or from 1 to 3 for Greetings; otherwise the
		/// result is eNone. Question types give fixed flags whatever the index is. RumorX1, RumorX2
		/// and Bye reach the default case and give eNone.
		/// </summary>
		public virtual RumorsDialogEventFlags RumorsFlags
		{
			get
			{
				int idx;

				if (SubIID == null || !int.TryParse(SubIID, out idx))
				{
					return RumorsDialogEventFlags.eNone;
				}

				if (idx < 1 || idx > 8)
				{
					return RumorsDialogEventFlags.eNone;
				}

				if (Type == RumorsDialogItemType.Greetings && idx > 3)
				{
					return RumorsDialogEventFlags.eNone;
				}

				// Converts the index to zero-based, so it can serve as a shift count and match the
				// shop cases 0 and 1.
				idx--;

				switch (Type)
				{
					// SubIID "2" becomes idx 1, which gives eStart1 shifted left by one bit.
					// SubIID "1" gives eStart1 itself.
					case RumorsDialogItemType.Greetings: return (RumorsDialogEventFlags)((uint)RumorsDialogEventFlags.eStart1 << idx);
					case RumorsDialogItemType.QuestionA: return RumorsDialogEventFlags.eHeroCommon;
					case RumorsDialogItemType.QuestionB: return RumorsDialogEventFlags.eHeroCommon;
					case RumorsDialogItemType.QuestionC: return RumorsDialogEventFlags.eHeroCommon;
					case RumorsDialogItemType.QuestionX1: return RumorsDialogEventFlags.eHeroCaseX1;
					case RumorsDialogItemType.QuestionX2: return RumorsDialogEventFlags.eHeroCaseX2;
					case RumorsDialogItemType.RumorA: return RumorsDialogEventFlags.eNone;
					case RumorsDialogItemType.RumorB: return RumorsDialogEventFlags.eNone;
					case RumorsDialogItemType.RumorC: return RumorsDialogEventFlags.eNone;
					case RumorsDialogItemType.Shop:
						// Shop SubIID "1" gives eShopNow and "2" gives eNoShop; a SubIID from 3 to
						// 8 gives eNone.
						if (idx == 0)
						{
							return RumorsDialogEventFlags.eShopNow;
						}
						else if (idx == 1)
						{
							return RumorsDialogEventFlags.eNoShop;
						}
						else
						{
							return RumorsDialogEventFlags.eNone;
						}

					default:
						return RumorsDialogEventFlags.eNone;
				}
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public abstract INodeRef<INodeLector> Lector { get; set; }

		public abstract int[] Cameras { get; set; }

		public abstract int Anim { get; set; }

		public abstract string SoundFileIID { get; set; }

		#endregion INodeRumorsDialogItem Members

		#region INodeParentDependent Members

		public abstract INodeRef Parent { get; set; }

		#endregion INodeParentDependent Members

		#region INode Members

		/// <summary>
		/// Null when either the parent's ID or this IID is null. For example, parent ID "P" and IID
		/// "1.Q.A_3" give "P_1.Q.A_3".
		/// </summary>
		public override string ID
		{
			get
			{
				if (Parent.ID == null || IID == null)
				{
					return null;
				}

				return string.Concat(Parent.ID, "_", IID);
			}
		}

		/// <summary>
		/// The result is null unless both the type prefix and SubIID are present.
		/// </summary>
		public override string IID
		{
			get
			{
				if (BaseIID == null || SubIID == null)
				{
					return null;
				}

				return string.Concat(BaseIID, "_", SubIID);
			}
		}

		/// <summary>
		/// The display name comes only from Type, so every item of the same type shows the same
		/// name whatever its SubIID is.
		/// </summary>
		public override string Name
		{
			get
			{
				return Misc.EnumToName(Type);
			}
		}

		#endregion INode Members
	}
}
