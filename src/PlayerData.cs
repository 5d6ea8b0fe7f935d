using UnityEngine;

public class PlayerData : SingletonBase<PlayerData>
{
	public enum ItemType { Coin, Jewel, ThreeStarGift, FourStarGift, FiveStarGift }

	public event System.Action<int> StrengthChangeEvent;

	// Saved as "3,2,1": the stars of each passed level in order.
	public int[] GetLevelStarState()
	{
		string stars = PlayerPrefs.GetString("LevelStarState");
		if(stars == "")
		{
			return null;
		}
		return System.Array.ConvertAll(stars.Split(','), int.Parse);
	}

	public int GetCurrentChallengeLevel()
	{
		return PlayerPrefs.GetInt("CurrentChallengeLevel", 1);
	}

	public int GetStrength()
	{
		return PlayerPrefs.GetInt("Strength", 10);
	}

	public void SetStrength(int strength)
	{
		PlayerPrefs.SetInt("Strength", strength);
		if(StrengthChangeEvent != null)
		{
			StrengthChangeEvent(strength);
		}
	}

	public void AddStrength(int num)
	{
		SetStrength(GetStrength() + num);
	}

	public long GetStrengthRecoverLT()
	{
		return long.Parse(PlayerPrefs.GetString("StrengthRecoverLT", "-1"));
	}

	public void SetStrengthRecoverLT(long ticks)
	{
		PlayerPrefs.SetString("StrengthRecoverLT", ticks.ToString());
	}

	public void SetSelectedLevel(int level)
	{
		PlayerPrefs.SetInt("SelectedLevel", level);
	}

	public bool GetNewPlayerGiftState()
	{
		return PlayerPrefs.GetInt("NewPlayerGiftState") == 1;
	}

	public void SetNewPlayerGiftState(bool bought)
	{
		PlayerPrefs.SetInt("NewPlayerGiftState", bought ? 1 : 0);
	}

	public bool GetShowOnlineGiftState()
	{
		return PlayerPrefs.GetInt("ShowOnlineGiftState") == 1;
	}

	public int GetItemNum(ItemType type)
	{
		return PlayerPrefs.GetInt(type.ToString());
	}

	public void AddItemNum(ItemType type, int num)
	{
		PlayerPrefs.SetInt(type.ToString(), GetItemNum(type) + num);
	}
}
