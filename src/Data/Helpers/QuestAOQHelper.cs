/*
 * Maps a quest activation type to the ordered names of the properties that apply to it. NONE gives
 * only "Type", and each of the six other listed types gives the same three names: Type, Time and
 * Quest. Any value without a case falls through to an empty array. Each call builds a fresh array,
 * so a caller may change the result without affecting later calls.
 */
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Helpers
{
    internal static class QuestAOQHelper
    {
        internal static string[] GetPropertiesNames(QuestActivationType type)
        {
            switch (type)
            {
                case QuestActivationType.NONE:
                    return new string[] 
                    {
                        "Type"
                    };

                case QuestActivationType.PROMOTE:
                    return new string[] 
                    { 
                        "Type", "Time", "Quest" 
                    };

                case QuestActivationType.DISABLE:
                    return new string[] 
                    { 
                        "Type", "Time", "Quest" 
                    };

                case QuestActivationType.TAKE:
                    return new string[] 
                    { 
                        "Type", "Time", "Quest" 
                    };

                case QuestActivationType.SOLVE:
                    return new string[] 
                    { 
                        "Type", "Time", "Quest" 
                    };

                case QuestActivationType.CLOSE:
                    return new string[] 
                    { 
                        "Type", "Time", "Quest" 
                    };

                case QuestActivationType.FAIL_CLOSE:
                    return new string[] 
                    { 
                        "Type", "Time", "Quest" 
                    };
            }

            // Reached for enum values with no case, including out-of-range casts; the result is an
            // empty array rather than null, so callers can loop over it directly.
            return new string[0];
        }
    }
}
