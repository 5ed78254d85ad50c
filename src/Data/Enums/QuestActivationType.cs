/*
 * Activation kinds used as the Type of INodeQuestAOQ, with NONE at 0 as the default.
 */
namespace WhizzEdit.Data.Enums
{
    public enum QuestActivationType
    {
        NONE = 0,
        PROMOTE = 1,
        DISABLE = 2,
        TAKE = 3,
        SOLVE = 4,
        CLOSE = 5,
        FAIL_CLOSE = 6,
    }
}
