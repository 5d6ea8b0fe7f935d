using UnityEngine;

// Resources/Data/LevelData.txt: a header, then one "name,strength,mission" row a level.
public class LevelData : SingletonBase<LevelData>
{
	private string[] rows = (Resources.Load("Data/LevelData") as TextAsset).text.Trim().Split('\n');

	public int GetDataRow()
	{
		return rows.Length - 1;
	}

	public string GetName(int levelId)
	{
		return GetValue(levelId, 0);
	}

	public int GetExpendPower(int levelId)
	{
		return int.Parse(GetValue(levelId, 1));
	}

	public int GetMissionId(int levelId)
	{
		return int.Parse(GetValue(levelId, 2));
	}

	string GetValue(int levelId, int column)
	{
		return rows[levelId].Split(',')[column].Trim();
	}
}
