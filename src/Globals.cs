using UnityEngine;

/// <summary>
/// Persistent settings holder kept alive across scene loads; other scripts find it with
/// FindObjectOfType and load "DevScreen" when it is missing.
/// </summary>
[System.Serializable]
public class Globals : MonoBehaviour 
{
	// User Settings
	public DifficultyLevel theDifficultyLevel;
	public float fSoundVolume;
	public float fMusicVolume;
	
	// Current Game Scores
	public int iGlobalGameScore;
	
	// Player Name
	public string playerName;
	public string otherstuff;
	
	// Achievement Unlocks
	public int[] AchievementsUnlocked_Towers;
	public int[] AchievementsUnlocked_Elevens;
	public int[] AchievementsUnlocked_21;
	
	// High Scores
	public int[] HighScore_Towers;
	public int[] HighScore_Elevens;
	public int[] HighScore_21;
	
	// Game Type Info
	public GamePicks gamePick;
	public GameTypes gameType;
	
	
	public void Start(){}
	
	/// <summary>
	/// Reads every saved value, writing a default for any key not yet stored so later
	/// GetInt/GetFloat calls always find a key.
	/// </summary>
	public void Awake()
	{
		DontDestroyOnLoad(this);
		
		// look for existing settings, any missing, init to default.

		// sound volume
		if( PlayerPrefs.HasKey("SoundVolume"))
		{
			fSoundVolume = PlayerPrefs.GetFloat("SoundVolume");
		}else
		{
			PlayerPrefs.SetFloat("SoundVolume", 1.0f);
			fSoundVolume = 1.0f;
		}
		
		// music volume
		if( PlayerPrefs.HasKey("MusicVolume"))
		{
			fMusicVolume = PlayerPrefs.GetFloat("MusicVolume");
		}else
		{
			PlayerPrefs.SetFloat("MusicVolume", 1.0f);
			fMusicVolume = 1.0f;
		}
		
		// player name
		if( PlayerPrefs.HasKey("PlayerName"))
		{
			playerName = PlayerPrefs.GetString("PlayerName");
		}else
		{
			PlayerPrefs.SetString("PlayerName", "noname@domain.com");
			playerName = "noname@domain.com";
		}
		
		
		// Fourteen slots per game; GetAchievement and GetScore index these arrays directly, so an
		// id outside 0-13 throws there. The setters keep nothing for levels past the fourteenth.
		AchievementsUnlocked_Towers = new int[14];
		AchievementsUnlocked_Elevens = new int[14];
		AchievementsUnlocked_21 = new int[14];
		
		HighScore_Towers = new int[14];
		HighScore_Elevens = new int[14];
		HighScore_21 = new int[14];
		
		string key = null;
		
		// Keys are "ach_<game>_<i>" and "score_<game>_<i>", e.g. "score_elevens_3"; the getters
		// and setters below must build the same strings.
		for(int i=0; i<14; i++)
		{
			// Achievements
			key = "ach_towers_" + i;
			if( !PlayerPrefs.HasKey(key) )
			{
				AchievementsUnlocked_Towers[i] = 0;
				PlayerPrefs.SetInt(key, 0);
			}else
			{
				AchievementsUnlocked_Towers[i] = PlayerPrefs.GetInt(key);
			}
			
			key = "score_towers_" + i;
			if( !PlayerPrefs.HasKey(key) )
			{
				HighScore_Towers[i] = 0;
				PlayerPrefs.SetInt(key, 0);
			}else
			{
				HighScore_Towers[i] = PlayerPrefs.GetInt(key);
			}
			
			key = "ach_elevens_" + i;
			if( !PlayerPrefs.HasKey(key) )
			{
				AchievementsUnlocked_Elevens[i] = 0;
				PlayerPrefs.SetInt(key, 0);
			}else
			{
				AchievementsUnlocked_Elevens[i] = PlayerPrefs.GetInt(key);
			}
			
			key = "score_elevens_" + i;
			if( !PlayerPrefs.HasKey(key) )
			{
				HighScore_Elevens[i] = 0;
				PlayerPrefs.SetInt(key, 0);
			}else
			{
				HighScore_Elevens[i] = PlayerPrefs.GetInt(key);
			}
			
			key = "ach_21_" + i;
			if( !PlayerPrefs.HasKey(key) )
			{
				AchievementsUnlocked_21[i] = 0;
				PlayerPrefs.SetInt(key, 0);
			}else
			{
				AchievementsUnlocked_21[i] = PlayerPrefs.GetInt(key);
			}
			
			key = "score_21_" + i;
			if( !PlayerPrefs.HasKey(key) )
			{
				HighScore_21[i] = 0;
				PlayerPrefs.SetInt(key, 0);
			}else
			{
				HighScore_21[i] = PlayerPrefs.GetInt(key);
			}
		}
	}
	
	
	/// <summary>
	/// This updates the Unity Game Settings Object
	/// </summary>
	public void UpdateOptions()
	{
		PlayerPrefs.SetFloat("MusicVolume", fMusicVolume);
		PlayerPrefs.SetFloat("SoundVolume", fSoundVolume);
	}
	
