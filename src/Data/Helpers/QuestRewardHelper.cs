/*
 * Maps each quest reward type to the ordered property names that a grid view shows as rows for a
 * reward of that type. Every list starts with Type. Every type except NONE adds Time, then either
 * Quantity or Count, and REP and ITM each add one more field.
 */
using System;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Helpers
{
    internal static class QuestRewardHelper
    {
        /// <summary>
        /// vraci seznam vlastnosti pro radky gridview
        /// </summary>
        internal static string[] GetPropertiesNames(QuestRewardType type)
        {
            switch (type)
            {
                case QuestRewardType.NONE:
                    return new string[] { "Type" };
                case QuestRewardType.GLD:
                    return new string[] { "Type", "Time", "Quantity" };
                case QuestRewardType.REP:
                    return new string[] { "Type", "Time", "Quantity", "Guild" };
                case QuestRewardType.EXP:
                    return new string[] { "Type", "Time", "Quantity" };
                case QuestRewardType.SKL:
                    return new string[] { "Type", "Time", "Count" };
                case QuestRewardType.ITM:
                    return new string[] { "Type", "Time", "Quantity", "Object" };
                case QuestRewardType.RND:
                    return new string[] { "Type", "Time", "Quantity" };
                case QuestRewardType.ACH:
                    return new string[] { "Type", "Time", "Count" };
                // Any value outside the listed cases yields an empty array rather than an
                // exception, so callers get no rows at all.
                default:
                    return new string[] { };
            }
        }
    }
}
