/*
 * Maps a quest giver type to the ordered names of its applicable properties. PASSIVE and ACTIVE
 * share Character, TypeEx and RemoveTime. MARKER uses Marker, Sector and Range instead. NONE gives
 * only "Type".
 */
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Helpers
{
    internal static class QuestGiverHelper
    {
        internal static string[] GetPropertiesNames(QuestGiverType type)
        {
            switch (type)
            {
                case QuestGiverType.NONE:
                    return new string[] 
                    { 
                        "Type" 
                    };

                case QuestGiverType.PASSIVE:
                    return new string[] 
                    { 
                        "Type", "Character", "TypeEx", "RemoveTime" 
                    };

                case QuestGiverType.ACTIVE:
                    return new string[] 
                    { 
                        "Type", "Character", "TypeEx", "RemoveTime" 
                    };

                case QuestGiverType.MARKER:
                    return new string[] 
                    { 
                        "Type", "Marker", "Sector", "Range" 
                    };
            }

            // Any value without a case yields an empty array, never null.
            return new string[0];
        }
    }
}
