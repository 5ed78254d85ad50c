/*
 * Starts the editor application. Main first calls Initialize, which registers property-name
 * lookups, type-description providers and display names for enum values. It then reads
 * command-line switches into static settings and TreeViewPanel mode flags, installs a flat tool
 * strip renderer and visual styles, and runs the main form. The mode switches are checked in a
 * fixed order, so a later check overrides an earlier one whatever order the arguments came in. If
 * the form disposes itself while it is being built, Main returns without starting a message loop.
 */
using WhizzEdit.Components.Panels;
using WhizzEdit.Data;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Helpers;
using WhizzEdit.Data.Enums;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace WhizzEdit
{
	static class WhizzEditMain
	{
		/// <summary>
		/// Stays null unless --user-name supplies a value. While it is null, the UserName getter
		/// returns Environment.UserName instead.
		/// </summary>
		static string user_name = null;

		/// <summary>
		/// NaN means no font size was given or the given one failed to parse. Because NaN never
		/// equals itself, test it with float.IsNaN and not with ==.
		/// </summary>
		static float font_size = float.NaN;

		/// <summary>
		/// Stays null unless --make-localization-pack supplies two paths. That switch sets this
		/// field and save_file_name together, or sets neither.
		/// </summary>
		static string load_file_name = null;
		static string save_file_name = null;

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for dialogs, the clipboard and drag and
		/// drop.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Runs before any parsing or form creation, so the providers and enum names are in
			// place before MainForm is built.
			Initialize();

			// Custom user name
			int user_name_index = Array.IndexOf(args, "--user-name");
			// Array.IndexOf finds only the first exact, case-sensitive match. A switch given as
			// the last argument, with no value after it, is ignored: for args {"--user-name"} the
			// index is 0 and the length is 1, so the check fails.
			if (user_name_index != -1 && args.Length > user_name_index + 1)
			{
				// The next argument is taken as it is, even if it is itself a switch. For example,
				// "--user-name --master" sets the name to "--master", and master mode is still
				// switched on later, because IndexOf finds that argument too.
				UserName = args[user_name_index + 1];
			}

			// Custom font size
			int font_size_index = Array.IndexOf(args, "--font-size");
			if (font_size_index != -1 && args.Length > font_size_index + 1)
			{
				float parsed_font_size;
				// The en-us number format fixes '.' as the decimal separator whatever the system
				// locale is, so "12.5" parses as 12.5 even on a machine that uses a decimal comma.
				// If the parse fails, FontSize keeps its previous value.
				if (float.TryParse(args[font_size_index + 1], NumberStyles.Float, CultureInfo.GetCultureInfo("en-us").NumberFormat, out parsed_font_size))
					FontSize = parsed_font_size;
			}

			// Params for custom main panel
			int client_param_index = Array.IndexOf(args, "--client");
			// These three are plain flags that take no value.
			int master_param_index = Array.IndexOf(args, "--master");
			int translator_param_index = Array.IndexOf(args, "--translator");

			// If none of the three flags is present, MASTER and TRANSLATOR keep whatever values
			// TreeViewPanel already holds. Since translator is checked last, "--translator
			// --master" ends in translator mode.
			if (client_param_index != -1)
			{
				TreeViewPanel.MASTER = false;
				TreeViewPanel.TRANSLATOR = false;
			}

			if (master_param_index != -1)
			{
				TreeViewPanel.MASTER = true;
				TreeViewPanel.TRANSLATOR = false;
			}

			if (translator_param_index != -1)
			{
				TreeViewPanel.MASTER = false;
				TreeViewPanel.TRANSLATOR = true;
			}

			int mklp_index = Array.IndexOf(args, "--make-localization-pack");
			// Needs two arguments after the switch. "--make-localization-pack in" with nothing
			// after it is ignored entirely: no file names are set and the mode flags are not
			// touched.
			if (mklp_index != -1 && args.Length > mklp_index + 2)
			{
				LoadFileName = args[mklp_index + 1];
				SaveFileName = args[mklp_index + 2];

				// Applied after the three mode flags, so it overrides --translator and --client.
				// It also clears SUPER_CLIENT, which no other switch changes.
				TreeViewPanel.MASTER = true;
				TreeViewPanel.TRANSLATOR = false;
				TreeViewPanel.SUPER_CLIENT = false;
			}

			// Set globally before any form exists, so every tool strip created later draws with
			// this renderer.
			ToolStripManager.Renderer = new WizzEditRenderer();
			Application.EnableVisualStyles();
			// Windows Forms allows this call only before the first window is created, so it must
			// stay ahead of the MainForm constructor.
			Application.SetCompatibleTextRenderingDefault(false);
			MainForm form = new MainForm();
			// The constructor may end by disposing the form. Returning here skips Application.Run
			// for that form.
			if (form.IsDisposed)
				return;

			Application.Run(form);
		}

		/// <summary>
		/// Fills static registries that the UI reads later. It only assigns and adds, and it is
		/// called once from Main.
		/// </summary>
		static void Initialize()
		{
			// Each closed generic type has its own static field, so each pair of quest sub-node
			// interface and type enum needs its own assignment pointing at the matching helper.
			GetPropertiesHelper<INodeQuestAction, QuestActionType>.GetPropertiesNamesEx = QuestActionHelper.GetPropertiesNames;
			GetPropertiesHelper<INodeQuestFC, QuestFinishingConditionType>.GetPropertiesNamesEx = QuestFCHelper.GetPropertiesNames;
			GetPropertiesHelper<INodeQuestGiver, QuestGiverType>.GetPropertiesNamesEx = QuestGiverHelper.GetPropertiesNames;
			GetPropertiesHelper<INodeQuestReward, QuestRewardType>.GetPropertiesNamesEx = QuestRewardHelper.GetPropertiesNames;
			GetPropertiesHelper<INodeQuestAOQ, QuestActivationType>.GetPropertiesNamesEx = QuestAOQHelper.GetPropertiesNames;

			// One provider instance is shared by both CustomizableValue closed types. A type left
			// out of this list gets the default TypeDescriptor description.
			GenericsTypeDescriptionProvider customizable_value_provider = new GenericsTypeDescriptionProvider();
			TypeDescriptor.AddProvider(customizable_value_provider, typeof(CustomizableValue<ExpType, Int32>));
			TypeDescriptor.AddProvider(customizable_value_provider, typeof(CustomizableValue<QuantityType, Int32>));

			// This provider is built with the open generic NodeRefWrapper<>. It is registered
			// separately for each INodeRef<T> below, so a new node interface gets this handling
			// only if a matching line is added.
			GenericsTypeDescriptionProvider node_ref_provider = new GenericsTypeDescriptionProvider(typeof(NodeRefWrapper<>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeCharacter>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeContainer>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeDialog>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeEffect>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeEnemy>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeGroup>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeGuild>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeLector>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeLocation>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeMapSign>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeObject>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeParty>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeQuest>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeQuestDialog>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeMultiplayerHub>));
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef<INodeMultiplayerMap>));
			// The non-generic INodeRef is registered as well, alongside the generic forms.
			TypeDescriptor.AddProvider(node_ref_provider, typeof(INodeRef));

			// Misc.SetEnumName links each enum value to display text. Values not listed here are
			// not given a name by this method.
			Misc.SetEnumName(QuestFinishingConditionType.NONE, "Other");
			Misc.SetEnumName(QuestFinishingConditionType.FIND_TALK, "Find & Talk");
			Misc.SetEnumName(QuestFinishingConditionType.FIND_KILL, "Find & Kill");

			Misc.SetEnumName(QuestActivationType.NONE, "");

			Misc.SetEnumName(QuestActionType.NONE, "");
			Misc.SetEnumName(QuestActionType.NPC_GO, "Go");
			Misc.SetEnumName(QuestActionType.NPC_TELEPORT, "Teleport");
			Misc.SetEnumName(QuestActionType.NPC_CREATE, "Create Character");
			Misc.SetEnumName(QuestActionType.NPC_REMOVE, "Remove Character");
			Misc.SetEnumName(QuestActionType.NPC_KILL, "Kill");
			Misc.SetEnumName(QuestActionType.NPC_DIALOG, "Start Dialog");
			Misc.SetEnumName(QuestActionType.NPC_CHANGE_PARTY, "Change Party");
			Misc.SetEnumName(QuestActionType.OBJECT_CREATE, "Create Object");
			Misc.SetEnumName(QuestActionType.OBJECT_ADD, "Add Object");
			Misc.SetEnumName(QuestActionType.OBJECT_REMOVE, "Remove Object");
			Misc.SetEnumName(QuestActionType.ENEMY_CREATE, "Create Enemy");
			Misc.SetEnumName(QuestActionType.KILL_AREA_DELAYED, "Kill Area [Delayed]");
			Misc.SetEnumName(QuestActionType.HERO_TELEPORT_DELAYED, "Teleport Hero [Delayed]");

			Misc.SetEnumName(QuestRewardType.NONE, "");
			Misc.SetEnumName(QuestRewardType.GLD, "Gold");
			Misc.SetEnumName(QuestRewardType.REP, "Reputation");
			Misc.SetEnumName(QuestRewardType.EXP, "Experience");
			Misc.SetEnumName(QuestRewardType.SKL, "Skill Points");
			Misc.SetEnumName(QuestRewardType.ITM, "Item");
			Misc.SetEnumName(QuestRewardType.RND, "Random");
			Misc.SetEnumName(QuestRewardType.ACH, "Achievement");

			Misc.SetEnumName(QuestGiverTypeEx.BACK_TO_GIVER_MAP_SIGN, "Back To Giver (Map Sign)");

			Misc.SetEnumName(AngleType.NE, "NE");
			Misc.SetEnumName(AngleType.SE, "SE");
			Misc.SetEnumName(AngleType.SW, "SW");
			Misc.SetEnumName(AngleType.NW, "NW");

			Misc.SetEnumName(QuestGiverRemoveTime.NONE, "");

			// The display names carry stage prefixes that group the dialog items: 0 for Start, 1
			// for Quest Take, 2 for Quest Solve and M for Main.
			Misc.SetEnumName(QuestDialogItemType.Greetings_LowReputation, "0. Start: Low Reputation");
			Misc.SetEnumName(QuestDialogItemType.Greetings_FirstTime, "0. Start: First Time");
			Misc.SetEnumName(QuestDialogItemType.Greetings_ActiveStartFirstTime, "0. Start: First Time [AS]");
			Misc.SetEnumName(QuestDialogItemType.Greetings_QuestNotTaken, "0. Start: Quest Not Taken");
			Misc.SetEnumName(QuestDialogItemType.Greetings_QuestTaken, "0. Start: Quest Taken");
			Misc.SetEnumName(QuestDialogItemType.Greetings_ActiveEndQuestNotSolved, "0. Start: Quest Not Solved [AE]");
			Misc.SetEnumName(QuestDialogItemType.Greetings_ActiveEndQuestSolved, "0. Start: Quest Solved [AE]");
			Misc.SetEnumName(QuestDialogItemType.Greetings_QuestClosed, "0. Start: Quest Closed");
			Misc.SetEnumName(QuestDialogItemType.Greetings_QuestFailed, "0. Start: Quest Failed");

			Misc.SetEnumName(QuestDialogItemType.QuestTake_TakeNow, "1. Quest Take: Take Now");
			Misc.SetEnumName(QuestDialogItemType.QuestTake_No, "1. Quest Take: No");
			Misc.SetEnumName(QuestDialogItemType.QuestTake_CloseNow, "1. Quest Take: Close Now");
			Misc.SetEnumName(QuestDialogItemType.QuestTake_FightNow, "1. Quest Take: Fight Now");

			Misc.SetEnumName(QuestDialogItemType.QuestSolve_CloseNow, "2. Quest Solve: Close Now");
			Misc.SetEnumName(QuestDialogItemType.QuestSolve_No, "2. Quest Solve: No");
			Misc.SetEnumName(QuestDialogItemType.QuestSolve_Lie, "2. Quest Solve: No [Lie]");
			Misc.SetEnumName(QuestDialogItemType.QuestSolve_FightNow, "2. Quest Solve: Fight Now");

			Misc.SetEnumName(QuestDialogItemType.Main_Info1, "M. Main: Info 1");
			Misc.SetEnumName(QuestDialogItemType.Main_Info2, "M. Main: Info 2");
			Misc.SetEnumName(QuestDialogItemType.Main_Info3, "M. Main: Info 3");
			Misc.SetEnumName(QuestDialogItemType.Main_Info4, "M. Main: Info 4");
			Misc.SetEnumName(QuestDialogItemType.Main_Bye, "M. Main: Bye");
			Misc.SetEnumName(QuestDialogItemType.Main_FightNow, "M. Main: Fight Now");

			Misc.SetEnumName(RumorsDialogItemType.Greetings, "0. Greetings");
			Misc.SetEnumName(RumorsDialogItemType.QuestionA, "1. Question A");
			Misc.SetEnumName(RumorsDialogItemType.QuestionB, "1. Question B");
			Misc.SetEnumName(RumorsDialogItemType.QuestionC, "1. Question C");
			Misc.SetEnumName(RumorsDialogItemType.QuestionX1, "1. Question X1");
			Misc.SetEnumName(RumorsDialogItemType.QuestionX2, "1. Question X2");
			Misc.SetEnumName(RumorsDialogItemType.Shop, "1. Shop");
			Misc.SetEnumName(RumorsDialogItemType.Bye, "1. Bye");
			Misc.SetEnumName(RumorsDialogItemType.RumorA, "2. Rumor A");
			Misc.SetEnumName(RumorsDialogItemType.RumorB, "2. Rumor B");
			Misc.SetEnumName(RumorsDialogItemType.RumorC, "2. Rumor C");
			Misc.SetEnumName(RumorsDialogItemType.RumorX1, "2. Rumor X1");
			Misc.SetEnumName(RumorsDialogItemType.RumorX2, "2. Rumor X2");

			Misc.SetEnumName(RumorsDialogEventFlags.eNone, "");

			Misc.SetEnumName(QuestDialogItemLectorType.Default, "");
			Misc.SetEnumName(QuestDialogItemLectorType.NPC, "NPC");

			Misc.SetEnumName(TextState.None, "");
			Misc.SetEnumName(TextState.Empty, "Not translated");
			Misc.SetEnumName(TextState.Updated, "Source updated");
			Misc.SetEnumName(TextState.DraftRP, "RP Draft");
			Misc.SetEnumName(TextState.Done, "OK");

			// Each animation name begins with a single character followed by ". ", set here
			// together with the label.
			Misc.SetEnumName(DialogAnimType.Normal, "F. Normal");
			Misc.SetEnumName(DialogAnimType.Sad, "1. Sad");
			Misc.SetEnumName(DialogAnimType.Suprised, "2. Suprised");
			Misc.SetEnumName(DialogAnimType.Aggressive, "3. Aggressive");
			Misc.SetEnumName(DialogAnimType.Conspiration, "4. Conspiration");
			Misc.SetEnumName(DialogAnimType.Fear, "Q. Fear");
			Misc.SetEnumName(DialogAnimType.Laughing, "W. Laughing");
			Misc.SetEnumName(DialogAnimType.Yes, "E. Yes");
			Misc.SetEnumName(DialogAnimType.No, "R. No");
			Misc.SetEnumName(DialogAnimType.TargetIndication, "T. Target Indication");
			Misc.SetEnumName(DialogAnimType.ExplanationCalm, "A. Explanation Calm");
			Misc.SetEnumName(DialogAnimType.ExplanationExcited, "S. Explanation Excited");
			Misc.SetEnumName(DialogAnimType.RejectionWithdrawal, "D. Rejection & Withdrawal");
			Misc.SetEnumName(DialogAnimType.Disbelief, "G. Disbelief");
			Misc.SetEnumName(DialogAnimType.EndOfQuestion, "Z. End of Question!");
			Misc.SetEnumName(DialogAnimType.NotImportant, "X. It is not important");
			Misc.SetEnumName(DialogAnimType.Shrug, "C. Shrug");
			Misc.SetEnumName(DialogAnimType.Curiosity, "V. Curiosity");

			Misc.SetEnumName(MultiplayerMapType.RPG_Town, "RPG Town");
			Misc.SetEnumName(MultiplayerMapType.PvP_Town, "PvP Town");
			Misc.SetEnumName(MultiplayerMapType.PvP_Arena, "PvP Arena");

			// Each FilterBuilder enum is a separate type, so the shared words such as "equals"
			// have to be registered once per enum.
			Misc.SetEnumName(FilterBuilder.StringDataFilterType.Contains, "contains");
			Misc.SetEnumName(FilterBuilder.StringDataFilterType.NotContains, "not contains");
			Misc.SetEnumName(FilterBuilder.StringDataFilterType.Equals, "equals");
			Misc.SetEnumName(FilterBuilder.StringDataFilterType.NotEquals, "not equals");
			Misc.SetEnumName(FilterBuilder.StringDataFilterType.BeginsWith, "begins with");
			Misc.SetEnumName(FilterBuilder.StringDataFilterType.EndsWith, "ends with");
			Misc.SetEnumName(FilterBuilder.StringDataFilterType.MatchRegex, "match regex");

			Misc.SetEnumName(FilterBuilder.IntDataFilterType.Equals, "equals");
			Misc.SetEnumName(FilterBuilder.IntDataFilterType.NotEquals, "not equals");
			Misc.SetEnumName(FilterBuilder.IntDataFilterType.IsGreaterThen, "is greater then");
			Misc.SetEnumName(FilterBuilder.IntDataFilterType.IsLessThen, "is less then");

			Misc.SetEnumName(FilterBuilder.EnumDataFilterType.Equals, "equals");
			Misc.SetEnumName(FilterBuilder.EnumDataFilterType.NotEquals, "not equals");
			Misc.SetEnumName(FilterBuilder.EnumDataFilterType.IsHigherThen, "is higher then");
			Misc.SetEnumName(FilterBuilder.EnumDataFilterType.IsLowerThen, "is lower then");

			Misc.SetEnumName(TagsStatus.OK, "OK");
			Misc.SetEnumName(TagsStatus.TAG, "TAG");
		}

		/// <summary>
		/// Setting null brings back the fallback to Environment.UserName.
		/// </summary>
		public static string UserName
		{
			get { return user_name ?? Environment.UserName; }
			set { user_name = value; }
		}

		/// <summary>
		/// Returns NaN unless --font-size parsed successfully.
		/// </summary>
		public static float FontSize
		{
			get { return font_size; }
			set { font_size = value; }
		}

		/// <summary>
		/// Null unless --make-localization-pack gave both paths.
		/// </summary>
		public static string LoadFileName
		{
			get { return load_file_name; }
			set { load_file_name = value; }
		}

		public static string SaveFileName
		{
			get { return save_file_name; }
			set { save_file_name = value; }
		}



		/// <summary>
		/// Returns the begin color as the gradient end for menu strips and status strips, so those
		/// strips are painted in a single flat color instead of a gradient.
		/// </summary>
		class WhizzEditColorTable : ProfessionalColorTable
		{
			public override System.Drawing.Color MenuStripGradientEnd
			{
				get { return MenuStripGradientBegin; }
			}

			public override System.Drawing.Color StatusStripGradientEnd
			{
				get { return StatusStripGradientBegin; }
			}

			/// <summary>
			/// UseSystemColors makes the table draw with the system colors.
			/// </summary>
			public WhizzEditColorTable()
			{
				this.UseSystemColors = true;
			}
		}

		/// <summary>
		/// Only passes the flat color table to the professional renderer. Main installs it as the
		/// global ToolStripManager renderer.
		/// </summary>
		class WizzEditRenderer : ToolStripProfessionalRenderer
		{
			public WizzEditRenderer()
				: base(new WhizzEditColorTable())
			{
			}
		}
	}
}
