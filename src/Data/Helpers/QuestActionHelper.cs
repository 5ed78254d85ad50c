/*
 * Maps each quest action type to the ordered names of the properties that action uses, with "Type"
 * always first and "Time" second for every type but NONE. A type with no case gets an empty array
 * rather than null, and each call returns a new array.
 */
using System;
using System.ComponentModel;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Helpers
{
    internal static class QuestActionHelper
    {
        /// <summary>
        /// Several types share the same list (OPEN and CLOSE; NPC_CREATE, NPC_REMOVE and NPC_KILL;
        /// KILL_AREA and CLEAR_AREA), but each case builds its own array, so a caller that changes
        /// one result affects no other.
        /// </summary>
        internal static String[] GetPropertiesNames(QuestActionType type)
        {
            switch (type)
            {
                // NONE has no data beyond its type.
                case QuestActionType.NONE:
                    return new[] {"Type"};
                case QuestActionType.OPEN:
                    return new[] {"Type", "Time", "Marker", "Sector"};
                case QuestActionType.CLOSE:
                    return new[] {"Type", "Time", "Marker", "Sector"};
                case QuestActionType.NPC_GO:
                    return new[] {"Type", "Time", "Character", "Marker"};
                case QuestActionType.NPC_TELEPORT:
                    return new[] {"Type", "Time", "Character", "Marker", "Sector", "Angle"};
                case QuestActionType.NPC_CREATE:
                    return new[] {"Type", "Time", "Character"};
                case QuestActionType.NPC_REMOVE:
                    return new[] {"Type", "Time", "Character"};
                case QuestActionType.NPC_KILL:
                    return new[] {"Type", "Time", "Character"};
                case QuestActionType.NPC_DIALOG:
                    return new[] {"Type", "Time", "Character", "Dialog"};
                case QuestActionType.NPC_CHANGE_PARTY:
                    return new[] {"Type", "Time", "Character", "Party"};
                case QuestActionType.OBJECT_CREATE:
                    return new[] {"Type", "Time", "Object", "Marker", "Sector"};
                case QuestActionType.OBJECT_ADD:
                    return new[] {"Type", "Time", "Container", "Object", "Count"};
                case QuestActionType.OBJECT_REMOVE:
                    return new[] {"Type", "Time", "Container", "Object", "Count"};
                case QuestActionType.ENEMY_CREATE:
                    return new[] {"Type", "Time", "Enemy", "SimpleQuantity", "SimpleExpLevel", "Marker", "Sector", "Party"};
                case QuestActionType.CHANGE_RELATIONS:
                    return new[] {"Type", "Time", "Party1", "Party2", "RelationType"};
                case QuestActionType.KILL_AREA:
                    return new[] {"Type", "Time", "Marker", "Sector", "Range","Party"};
                // The delayed variant is KILL_AREA's list with Delay inserted right after Time;
                // HERO_TELEPORT_DELAYED places Delay the same way.
                case QuestActionType.KILL_AREA_DELAYED:
                    return new[] {"Type", "Time", "Delay", "Marker", "Sector", "Range","Party"};
                case QuestActionType.CLEAR_AREA:
                    return new[] {"Type", "Time", "Marker", "Sector", "Range","Party"};
                case QuestActionType.SHOW_LOCATION:
                    return new[] {"Type", "Time", "Location"};
                case QuestActionType.CREATE_EFFECT:
                    return new[] {"Type", "Time", "Effect", "X", "Y", "Sector"};
                case QuestActionType.SET_WORLD_STATE:
                    return new[] {"Type", "Time","Count"};
                case QuestActionType.PLAY_CUTSCENE:
                    return new[] {"Type", "Time","Count"};
                case QuestActionType.HERO_TELEPORT_DELAYED:
                    return new[] { "Type", "Time","Delay", "Marker", "Sector", "Angle" };
                case QuestActionType.DISABLE_TOWN:
                    return new[] { "Type", "Time", "X", "Y","Sector" };
                case QuestActionType.UNLOCK_MAP:
                    return new[] { "Type", "Time", "MultiplayerMap" };
            }

            // Fallback for values without a case: callers get an empty list, never null.
            return new String[0];
        }
    }
}
