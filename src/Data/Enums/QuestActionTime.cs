/*
 * Quest moments used by the Time property of quest actions, rewards and INodeQuestAOQ items.
 */
namespace WhizzEdit.Data.Enums
{
    public enum QuestActionTime
    {
        ENABLE = 0,
        HEAR = 1,
        TAKE = 2,
        SOLVE = 3,
        CLOSE = 4,
        FAIL = 5,
        FIGHT = 6
    }
}
