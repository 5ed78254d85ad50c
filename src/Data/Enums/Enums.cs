using System;
using System.Collections.Generic;
using WhizzEdit.Data.Interface;
using System.Drawing;
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data.Enums
{
	[Flags]
	public enum PartyFlags
	{
		IsMain = 0x40,
		IsPublic = 0x80
	}

	public enum MultiplayerMapType
	{
		WithRandomObjects,
		WithoutRandomObjects,
		WithCoins,
		WithRandomObjectsFixed,
		WithoutRandomObjectsFixed,
		WithCoinsFixed,
		Unknown
	}

	public enum ExpType
	{
		Warrior,
		Mig,
		Mage,
		Cleric,
		Paladin,
		Thief
	}

	public enum AngleType
	{
		North = -1,
		NorthEast = 0,
		East = 1,
		SouthEast = 2,
		South = 3,
		SouthWest = 4,
		West = 5,
		NortWest = 6
	}

	public enum StringCaseChange
	{
		ToUpper,
		ToLower,
		Unknown
	}

	public enum QuestDialogItemType
	{
		Greetings_LowReputation,
		Greetings_FirstTime,
		Greetings_ActiveStartFirstTime,
		Greetings_QuestNotTaken,
		Greetings_QuestTaken,
		Greetings_ActiveEndQuestNotSolved,
		Greetings_ActiveEndQuestSolved,
		Greetings_QuestClosed,
		Greetings_QuestFailed,

		QuestTake_TakeNow,
		QuestTake_No,
		QuestTake_CloseNow,
		QuestTake_FightNow,

		QuestSolve_CloseNow,
		QuestSolve_No,
		QuestSolve_Lie,
		QuestSolve_FightNow,

		Main_Info1,
		Main_Info2,
		Main_Info3,
		Main_Info4,
		Main_Bye,
		Main_FightNow,

		Unknown
	}

	public enum RumorsDialogItemType
	{
		Greetings,

		QuestionA,
		QuestionB,
		QuestionC,
		QuestionX1,
		QuestionX2,

		Shop,
		Bye,

		RumorA,
		RumorB,
		RumorC,
		RumorX1,
		RumorX2,

		Unknown,
	}

	public enum ZoomType
	{
		Sector = 0,
		Detailed = -1,
		Region = 1,
		Scope = 2,
		World
	}

	public enum ItemState
	{
		Normal,
		Added,
		Changed,
		Zombie
	}

	public interface INodeDataGetPropertyName
	{
		bool TryGetPropertyName(object type, out INodePropertyWithName result);
		System.Collections.IEnumerator GetPropertiesNames(ItemState state);
	}

	public interface INodePropertyWithName
	{
		string PropertyName { get; }
	}
}
