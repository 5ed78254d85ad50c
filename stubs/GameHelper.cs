// Stand-in for GameHelper, the outside library class through which GameDataTestForm.cs reads the
// game's level files. The game and its level format are not rebuilt. The folder named by the
// environment variable WHIZZEDIT_GAME_DIR (when set) takes the place of the game folder that the
// form passes. In it a level ("Levels/Map_<sector>.lnd") is a plain text list of markers, one
// "TYPE NUMBER" a line, and "objects.txt" lists the object names that a create string may use,
// one a line.
using System;
using System.Collections.Generic;
using System.IO;

namespace BraraVan.Utility
{
	public class GameHelper
	{
		private string game_dir;
		private HashSet<string> level_markers = new HashSet<string>();
		private string create_object_error;

		public GameHelper(string gameDir, string levelsBackupDir)
		{
			game_dir = Environment.GetEnvironmentVariable("WHIZZEDIT_GAME_DIR") ?? gameDir;
		}

		private string GamePath(string path)
		{
			return Path.Combine(game_dir, path.Replace('\\', Path.DirectorySeparatorChar));
		}

		public void OpenLevel(string path, bool readOnly)
		{
			level_markers.Clear();
			string file = GamePath(path);
			if (!File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 2)
					level_markers.Add(parts[0] + " " + parts[1]);
			}
		}

		public bool HaveLevelMarker(string type, int number)
		{
			return level_markers.Contains(type + " " + number);
		}

		public void CloseLevel(bool save, bool backup)
		{
			level_markers.Clear();
		}

		/// <summary>
		/// A create string is accepted when it is listed in objects.txt.
		/// </summary>
		public bool TestCreateObjectString(string createString)
		{
			string file = GamePath("objects.txt");
			string name = (createString ?? "").Trim();
			if (name.Length > 0 && File.Exists(file) && Array.IndexOf(File.ReadAllLines(file), name) >= 0)
			{
				create_object_error = null;
				return true;
			}
			create_object_error = "Unknown object '" + name + "'";
			return false;
		}

		public string GetTestCreateObjectError()
		{
			return create_object_error;
		}
	}
}
