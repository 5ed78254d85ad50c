/*
 * Maps each quest finishing condition type to the names of the properties that apply to it.
 */
using System;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Helpers
{
    static class QuestFCHelper
    {
        /// <summary>
        /// Each list starts with "Type". The names must match property names exactly, for example
        /// DELIVER_OBJECT gives six: Type, Object, Count, Marker, Sector and Range. Values not
        /// listed return an empty array, not null.
        /// </summary>
        internal static string[] GetPropertiesNames(QuestFinishingConditionType type)
        {
            switch (type)
            {
                case QuestFinishingConditionType.NONE:
                    return new string[] { "Type", };
                case QuestFinishingConditionType.GO:
                    return new string[] { "Type", "Marker", "Sector", "Range", };
                case QuestFinishingConditionType.GO_AWAY:
                    return new string[] { "Type", "Marker", "Sector", "Range", };
                case QuestFinishingConditionType.OPEN:
                    return new string[] { "Type", "Marker", "Sector", };
                case QuestFinishingConditionType.FIND_PLACE:
                    return new string[] { "Type", "Marker", "Sector", "Range", };
                case QuestFinishingConditionType.FIND_LOCATION:
                    return new string[] { "Type", "Location", };
                case QuestFinishingConditionType.CLEAR_AREA:
                    return new string[] { "Type", "Marker", "Sector", "Range", "Party", };
                case QuestFinishingConditionType.FIND_OBJECT:
                    return new string[] { "Type", "Object", };
                case QuestFinishingConditionType.BRING_OBJECT:
                    return new string[] { "Type", "Object", "Count", };
                case QuestFinishingConditionType.BRING_GOLD:
                    return new string[] { "Type", "Count", };
                case QuestFinishingConditionType.DELIVER_OBJECT:
                    return new string[] { "Type", "Object", "Count", "Marker", "Sector", "Range", };
                case QuestFinishingConditionType.TALK:
                    return new string[] { "Type", "Character", };
                case QuestFinishingConditionType.FIND_TALK:
                    return new string[] { "Type", "Character", };
                case QuestFinishingConditionType.KILL:
                    return new string[] { "Type", "Character", };
                case QuestFinishingConditionType.FIND_KILL:
                    return new string[] { "Type", "Character", };
            }
            return new string[] { };
        }
    }
}
