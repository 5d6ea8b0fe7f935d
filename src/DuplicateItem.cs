/*
 * Shows one level row in the level-select list, with its stars, icon, name and strength cost, and
 * one of three styles: cleared, current or locked. The style depends on how the row's id compares
 * with PlayerData's current challenge level. Clicking it either opens the level info box or, if
 * strength is short, the strength box.
 */
using UnityEngine;

public class DuplicateItem : MonoBehaviour {

	public Transform itemIcon;
	public Transform itemStars;
	public EasyFontTextMesh itemLevelId;
	public EasyFontTextMesh itemLevelName;
	public EasyFontTextMesh itemExpendPower;
	public GameObject[] itemChallenge;
	public tk2dSprite iconBG;

	private int ThisLevelId;
	private int stars;
	/// <summary>
	/// The level's strength cost, read from LevelData in Init and compared in OnClick.
	/// </summary>
	private int thisLevelStrength;

	public void Init(int levelid , int star)
	{
		ThisLevelId = levelid;
		stars = star;
		thisLevelStrength = LevelData.Instance.GetExpendPower(ThisLevelId);

		// The first star children are turned on; for example, 2 stars with 3 children shows the
		// first two.
		for(int i = 0; i < itemStars.childCount; i ++)
		{
			if(i < stars)
			{
				itemStars.GetChild(i).gameObject.SetActive(true);
			}
			else
			{
				itemStars.GetChild(i).gameObject.SetActive(false);
			} 
		}

		itemIcon.GetComponent<tk2dSprite>().SetSprite(MissionData.Instance.GetMissionIcon(LevelData.Instance.GetMissionId(ThisLevelId)));
		itemLevelId.text = "第"+ThisLevelId+"关";
		itemLevelName.text = LevelData.Instance.GetName(ThisLevelId);
		itemExpendPower.text = thisLevelStrength.ToString();

		// Levels below the current one get style 2, the current level gets 1, and later levels get
		// 0.
		if(levelid < SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel())
		{
			ChangeChallenge(2);
			iconBG.SetSprite("level_icon_bg_3");
			itemLevelId.FontColorBottom = new Color(0.51171875f,0.9609375f,0);
			itemLevelId.FontColorTop = new Color(0.51171875f,0.9609375f,0);
			itemLevelId.OutlineColor = new Color(0.203125f,0.52734375f,0.05078125f);
		}
		else if(levelid == SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel())
		{
			ChangeChallenge(1);
			iconBG.SetSprite("level_icon_bg");
			itemLevelId.FontColorBottom = new Color(0.9453125f,0.7109375f,0.3359375f);
			itemLevelId.FontColorTop = new Color(0.9453125f,0.7109375f,0.3359375f);
			itemLevelId.OutlineColor = new Color(0.40234375f,0.16796875f,0.05859375f);
		}
		else
		{
			ChangeChallenge(0);
			iconBG.SetSprite("level_icon_bg_2");
			itemLevelId.FontColorBottom = new Color(0.48828125f,0.671875f,0.98828125f);
			itemLevelId.FontColorTop = new Color(0.48828125f,0.671875f,0.98828125f);
			itemLevelId.OutlineColor = new Color(0.0703125f,0.171875f,0.35546875f);
		}
	}

	/// <summary>
	/// Repeats the current-level style from Init, for callers that mark a row current after Init.
	/// </summary>
	public void SetCurrentChallenge()
	{
		ChangeChallenge(1);
		iconBG.SetSprite("level_icon_bg");
		itemLevelId.FontColorBottom = new Color(0.9453125f,0.7109375f,0.3359375f);
		itemLevelId.FontColorTop = new Color(0.9453125f,0.7109375f,0.3359375f);
		itemLevelId.OutlineColor = new Color(0.40234375f,0.16796875f,0.05859375f);
	}

	/// <summary>
	/// Every indicator and its parent's collider is turned off first, then one indicator is shown.
	/// Its collider is turned back on only for index 1 or 2, so rows with style 0 take no clicks.
	/// </summary>
	void ChangeChallenge(int index)
	{
		for(int i = 0; i < itemChallenge.Length; i ++)
		{
			itemChallenge[i].SetActive(false);
			itemChallenge[i].transform.parent.GetComponent<Collider>().enabled = false;
		}

		if(index > 0)
		{
			itemChallenge[index].transform.parent.GetComponent<Collider>().enabled = true;
		}
		itemChallenge[index].SetActive(true);
	}


	public void OnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

		int curPower = SingletonBase<PlayerData>.Instance.GetStrength();

		// Strength is only checked here, not deducted.
		if(curPower < thisLevelStrength)
		{
			DuplicateBoxManage.Instance.AddStrengthBtn();
			return;
		}

		SingletonBase<PlayerData>.Instance.SetSelectedLevel(ThisLevelId);
		UIController.Instance.Show(UIBoxType.LevelInfoBox);
	}
}
