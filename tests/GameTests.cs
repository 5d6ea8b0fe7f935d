using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: they share the game's static state.
public class GameTests
{
	static DuplicateBoxManage Box => DuplicateBoxManage.Instance;
	static PlayerData Data => SingletonBase<PlayerData>.Instance;

	static void Load(params string[] prefs)
	{
		PlayerPrefs.DeleteAll();
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
		Scene.Load();
	}

	static void Do(params string[] commands) => Array.ForEach(commands, Host.Do);
	static string SecondsAgo(int seconds) => (DateTime.Now.Ticks - seconds * TimeSpan.TicksPerSecond).ToString();
	static bool Active(string name) => Scene.Find(name).gameObject.activeSelf;

	[Fact]
	public void OpeningListsTheLevelsByProgress()
	{
		Load("CurrentChallengeLevel", "2", "LevelStarState", "3", "NewPlayerGiftState", "1");
		Do("open");
		DuplicateItem[] rows = Enumerable.Range(0, 6).Select(i => Box.itemParent.GetChild(i).GetComponent<DuplicateItem>()).ToArray();
		Assert.Equal(810, Box.scrollArea.ContentLength);
		Assert.Equal("第1关 Village 2", rows[0].itemLevelId.text + " " + rows[0].itemLevelName.text + " " + rows[0].itemExpendPower.text);
		Assert.Equal("mission_coin", rows[0].itemIcon.GetComponent<tk2dSprite>().spriteName);
		Assert.True(rows[0].itemStars.GetChild(2).gameObject.activeSelf);
		Assert.False(rows[1].itemStars.GetChild(0).gameObject.activeSelf);
		Assert.Equal("level_icon_bg_3 level_icon_bg level_icon_bg_2", string.Join(" ", rows.Take(3).Select(r => r.iconBG.spriteName)));
		Assert.Equal(0.9609375f, rows[0].itemLevelId.FontColorTop.g);
		Assert.False(rows[2].itemChallenge[0].transform.parent.GetComponent<Collider>().enabled);
		Assert.Equal(rows[1].transform.position.y - 41, Box.finger.position.y);
		Assert.Equal("X 10", Box.curStrngthText.text);
		Assert.False(Box.newplayerGift.gameObject.activeSelf);
	}

	[Fact]
	public void StrengthRecoversAPointEachFiveMinutesAway()
	{
		Load("Strength", "3", "StrengthRecoverLT", SecondsAgo(21 * 60));
		Do("open", "wait 2");
		Assert.Equal(7, Data.GetStrength());
		Assert.Equal("X 7", Box.curStrngthText.text);
		Assert.StartsWith("03:5", Box.eftmRecoverCountDown.text);
	}

	[Fact]
	public void StrengthStopsAtTenAndTheCountdownHides()
	{
		Load("Strength", "3", "StrengthRecoverLT", SecondsAgo(3600));
		Do("open", "wait 1");
		Assert.Equal(10, Data.GetStrength());
		Assert.False(Box.eftmRecoverCountDown.gameObject.activeSelf);
	}

	[Fact]
	public void TheCountdownAddsAPointAtZero()
	{
		Load("Strength", "3", "StrengthRecoverLT", SecondsAgo(299));
		Do("open");
		Assert.Equal(4, Data.GetStrength());
		Do("wait 1");
		Assert.Equal("04:59", Box.eftmRecoverCountDown.text);
	}

	[Fact]
	public void ChoosingALevelTakesEnoughStrength()
	{
		Load("Strength", "4", "CurrentChallengeLevel", "6");
		Do("open", "click 1", "click 6");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal(new[] { UIBoxType.DuplicateBox, UIBoxType.LevelInfoBox, UIBoxType.StrngthBox }, UIController.Instance.shownBoxes);
	}

	[Fact]
	public void BackSlidesTheBoxOutAndButtonsShowTheirBoxes()
	{
		Load();
		Do("open", "send Back", "wait 1");
		Assert.False(Box.gameObject.activeSelf);
		Do("send AddStrengthBtn", "send ShowDoubleCoinBox");
		Assert.Equal(new[] { UIBoxType.ModelBox, UIBoxType.StrngthBox, UIBoxType.DoubleCoinBox }, UIController.Instance.shownBoxes);
	}

	[Theory]
	[InlineData("NewPlayer", PlayerData.ItemType.Coin, true)]
	[InlineData("ThreeStar", PlayerData.ItemType.ThreeStarGift, false)]
	[InlineData("FourStar", PlayerData.ItemType.FourStarGift, false)]
	[InlineData("FiveStar", PlayerData.ItemType.FiveStarGift, false)]
	public void GiftButtonsOpenTheGiftBox(string gift, PlayerData.ItemType type, bool newPlayerGift)
	{
		Load();
		Do("send Show" + gift + "GiftBox");
		Assert.True(GiftBox.Instance.gameObject.activeSelf);
		Assert.Equal((type, newPlayerGift), (GiftBox.Instance.giftType, GiftBox.Instance.isNewPlayerGift));
	}