	public void UpdateName(string newName)
	{
		PlayerPrefs.SetString("PlayerName", newName);
		playerName = newName;
	}
	
	/// <summary>
	/// Returns if the acheivement was unlocked
	/// </summary>
	/// <param name='id'>
	/// Identifier
	/// </param>
	public int GetAchievement(int id)
	{
		string key = null;
		
		if (gamePick == GamePicks.Towers)
		{
			key = "ach_towers_" + id;
			AchievementsUnlocked_Towers[id] = PlayerPrefs.GetInt(key);
			return AchievementsUnlocked_Towers[id];
		}else if (gamePick == GamePicks.Elevens)
		{
			key = "ach_elevens_" + id;
			AchievementsUnlocked_Elevens[id] = PlayerPrefs.GetInt(key);
			return AchievementsUnlocked_Elevens[id];
		}else if(gamePick == GamePicks.TwentyOnes)
		{
			key = "ach_21_" + id;
			AchievementsUnlocked_21[id] = PlayerPrefs.GetInt(key);
			return AchievementsUnlocked_21[id];
		}
		
		return 0;
	}

	/// <summary>
	/// Updates and saves the achievement to unity preferences
	/// </summary>
	/// <param name='id'>
	/// Identifier
	/// </param>
	public void SetAchievement(int id)
	{
		string key = null;
		if(id >= 14)
			return;
		
		if (gamePick == GamePicks.Towers)
		{
			key = "ach_towers_" + id;
			AchievementsUnlocked_Towers[id] = 1;	
		}else if (gamePick == GamePicks.Elevens)
		{
			key = "ach_elevens_" + id;
			AchievementsUnlocked_Elevens[id] = 1;
		}else if(gamePick == GamePicks.TwentyOnes)
		{
			key = "ach_21_" + id;
			AchievementsUnlocked_21[id] = 1;
		}
		
		PlayerPrefs.SetInt(key, 1);
	}
	
	/// <summary>
	/// Returns high score
	/// </summary>
	/// <param name='id'>
	/// Identifier
	/// </param>
	public int GetScore(int id)
	{
		string key = null;
		
		if (gamePick == GamePicks.Towers)
		{
			key = "score_towers_" + id;
			HighScore_Towers[id] = PlayerPrefs.GetInt(key);
			return HighScore_Towers[id];
		}else if (gamePick == GamePicks.Elevens)
		{
			key = "score_elevens_" + id;
			HighScore_Elevens[id] = PlayerPrefs.GetInt(key);
			return HighScore_Elevens[id];
		}else if(gamePick == GamePicks.TwentyOnes)
		{
			key = "score_21_" + id;
			HighScore_21[id] = PlayerPrefs.GetInt(key);
			return HighScore_21[id];
		}
		
		return 0;
	}

	/// <summary>
	/// Save the score based on the id
	/// </summary>
	/// <param name='id'>
	/// Identifier
	/// </param>
	public void SetScore(int id, int score)
	{
		string key = null;
		if(id >= 14)
			return;
		
		if (gamePick == GamePicks.Towers)
		{
			key = "score_towers_" + id;
			HighScore_Towers[id] = score;	
		}else if (gamePick == GamePicks.Elevens)
		{
			key = "score_elevens_" + id;
			HighScore_Elevens[id] = score;
		}else if(gamePick == GamePicks.TwentyOnes)
		{
			key = "score_21_" + id;
			HighScore_21[id] = score;
		}
		
		PlayerPrefs.SetInt(key, score);
	}
}
