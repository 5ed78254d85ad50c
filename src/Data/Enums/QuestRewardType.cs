/*
 * Reward kinds used as the Type of INodeQuestReward, from NONE at 0 to ACH at 7.
 */
namespace WhizzEdit.Data.Enums
{
    public enum QuestRewardType
    {
        NONE = 0,
        GLD = 1,
        REP = 2,
        EXP = 3,
        SKL = 4,
        ITM = 5,
        RND = 6,
        ACH = 7,
    }
}