	[Fact]
	public void PaidGiftsAddTheirContents()
	{
		Load();
		Do("open");
		Box.BuyNewPlayerGiftCallBack("Success");
		Box.BuyFiveStarGiftCallBack("Success");
		Assert.Equal(12000, Data.GetItemNum(PlayerData.ItemType.Coin));
		Assert.Equal(70, Data.GetItemNum(PlayerData.ItemType.Jewel));
		Assert.True(Data.GetNewPlayerGiftState());
		Assert.False(Box.newplayerGift.gameObject.activeSelf);
	}

	[Fact]
	public void UnpaidGiftsChangeNothing()
	{
		Load();
		Do("open");
		Do(Enum.GetNames<PayType>().Select(gift => "pay " + gift).ToArray());
		Assert.Equal(0, Data.GetItemNum(PlayerData.ItemType.Coin));
		Assert.False(Data.GetNewPlayerGiftState());
		Assert.True(Box.newplayerGift.gameObject.activeSelf);
	}

	[Fact]
	public void ACoinIsCollectedSpawnedAndReset()
	{
		Load();
		Do("hit Coin Player");
		Assert.Equal(1, GameData.Instance.CollectCoin);
		Assert.True(PlayerController.Instance.getCoinParticle.isPlaying);
		Assert.True(AudioManger.Instance.sounds[(int)AudioManger.SoundName.Get].isPlaying);
		Assert.False(Active("Coin"));
		Assert.Equal(new Vector3(47, 375, 0), Scene.Find("UICoin").position);
		Do("spawn Coin");
		Animation spin = Scene.Find("Coin").GetComponent<Animation>();
		Assert.True(Active("Coin") && spin.isPlaying);
		Do("reset Coin");
		Assert.False(spin.isPlaying);
		Do("quality low", "hit Coin Player");
		Assert.Equal(2, GameData.Instance.CollectCoin);
		Assert.Equal(1, CollectEffectManager.Instance.transform.childCount);
	}

	[Theory]
	[InlineData("BridgeObstacle", "", PlayerState.Dead)]
	[InlineData("CommonObstacle", "", PlayerState.Dead)]
	[InlineData("LaderCaiDui", "", PlayerState.Dead)]
	[InlineData("CrossStone", "", PlayerState.Dead)]
	[InlineData("CrossStone", "roll", PlayerState.Roll)]
	public void HittingAnObstacleCrashesAllButARollUnderCrossStone(string obstacle, string move, PlayerState after)
	{
		Load();
		Do(move, "hit " + obstacle + " Player");
		Assert.Equal(after, GameData.Instance.CurPlayerState);
	}

	[Fact]
	public void AResetCommonObstacleIsWholeAgain()
	{
		Load();
		Transform obstacle = Scene.Find("CommonObstacle"), part = obstacle.GetChild(0);
		part.gameObject.SetActive(false);
		part.localPosition = new Vector3(1, 2, 3);
		obstacle.gameObject.SetActive(false);
		Do("reset CommonObstacle");
		Assert.True(obstacle.gameObject.activeSelf && part.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, part.localPosition);
	}

	[Theory]
	[InlineData("CabinetTrigger", "Cabinet")]
	[InlineData("DingBanTrigger", "DingBan")]
	[InlineData("WoodleStrangeTrigger", "WoodleStrange")]
	[InlineData("TollStationTrigger", "TollStation")]
	public void OnlyThePlayerEnteringATriggerSetsOffItsObstacle(string trigger, string obstacle)
	{
		Load();
		Animation action = Scene.Find(obstacle).GetComponent<Animation>();
		Do("hit " + trigger + " Coin");
		Assert.False(action.isPlaying);
		Do("hit " + trigger + " Player");
		Assert.True(action.isPlaying);
	}

	[Fact]
	public void MustKillSmashesOnlyItemsWhileOn()
	{
		Load();
		Do("hit Coin CrossStone", "hit MustKillCheck Coin", "mustkill on", "hit MustKillCheck Player");
		Assert.True(Active("Coin") && Active("Player"));
		Do("hit MustKillCheck BridgeObstacle");
		Assert.False(Active("BridgeObstacle"));
		Assert.Equal(new Vector3(0, 0, 20), Scene.Find("MustKillEffect").position);
	}
}
