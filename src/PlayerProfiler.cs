/*
 * Keeps persistent player progress in PlayerPrefs behind static properties and methods. Every
 * getter reads its key with a built-in default, and every setter writes and immediately calls
 * PlayerPrefs.Save. Flags are stored as ints, 1 for true and 0 for false. Level, level progress
 * and experience within a level are all derived on read from the single Exp value. Per-item data
 * uses keys built by appending indices to a fixed prefix.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public static class PlayerProfiler {
	const int BaseLevelExp = 100;
	const string EquipKeyBasePart = "Equiped";
	const string KeyBasePart = "Item";
	const string AchieveKeyBasePart = "Achieve";
	static int _achievesCount = 0;
	/// <summary>
	/// Rebuilt from PlayerPrefs on every achievement read or write, so it carries no state of its
	/// own between calls.
	/// </summary>
	static List<bool> _reachedAchieves = new List<bool> ();    

	public static int Score {
		get {
			// A profile with no saved score starts with 500 points.
			return PlayerPrefs.GetInt ("Score", 500);
		}

		set {
			PlayerPrefs.SetInt ("Score", value);
			PlayerPrefs.Save ();
		}
	}
    
    public static int RaceCount
    {
        get
        {
            return PlayerPrefs.GetInt("RaceCount", 0);
        }

        set
        {
            PlayerPrefs.SetInt("RaceCount", value);
            PlayerPrefs.Save();
        }
    }

    public static int RunDistance
    {
        get
        {
            return PlayerPrefs.GetInt("RunDistance", 0);
        }

        set
        {
            PlayerPrefs.SetInt("RunDistance", value);
            PlayerPrefs.Save();
        }
    }

    public static int LastTrack {
		get {
			return PlayerPrefs.GetInt ("LastTrack", 0);
		}
	
		set {
			PlayerPrefs.SetInt ("LastTrack", value);
			PlayerPrefs.Save ();
		}
	}

	public static int LapsCount {
		get {
			return PlayerPrefs.GetInt ("LapsCount", 1);
		}
	
		set {
			PlayerPrefs.SetInt ("LapsCount", value);
			PlayerPrefs.Save ();
		}
	}

	public static int BoostIndex {
		get {
			return PlayerPrefs.GetInt ("BoostIndex", 0);
		}
	
		set {
			PlayerPrefs.SetInt ("BoostIndex", value);
			PlayerPrefs.Save ();
		}
	}

	public static bool IsVkShowed {
		get {
			return PlayerPrefs.GetInt ("VkShowed", 0) == 1;
		}
	
		set {
			PlayerPrefs.SetInt ("VkShowed", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}

	public static bool IsVkSubscribed {
		get {
			return PlayerPrefs.GetInt ("VkSubscribe", 0) == 1;
		}
	
		set {
			PlayerPrefs.SetInt ("VkSubscribe", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}

	public static bool IsFirstRace {
		get {
			// Defaults to true, so a fresh profile counts as being on its first race until the
			// flag is cleared.
			return PlayerPrefs.GetInt ("FirstRace", 1) == 1;
		}
	
		set {
			PlayerPrefs.SetInt ("FirstRace", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}

	public static bool IsCarEquiped {
		get {
			return PlayerPrefs.GetInt ("CarEquiped", 0) == 1;
		}
	
		set {
			PlayerPrefs.SetInt ("CarEquiped", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}

	public static int CaseCount {
		get {
			return PlayerPrefs.GetInt ("CaseCount", 0);
		}
	
		set {
			PlayerPrefs.SetInt ("CaseCount", value);
			PlayerPrefs.Save ();
		}
	}

	public static int KeysCount {
		get {
			return PlayerPrefs.GetInt ("KeysCount", 0);
		}
	
		set {
			PlayerPrefs.SetInt ("KeysCount", value);
			PlayerPrefs.Save ();
		}
	}

	public static bool IsLogin {
		get {
			return PlayerPrefs.GetInt ("IsLogin", 0) == 1;
		}
	
		set {
			PlayerPrefs.SetInt ("IsLogin", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}

    public static bool ShowStats
    {
        get
        {
            return PlayerPrefs.GetInt("ShowStats", 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt("ShowStats", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    public static string PlayerName
    {
        get
        {
            // The fallback is the localized YourName text, resolved on each read, so an unsaved
            // name follows the device language.
            return PlayerPrefs.GetString("PlayerName", LocalizationManager.GetText(LocalizationManager.TextItems.YourName));
        }

        set
        {
            PlayerPrefs.SetString("PlayerName", value);
            PlayerPrefs.Save();
        }
    }

    #region Level system

    
    /// <summary>
    /// Level n costs n times 100 exp, so levels start at the cumulative totals 0, 100, 300 and 600.
    /// The loop subtracts each level's cost until the remainder goes negative. For Exp 250,
    /// subtracting 100 leaves 150 (level 2); subtracting 200 gives -50, so the loop stops and
    /// returns 2.
    /// </summary>
    public static int CurrentLevel
    {
        get
        {
            int exp = Exp;
            int lvl = 1;
            while (true)
            {                
                exp -= lvl * BaseLevelExp;
                if (exp < 0) break;
                lvl++;
            }
            return lvl;
        }    
    }

    /// <summary>
    /// Walks the same costs up to the current level and undoes the step that went negative, which
    /// leaves the exp earned inside the current level; that is divided by the level's cost. Exp 250
    /// leaves 150, so the result is 150 / 200 = 0.75. Exp 100 is level 2 with progress 0.
    /// </summary>
    public static float CurrentLevelProgress
    {
        get
        {
            int exp = Exp;
            for (int i = 1; i < CurrentLevel+1; i++)
            {
                if (exp == 0) break;

                exp -= (BaseLevelExp * i);
                if(exp < 0)
                {
                    exp += (BaseLevelExp * i);
                }
            }

            return (float)exp / (BaseLevelExp * CurrentLevel);
        }
    }

    /// <summary>
    /// Same walk as CurrentLevelProgress without the division: Exp 250 returns 150.
    /// </summary>
    public static int CurrentLevelExp
    {
        get
        {
            int exp = Exp;
            for (int i = 1; i < CurrentLevel+1; i++)
            {
                if (exp == 0) break;

                exp -= (BaseLevelExp * i);
                if (exp < 0)
                {
                    exp += (BaseLevelExp * i);
                }
            }

            return exp;
        }
    }

    public static int Exp
    {
        get
        {
            return PlayerPrefs.GetInt("Exp", 0);
        }

        set
        {
            // Writes only a value larger than the stored one, so Exp never goes down through this
            // setter and an equal value is not saved again.
            if (value <= Exp) return;

            PlayerPrefs.SetInt("Exp", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Returns the cost of the given level alone, not the cumulative total: level 3 gives 300, the
    /// same step CurrentLevel subtracts for that level.
    /// </summary>
    public static int GetExpByLvl(int level)
    {
        return BaseLevelExp * level;
    }
    #endregion

    public static bool ShowShop {
		get {
			return PlayerPrefs.GetInt ("ShowShop", 0) == 1;
		}
	
		set {
			PlayerPrefs.SetInt ("ShowShop", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}

	public static bool LoadLevels {
		get {
			return PlayerPrefs.GetInt ("LoadLevels", 0) == 1;
		}
	
		set {
			PlayerPrefs.SetInt ("LoadLevels", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}

	public static bool ShowTuning {
		get {
			return PlayerPrefs.GetInt ("ShowTuning", 0) == 1;
		}
	
		set {
			PlayerPrefs.SetInt ("ShowTuning", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}

	public static int GetEquipedSpoiler(int carIndex) {
		// The key is the prefix plus the car index, for example EquipedSpoiler2 for car 2; -1 is
		// returned when nothing is stored.
		return PlayerPrefs.GetInt ("EquipedSpoiler" + carIndex, -1);
	}

	public static void SetEquipedSpoiler(int carIndex, int spoilerIndex) {
		PlayerPrefs.SetInt ("EquipedSpoiler" + carIndex, spoilerIndex);
		PlayerPrefs.Save ();
	}

	public static bool IsSpoilerOwned(int carIndex, int spoilerIndex) {
		// Both indices are appended as decimal digits with no separator: car 2 with spoiler 3
		// gives OwnedSpoiler23.
		return PlayerPrefs.GetInt ("OwnedSpoiler" + carIndex + spoilerIndex, 0) == 1;
	}

	public static void SetSpoilerOwned(int carIndex, int spoilerIndex) {
		PlayerPrefs.SetInt ("OwnedSpoiler" + carIndex + spoilerIndex, 1);
		PlayerPrefs.Save ();
	}

	public static int GetRandomAvailableSpoiler (int carIndex) {
		int overallSpoilerCount = 0;
		
		// Car indices 0, 1 and 5 have 20 spoiler slots; all others have 5.
		if (carIndex < 2 || carIndex == 5) {
			overallSpoilerCount = 20;
		} else {
			overallSpoilerCount = 5;
		}

		List<int> availableSpoilers = new List<int> ();
		for (int i = 0; i < overallSpoilerCount; i ++) {
			if (!IsSpoilerOwned (carIndex, i)) {
				availableSpoilers.Add (i);
			}
		}

		// Returns -1 once every slot for that car is owned.
		if (!availableSpoilers.Any ()) {			
			return -1;
		}

		// Random.Range with int arguments excludes the upper bound, so the pick is always a valid
		// list index.
		return availableSpoilers [Random.Range (0, availableSpoilers.Count)];
	}

	public static int NewSpoilerId {
		get {
			// Keyed by whichever item is equipped for type 0, so changing that item switches which
			// stored value is read or written.
			return PlayerPrefs.GetInt ("NewSpoilerId" + GetEquipedItem(0), -1);
		}
	
		set {
			PlayerPrefs.SetInt ("NewSpoilerId" + GetEquipedItem (0), value);
			PlayerPrefs.Save ();
		}
	}

	public static void SetEquipedItem(int typeIndex, int itemIndex) {
		PlayerPrefs.SetInt (EquipKeyBasePart + typeIndex, itemIndex);
		PlayerPrefs.Save ();
	}

	public static int GetEquipedItem(int typeIndex) {
		return PlayerPrefs.GetInt (EquipKeyBasePart + typeIndex, 0);
	}

	public static void SetItem(int typeIndex, int itemIndex) {
		// Ownership is only ever set to 1 here; nothing in this class clears it.
		PlayerPrefs.SetInt (KeyBasePart + typeIndex + itemIndex, 1);
		PlayerPrefs.Save ();
	}

	public static bool GetItem(int typeIndex, int itemIndex) {

		// Type 1, item 0 always counts as owned, whatever is stored for it.
		if (typeIndex == 1 && itemIndex == 0) {
			return true;
		}

		return PlayerPrefs.GetInt (KeyBasePart + typeIndex + itemIndex, 0) == 1;
	}

	public static void SetAchieve(int achieveIndex) {
		InitAchievesArray ();
		_reachedAchieves [achieveIndex] = true;
		PlayerPrefs.SetInt (AchieveKeyBasePart + achieveIndex, 1);
		PlayerPrefs.Save ();		
	}

	public static bool GetAchieve(int achieveIndex) {
		InitAchievesArray ();
		return _reachedAchieves[achieveIndex];
	}

	static void InitAchievesArray() {
		_reachedAchieves.Clear ();
		// The list length follows AchievementsManager.Instance.AchievesCount at each call, and
		// achieveIndex must be below it or the list indexer throws ArgumentOutOfRangeException.
		_achievesCount = AchievementsManager.Instance.AchievesCount;
		for (int i = 0; i < _achievesCount; i ++) {
			_reachedAchieves.Add (PlayerPrefs.GetInt (AchieveKeyBasePart + i, 0) == 1);
		}
	}
}
