using UnityEngine;

public class LevelsInfo : MonoBehaviour
{
	public bool hasLevels;
	public static bool HasLevels;

	public int levelsCount;
	public bool onlyOneLvlsScene;
	/// <summary>
	/// if these is only one scene for levels this value must be TRUE
	/// </summary>
	private static bool OnlyOneLvlsScene = false;
	public static int LevelsCount;

	/// <summary>
	/// If the buttons with levels are different(for example, they are located in a circle), this value must be TRUE
	/// </summary>
	public bool customLevelsGrid;

	/// <summary>
	/// if levels display stars
	/// </summary>
	public bool useStars;

	public static bool UseStars;
	/// <summary>
	/// a prefab that needs for the grid of levels
	/// </summary>
	public Level buttonPrefab;

	public GameObject container;        // For grid layout

	private static int currentLevel;    // number of current level

	private void Start()
	{
		LevelsCount = levelsCount;
		HasLevels = hasLevels;
		if (!onlyOneLvlsScene && LevelsCount > Application.levelCount - 1) // if to many levels
		{
			Debug.LogError("ERROR: 'LevelsCount > Application.levelCount - 1'");
			LevelsCount = levelsCount = Application.levelCount - 1;	// set it to the correct value
		}

		OnlyOneLvlsScene = onlyOneLvlsScene;

		UseStars = useStars;

		if (!customLevelsGrid)
			SetupGrid();			// create a grid of levels
	}

	/// <summary>
	/// Create a grid of levels with correct level numbers
	/// </summary>
	private void SetupGrid()
	{
		buttonPrefab.useStars = useStars;

		for (int i = 1; i <= levelsCount; i++)
		{           // set the correct level number
			Level b = Instantiate(buttonPrefab); 		// create a new button
			b.transform.SetParent(container.transform, false); 	// set this button a parent
			b.transform.localScale = new Vector3(1, 1, 1);
			b.name = "level" + i;					// name the level
			b.levelID = i;							// set the level ID
		}
	}

	public static bool GetStatus(int levelID)               // get the status(locked/unlocked) of the level
	{
		string levelName = "levelStatus" + levelID;
		if (PlayerPrefs.GetString(levelName, "false") == "true")   // if prefs:[levelName] == 'true'
			return true;
		return false;
	}

	public static int GetProgress(int levelID)      // get the num. of stars for the level
	{
		string levelName = "levelProgress" + levelID;
		return PlayerPrefs.GetInt(levelName, 0);        // return the num. of stars(scores)
	}


	public static void SetStatus(int levelID, bool unlocked)// set the status(locked/unlocked) of the level
	{
		string status = unlocked ? "true" : "false";
		PlayerPrefs.SetString("levelStatus" + levelID, status);
		PlayerPrefs.Save();
	}

	public static void SetProgress(int levelID, int progress)   // set the number of stars(scores) for level
	{        
		PlayerPrefs.SetInt("levelProgress" + levelID, progress);
		PlayerPrefs.Save();
	}

	public static int GetCurrentLevel()                         // get current level ID
	{
		if (OnlyOneLvlsScene)
			return currentLevel;

		int num;
		int.TryParse(Application.loadedLevelName.Substring(5), out num);
		return num;
	}

	public static void LoadLevel(int level_index)
	{          // load level scene for level ID
		currentLevel = level_index;
		
		if (level_index == 0)
		{
			Application.LoadLevel(0);
			return;
		}

		if (OnlyOneLvlsScene)
			Application.LoadLevel("Level1");
		else
			Application.LoadLevel("Level" + level_index);       // loads a scene for the level
	}
}
