/*
 * Multiplayer map kinds, offered in the Type combo-box column of the multiplayer map grid.
 */
namespace WhizzEdit.Data.Enums
{
	public enum MultiplayerMapType
	{
		RPG_Town = 0, 
		PvP_Town = 1,
		Adventure = 2,
		Arena = 3,
        PvP_Arena = 4
	}
}
