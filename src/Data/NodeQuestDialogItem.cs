/*
 * Builds identifiers and successor links for quest dialog items from a few stored values. Each
 * item's Type selects, through static switch tables, a fixed base IID prefix, a group and a set of
 * event flags. IID joins that base with the SubIID a subclass stores, and ID puts the parent's ID
 * in front. NextIIDs picks one of four routines by NextType: they either increment the last
 * numeric segment of SubIID, fork it into two branches, step back out of a branch, or list the
 * first items of another group. NextIIDs and QuestFlags are computed only; their setters throw
 * NotSupportedException.
 */
using System;
using System.Text;

using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
  /// <summary>
  /// Concrete subclasses supply storage for the abstract members (Type, SubIID, NextType, lector,
  /// cameras, animation, sound and Parent). Everything else here is derived from them, so changing
  /// Type or SubIID changes IID, ID, Name, flags and successors together.
  /// </summary>
  [Serializable]
  public abstract class NodeQuestDialogItem : Node, INodeQuestDialogItem
  {
    /// <summary>
    /// Null for Unknown and for any type not listed in GetBaseIID. That null then makes IID, ID and
    /// NextIIDs null as well.
    /// </summary>
    public virtual string           BaseIID
    {
      get
      {
        return
          GetBaseIID(Type);
      }
    }

    public abstract string          SubIID
    {
      get;
      set;
    }

    /// <summary>
    /// Integer view of QuestFlags. The setter casts the value and assigns it to QuestFlags, whose
    /// setter in this class throws, so writing Flags fails unless a subclass overrides QuestFlags.
    /// </summary>
    public virtual int              Flags
    {
      get
      {
        return
          (int)QuestFlags;
      }
      set
      {
        QuestFlags =
          (QuestDialogEventFlags)value;
      }
    }

    public abstract QuestDialogItemType                 Type
    {
      get;
      set;
    }

    public abstract QuestDialogItemNextType             NextType
    {
      get;
      set;
    }

    /// <summary>
    /// Successor IIDs of this item. A null result means no successor could be computed; an empty
    /// array means the item has no successor.
    /// </summary>
    public virtual  string[]        NextIIDs
    {
      get
      {
        // Every successor string is built on BaseIID, so without it nothing can be formed.
        if(BaseIID==null)
          return null;

        switch(NextType)
        {
          case(QuestDialogItemNextType.Next):
            return
              GetNextNextIIDs();

          case(QuestDialogItemNextType.Split):
            return
              GetSplitNextIIDs();

          case(QuestDialogItemNextType.Continue):
            return
              GetContinueNextIIDs();

          case(QuestDialogItemNextType.End):
            return
              GetEndNextIIDs();

          // None yields an empty array rather than null, which keeps "no successor" distinct from
          // "cannot compute".
          case(QuestDialogItemNextType.None):
            return
              new string[0];

          default:
            return
              null;
        }
      }

      set
      {
        // Successors are always computed from Type, SubIID and NextType, so they cannot be
        // assigned.
        throw
          new NotSupportedException();
      }
    }

    public abstract QuestDialogItemLectorType           LectorType
    {
      get;
      set;
    }

    public abstract INodeRef<INodeLector>               Lector
    {
      get;
      set;
    }

    public abstract int[]           Cameras
    {
      get;
      set;
    }

    public abstract int             Anim
    {
      get;
      set;
    }

    public abstract string          SoundFileIID
    {
      get;
      set;
    }

    public abstract INodeRef        Parent
    {
      get;
      set;
    }

    /// <summary>
    /// Splits SubIID at underscores into everything before the last underscore and the final
    /// segment. For example, "3.A_2" gives base_iid "3.A" and top_sub_iid "2", and returns true. A
    /// SubIID with no underscore returns false with base_iid set to the whole SubIID and
    /// top_sub_iid null. A null SubIID returns false with both outputs null.
    /// </summary>
    private bool                    TryGetTopSubIID(out string base_iid, out string top_sub_iid)
    {
      if(SubIID==null)
      {
        base_iid    =
        top_sub_iid =
          null;

        return
          false;
      }

      string[]  parts =
        SubIID.Split(new char[] { '_' });

      // A non-null SubIID without an underscore splits into a single part, so there is no separate
      // top segment.
      if(parts.Length==0 || parts.Length==1)
      {
        base_iid    =
          SubIID;

        top_sub_iid =
          null;

        return
          false;
      }

      StringBuilder   builder =
        new StringBuilder();

      // Rejoins every part except the last with the underscores the split removed, so a
      // multi-level prefix such as "5.A_2.B" survives intact.
      for(int part=0; part<parts.Length - 1; part++)
      {
        if(part>0)
          builder.Append('_');

        builder.Append(parts[part]);
      }

      base_iid    =
        builder.ToString();

      top_sub_iid =
        parts[parts.Length - 1];

      return
        true;
    }

    /// <summary>
    /// Builds the single successor by adding one to the last numeric segment of SubIID. With
    /// BaseIID "M.I1", SubIID "4" has no underscore, so the whole of "4" is the number and the
    /// result is "M.I1_5". SubIID "3.A_2" splits into "3.A" and "2" and gives "M.I1_3.A_3". A null
    /// SubIID, or a last segment that is not an integer, yields null.
    /// </summary>
    private string[]                GetNextNextIIDs()
    {
      string    base_iid;
      string    top_sub_iid;
      int       top_sub_iid_number;

      // With no underscore, the whole SubIID is treated as the numeric segment and there is no
      // prefix to keep.
      if(!TryGetTopSubIID(out base_iid, out top_sub_iid))
      {
        if(base_iid==null)
          return
            null;

        top_sub_iid =
          base_iid;

        base_iid    =
          null;
      }

      // A non-numeric last segment, such as the "A" in a SubIID of "A", leaves no number to
      // increment.
      if(!Int32.TryParse(top_sub_iid, out top_sub_iid_number))
        return
          null;
    
      int     top_sub_iid_number_p1 =
        top_sub_iid_number + 1;

      if(base_iid==null)
        return
          new string[] { BaseIID + "_" + top_sub_iid_number_p1.ToString() };
      else
        return
          new string[] { BaseIID + "_" + base_iid + '_' + top_sub_iid_number_p1 };
    }

    /// <summary>
    /// Forks after the next step into two branches, each starting at 1. With BaseIID "M.I1" and
    /// SubIID "4", the next IID is "M.I1_5", so the result is "M.I1_5.A_1" and "M.I1_5.B_1". It
    /// inherits null from GetNextNextIIDs.
    /// </summary>
    private string[]                GetSplitNextIIDs()
    {
      string[]      next_iids =
        GetNextNextIIDs();

      if(next_iids == null || next_iids.Length == 0)
        return
          null;

      return
        new string[] { next_iids[0] + ".A_1", next_iids[0] + ".B_1" };
    }

    /// <summary>
    /// Leaves a branch and resumes the main numbering one step after the fork. SubIID "5.A_3"
    /// splits to base "5.A"; the trailing ".A" is cut to "5", and the result is BaseIID + "_6". The
    /// Try result is ignored, so a SubIID without underscores, such as "5.A", is treated as the
    /// prefix itself and also gives "_6". A nested branch such as "5.A_2.B_1" strips to "5.A_2",
    /// which fails to parse and yields null.
    /// </summary>
    private string[]                GetContinueNextIIDs()
    {
      string    base_iid;
      string    top_sub_iid;

      TryGetTopSubIID(out base_iid, out top_sub_iid);
      // Requires the prefix to end in a dot followed by exactly one character, the branch letter
      // added by GetSplitNextIIDs.
      if(base_iid==null || base_iid.Length<2 || base_iid[base_iid.Length - 2]!='.')
        return
          null;

      base_iid =
        base_iid.Substring(0, base_iid.Length - 2);

      int       iid_number;
      if(!Int32.TryParse(base_iid, out iid_number))
        return
          null;

      int       iid_number_p1 =
        iid_number + 1;

      return
        new string[] { BaseIID + "_" + iid_number_p1 };
    }

    /// <summary>
    /// Chooses how the conversation continues after the last item of a group, based only on Type.
    /// An empty array ends the dialog, and Unknown or unlisted types give null. The other greetings
    /// and take/solve answers point to the first items of the QuestTake, QuestSolve or Main group.
    /// Main info items list all Main first items with their own entry marked.
    /// </summary>
    private string[]                GetEndNextIIDs()
    {
      switch(Type)
      {
        case(QuestDialogItemType.Unknown):
          return
            null;

        case(QuestDialogItemType.Greetings_LowReputation):
          return
            new string[0];

        case(QuestDialogItemType.Greetings_FirstTime):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.QuestTake);

        case(QuestDialogItemType.Greetings_ActiveStartFirstTime):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.Main);

        case(QuestDialogItemType.Greetings_QuestNotTaken):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.QuestTake);

        case(QuestDialogItemType.Greetings_QuestTaken):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.QuestSolve);

        case(QuestDialogItemType.Greetings_ActiveEndQuestNotSolved):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.Main);

        case(QuestDialogItemType.Greetings_ActiveEndQuestSolved):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.Main);

        case(QuestDialogItemType.Greetings_QuestClosed):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.Main);

        case(QuestDialogItemType.Greetings_QuestFailed):
          return
            new string[0];

        case(QuestDialogItemType.QuestTake_TakeNow):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.Main);

        case(QuestDialogItemType.QuestTake_No):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.Main);

        case(QuestDialogItemType.QuestTake_CloseNow):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.Main);

        case(QuestDialogItemType.QuestTake_FightNow):
          return
            new string[0];

        case(QuestDialogItemType.QuestSolve_CloseNow):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.Main);

        case(QuestDialogItemType.QuestSolve_No):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.Main);

        case(QuestDialogItemType.QuestSolve_Lie):
          return
            GetFirstIIDsFrom(QuestDialogItemGroupType.Main);

        case(QuestDialogItemType.QuestSolve_FightNow):
          return
            new string[0];

        case(QuestDialogItemType.Main_Info1):
          return
            GetEndNextIIDsForMain(QuestDialogItemType.Main_Info1);

        case(QuestDialogItemType.Main_Info2):
          return
            GetEndNextIIDsForMain(QuestDialogItemType.Main_Info2);

        case(QuestDialogItemType.Main_Info3):
          return
            GetEndNextIIDsForMain(QuestDialogItemType.Main_Info3);

        case(QuestDialogItemType.Main_Info4):
          return
            GetEndNextIIDsForMain(QuestDialogItemType.Main_Info4);

        case(QuestDialogItemType.Main_Bye):
          return
            new string[0];

        case(QuestDialogItemType.Main_FightNow):
          return
            new string[0];

        default:
          return
            null;
      }
    }
    
    /// <summary>
    /// Fixed prefix per type. The part before the first dot matches the group given by
    /// GetGroupType: "0" for greetings, "1" for quest take, "2" for quest solve and "M" for main.
    /// Any new QuestDialogItemType must be added here and also in GetAllTypesFrom, GetGroupType,
    /// QuestFlags and GetEndNextIIDs.
    /// </summary>
    public static string                        GetBaseIID(QuestDialogItemType type)
    {
      switch(type)
      {
        case(QuestDialogItemType.Unknown):
          return
            null;

        case(QuestDialogItemType.Greetings_LowReputation):
          return
            "0.LR";

        case(QuestDialogItemType.Greetings_FirstTime):
          return
            "0.FT";

        case(QuestDialogItemType.Greetings_ActiveStartFirstTime):
          return
            "0.FT.AS";

        case(QuestDialogItemType.Greetings_QuestNotTaken):
          return
            "0.QNT";

        case(QuestDialogItemType.Greetings_QuestTaken):
          return
            "0.QT";

        case(QuestDialogItemType.Greetings_ActiveEndQuestNotSolved):
          return
            "0.QNS.AE";

        case(QuestDialogItemType.Greetings_ActiveEndQuestSolved):
          return
            "0.QS.AE";

        case(QuestDialogItemType.Greetings_QuestClosed):
          return
            "0.QC";

        case(QuestDialogItemType.Greetings_QuestFailed):
          return
            "0.QF";

        case(QuestDialogItemType.QuestTake_TakeNow):
          return
            "1.TAKE";

        case(QuestDialogItemType.QuestTake_No):
          return
            "1.NO";

        case(QuestDialogItemType.QuestTake_CloseNow):
          return
            "1.CLOSE";

        case(QuestDialogItemType.QuestTake_FightNow):
          return
            "1.FIGHT";

        case(QuestDialogItemType.QuestSolve_CloseNow):
          return
            "2.CLOSE";

        case(QuestDialogItemType.QuestSolve_No):
          return
            "2.NO";

        case(QuestDialogItemType.QuestSolve_Lie):
          return
            "2.LIE";

        case(QuestDialogItemType.QuestSolve_FightNow):
          return
            "2.FIGHT";

        case(QuestDialogItemType.Main_Info1):
          return
            "M.I1";

        case(QuestDialogItemType.Main_Info2):
          return
            "M.I2";

        case(QuestDialogItemType.Main_Info3):
          return
            "M.I3";

        case(QuestDialogItemType.Main_Info4):
          return
            "M.I4";

        case(QuestDialogItemType.Main_Bye):
          return
            "M.BYE";

        case(QuestDialogItemType.Main_FightNow):
          return
            "M.FIGHT";

        default:
          return
            null;
      }
    }

    /// <summary>
    /// Returns a new array on each call, so callers may modify it. Its order sets the order of
    /// entries produced by GetFirstIIDsFrom and GetEndNextIIDsForMain. Unknown or unlisted groups
    /// give an empty array, not null.
    /// </summary>
    public static QuestDialogItemType[]         GetAllTypesFrom(QuestDialogItemGroupType group_type)
    {
      switch(group_type)
      {
        case(QuestDialogItemGroupType.Unknown):
          return
            new QuestDialogItemType[0];

        case(QuestDialogItemGroupType.Greetings):
          return
            new QuestDialogItemType[]
            {
              QuestDialogItemType.Greetings_LowReputation,
              QuestDialogItemType.Greetings_FirstTime,
              QuestDialogItemType.Greetings_ActiveStartFirstTime,
              QuestDialogItemType.Greetings_QuestNotTaken,
              QuestDialogItemType.Greetings_QuestTaken,
              QuestDialogItemType.Greetings_ActiveEndQuestNotSolved,
              QuestDialogItemType.Greetings_ActiveEndQuestSolved,
              QuestDialogItemType.Greetings_QuestClosed,
              QuestDialogItemType.Greetings_QuestFailed
            };

        case(QuestDialogItemGroupType.QuestTake):
          return
            new QuestDialogItemType[]
            {
              QuestDialogItemType.QuestTake_TakeNow,
              QuestDialogItemType.QuestTake_No,
              QuestDialogItemType.QuestTake_CloseNow,
              QuestDialogItemType.QuestTake_FightNow
            };

        case(QuestDialogItemGroupType.QuestSolve):
          return
            new QuestDialogItemType[]
            {
              QuestDialogItemType.QuestSolve_CloseNow,
              QuestDialogItemType.QuestSolve_No,
              QuestDialogItemType.QuestSolve_Lie,
              QuestDialogItemType.QuestSolve_FightNow
            };

        case(QuestDialogItemGroupType.Main):
          return
            new QuestDialogItemType[]
            {
              QuestDialogItemType.Main_Info1,
              QuestDialogItemType.Main_Info2,
              QuestDialogItemType.Main_Info3,
              QuestDialogItemType.Main_Info4,
              QuestDialogItemType.Main_Bye,
              QuestDialogItemType.Main_FightNow
            };

        default:
          return
            new QuestDialogItemType[0];
      }
    }

    /// <summary>
    /// Inverse of GetAllTypesFrom: each type listed there maps back to the group whose array
    /// contains it, and anything else maps to Unknown.
    /// </summary>
    public static QuestDialogItemGroupType      GetGroupType(QuestDialogItemType item_type)
    {
      switch(item_type)
      {
        case(QuestDialogItemType.Unknown):
          return
            QuestDialogItemGroupType.Unknown;

        case(QuestDialogItemType.Greetings_LowReputation):
          return
            QuestDialogItemGroupType.Greetings;

        case(QuestDialogItemType.Greetings_FirstTime):
          return
            QuestDialogItemGroupType.Greetings;

        case(QuestDialogItemType.Greetings_ActiveStartFirstTime):
          return
            QuestDialogItemGroupType.Greetings;

        case(QuestDialogItemType.Greetings_QuestNotTaken):
          return
            QuestDialogItemGroupType.Greetings;

        case(QuestDialogItemType.Greetings_QuestTaken):
          return
            QuestDialogItemGroupType.Greetings;

        case(QuestDialogItemType.Greetings_ActiveEndQuestNotSolved):
          return
            QuestDialogItemGroupType.Greetings;

        case(QuestDialogItemType.Greetings_ActiveEndQuestSolved):
           return
            QuestDialogItemGroupType.Greetings;

        case(QuestDialogItemType.Greetings_QuestClosed):
          return
            QuestDialogItemGroupType.Greetings;

        case(QuestDialogItemType.Greetings_QuestFailed):
          return
            QuestDialogItemGroupType.Greetings;

        case(QuestDialogItemType.QuestTake_TakeNow):
          return
            QuestDialogItemGroupType.QuestTake;

        case(QuestDialogItemType.QuestTake_No):
          return
            QuestDialogItemGroupType.QuestTake;

        case(QuestDialogItemType.QuestTake_CloseNow):
          return
            QuestDialogItemGroupType.QuestTake;

        case(QuestDialogItemType.QuestTake_FightNow):
          return
            QuestDialogItemGroupType.QuestTake;

        case(QuestDialogItemType.QuestSolve_CloseNow):
          return
            QuestDialogItemGroupType.QuestSolve;

        case(QuestDialogItemType.QuestSolve_No):
          return
            QuestDialogItemGroupType.QuestSolve;

        case(QuestDialogItemType.QuestSolve_Lie):
          return
            QuestDialogItemGroupType.QuestSolve;

        case(QuestDialogItemType.QuestSolve_FightNow):
          return
            QuestDialogItemGroupType.QuestSolve;

        case(QuestDialogItemType.Main_Info1):
          return
            QuestDialogItemGroupType.Main;

        case(QuestDialogItemType.Main_Info2):
          return
            QuestDialogItemGroupType.Main;

        case(QuestDialogItemType.Main_Info3):
          return
            QuestDialogItemGroupType.Main;

        case(QuestDialogItemType.Main_Info4):
          return
            QuestDialogItemGroupType.Main;

        case(QuestDialogItemType.Main_Bye):
          return
            QuestDialogItemGroupType.Main;

        case(QuestDialogItemType.Main_FightNow):
          return
            QuestDialogItemGroupType.Main;

        default:
          return
            QuestDialogItemGroupType.Unknown;
      }
    }

    /// <summary>
    /// Prefixes "+" to the IID of the first item (SubIID "1") of each type in the group, without
    /// any parent ID. For QuestTake this gives "+1.TAKE_1", "+1.NO_1", "+1.CLOSE_1" and
    /// "+1.FIGHT_1". An empty group gives an empty array.
    /// </summary>
    public static string[]                      GetFirstIIDsFrom(QuestDialogItemGroupType group_type)
    {
      return
        Array.ConvertAll(GetAllTypesFrom(group_type), delegate(QuestDialogItemType type) { return "+" + GetBaseIID(type) + "_1"; });
    }

    /// <summary>
    /// Same list for the Main group, except the entry whose type equals disable_type gets "-"
    /// instead of "+". For Main_Info2 this gives "+M.I1_1", "-M.I2_1", "+M.I3_1", "+M.I4_1",
    /// "+M.BYE_1" and "+M.FIGHT_1".
    /// </summary>
    public static string[]                      GetEndNextIIDsForMain(QuestDialogItemType disable_type)
    {
      return
        Array.ConvertAll(GetAllTypesFrom(QuestDialogItemGroupType.Main), delegate(QuestDialogItemType type) { return(type == disable_type) ? "-" + GetBaseIID(type) + "_1" : "+" + GetBaseIID(type) + "_1"; });
    }

    /// <summary>
    /// Event flags raised by an item of this Type. Some types combine two flags with bitwise OR,
    /// and types that raise nothing return zero. Flags reads and writes through this property, so
    /// overriding it also changes Flags.
    /// </summary>
    public virtual QuestDialogEventFlags        QuestFlags
    {
      get
      {
        switch(Type)
        {
          case(QuestDialogItemType.Unknown):
            return
              0;

          case(QuestDialogItemType.Greetings_LowReputation):
            return
              QuestDialogEventFlags.eLowReputation;

          case(QuestDialogItemType.Greetings_FirstTime):
            return
              QuestDialogEventFlags.eFirstTime;

          case(QuestDialogItemType.Greetings_ActiveStartFirstTime):
            // An active start on first meeting both greets for the first time and takes the quest.
            return
              QuestDialogEventFlags.eFirstTime | QuestDialogEventFlags.eQuestTakeNow;

          case(QuestDialogItemType.Greetings_QuestNotTaken):
            return
              QuestDialogEventFlags.eQuestNotTaken;

          case(QuestDialogItemType.Greetings_QuestTaken):
            return
              QuestDialogEventFlags.eQuestTaken;

          case(QuestDialogItemType.Greetings_ActiveEndQuestNotSolved):
            return
              QuestDialogEventFlags.eQuestNotSolved;

          case(QuestDialogItemType.Greetings_ActiveEndQuestSolved):
            // Reuses the same pair of flags as QuestTake_CloseNow and QuestSolve_CloseNow.
            return
              QuestDialogEventFlags.eQuestSolved | QuestDialogEventFlags.eQuestCloseNow;

          case(QuestDialogItemType.Greetings_QuestClosed):
            return
              QuestDialogEventFlags.eQuestClosed;

          case(QuestDialogItemType.Greetings_QuestFailed):
            return
              QuestDialogEventFlags.eQuestFailed;


          case(QuestDialogItemType.QuestTake_TakeNow):
            return
              QuestDialogEventFlags.eQuestNotSolved | QuestDialogEventFlags.eQuestTakeNow;

          case(QuestDialogItemType.QuestTake_No):
            return
              (QuestDialogEventFlags)0;

          case(QuestDialogItemType.QuestTake_CloseNow):
            return
              QuestDialogEventFlags.eQuestSolved | QuestDialogEventFlags.eQuestCloseNow;

          case(QuestDialogItemType.QuestTake_FightNow):
            return
              QuestDialogEventFlags.eFightNow;


          case(QuestDialogItemType.QuestSolve_CloseNow):
            return
              QuestDialogEventFlags.eQuestSolved | QuestDialogEventFlags.eQuestCloseNow;

          case(QuestDialogItemType.QuestSolve_No):
            return
              QuestDialogEventFlags.eQuestNotSolved;

          case(QuestDialogItemType.QuestSolve_Lie):
            return
              QuestDialogEventFlags.eQuestSolved;

          case(QuestDialogItemType.QuestSolve_FightNow):
            return
              QuestDialogEventFlags.eQuestNotSolved | QuestDialogEventFlags.eFightNow;


          case(QuestDialogItemType.Main_Info1):
            return
              (QuestDialogEventFlags)0;

          case(QuestDialogItemType.Main_Info2):
            return
              (QuestDialogEventFlags)0;

          case(QuestDialogItemType.Main_Info3):
            return
              (QuestDialogEventFlags)0;

          case(QuestDialogItemType.Main_Info4):
            return
              (QuestDialogEventFlags)0;

          case(QuestDialogItemType.Main_Bye):
            return
              (QuestDialogEventFlags)0;

          case(QuestDialogItemType.Main_FightNow):
            return
              QuestDialogEventFlags.eFightNow;

          default:
            return
              (QuestDialogEventFlags)0;
        }
      }

      set
      {
        // Flags are fixed by Type, so they cannot be assigned here.
        throw
          new NotSupportedException();
      }
    }

    /// <summary>
    /// Full identifier: the parent's ID, an underscore, then IID. Parent must be non-null before
    /// this is read, since its ID is read without a check. A null parent ID or a null IID gives
    /// null.
    /// </summary>
    public override string          ID
    {
      get
      {
        if(Parent.ID==null || IID==null)
          return
            null;

        return
          Parent.ID + "_" + IID;
      }
    }

    /// <summary>
    /// BaseIID and SubIID joined by an underscore; for example, Main_Info1 with SubIID "3" gives
    /// "M.I1_3". Null when the type has no base or SubIID is unset.
    /// </summary>
    public override string          IID
    {
      get
      {
        if(BaseIID==null || SubIID==null)
          return
            null;

        return
          BaseIID + "_" + SubIID;
      }
    }

    /// <summary>
    /// Derived from Type on every read rather than stored, so renaming follows any change of Type.
    /// </summary>
    public override string          Name
    {
      get
      {
        return
          Misc.EnumToName(Type);
      }
    }
  }
}
