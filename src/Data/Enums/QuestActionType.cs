/*
 * Kinds of quest action numbered 0 to 24, used as the Type of INodeQuestAction through ISubTyped.
 * NONE at 0 is also the enum's default value. Because every value is explicit, adding a member
 * does not renumber the existing ones.
 */
namespace WhizzEdit.Data.Enums
{
    public enum QuestActionType
    {
        NONE = 0,
        OPEN = 1,
        CLOSE = 2,
        NPC_GO = 3,
        NPC_TELEPORT = 4,
        NPC_CREATE = 5,
        NPC_REMOVE = 6,
        NPC_KILL = 7,
        NPC_DIALOG = 8,
        NPC_CHANGE_PARTY = 9,
        OBJECT_CREATE = 10,
        OBJECT_ADD = 11,
        OBJECT_REMOVE = 12,
        ENEMY_CREATE = 13,
        CHANGE_RELATIONS = 14,
        KILL_AREA = 15,
        CLEAR_AREA = 16,
        SHOW_LOCATION = 17,
        CREATE_EFFECT = 18,
        KILL_AREA_DELAYED = 19,
        SET_WORLD_STATE = 20,
        PLAY_CUTSCENE = 21,
        HERO_TELEPORT_DELAYED = 22,
        DISABLE_TOWN = 23,
        UNLOCK_MAP = 24
    }
}
