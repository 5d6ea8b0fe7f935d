using UnityEngine;

// Resources/Data/MissionData.txt: a header, then one icon name a mission.
public class MissionData : SingletonBase<MissionData>
{
	private string[] rows = (Resources.Load("Data/MissionData") as TextAsset).text.Trim().Split('\n');

	public string GetMissionIcon(int missionId)
	{
		return rows[missionId].Trim();
	}
}
