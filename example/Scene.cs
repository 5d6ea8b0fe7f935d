using System;
using UnityEngine;

// What Unity's scene and prefabs would hold: the objects, their fields and how they join.
public static class Scene
{
	public const float FrameTime = 0.125f;

	public static void Load()
	{
		foreach (GameObject old in GameObject.All) old.SetActive(false);
		GameObject.All.Clear();
		GameData.Instance.CollectCoin = 0;
		GameData.Instance.CurPlayerState = PlayerState.Run;
		QualitySetting.IsHighQuality = true;
		// Effects' art is not here: blank placeholders.
		foreach (string effect in new[] { "UICoin", "MustKillEffect" }) Resources.Prefabs["Effect/" + effect] = new Prefab { Build = () => new GameObject(effect) };
		Resources.Prefabs["UIScene/DuplicateItem"] = new Prefab { Build = DuplicateItem };

		GameObject player = Make("Player");
		player.tag = "Player";
		player.AddComponent<Collider>();
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.getCoinParticle = Make("CoinParticle", player.transform).AddComponent<ParticleSystem>();
		controller.curMustkill = "MustKillEffect";
		Make("MustKillCheck", player.transform).AddComponent<MustKillCheck>();
		Make("Effects").AddComponent<CollectEffectManager>();
		AudioManger audio = Make("Audio").AddComponent<AudioManger>();
		audio.sounds = Array.ConvertAll(Enum.GetNames<AudioManger.SoundName>(), n => Make(n, audio.transform).AddComponent<AudioSource>());

		string[] items = { "Coin", "BridgeObstacle", "CommonObstacle", "CrossStone", "LaderCaiDui", "Cabinet", "DingBan", "WoodleStrange", "TollStation" };
		for (int i = 0; i < items.Length; i++)
		{
			GameObject item = Make(items[i]);
			item.tag = "Item";
			item.transform.position = new Vector3(0, 0, 10 * (i + 1));
			item.AddComponent<Collider>();
			item.AddComponent<Animation>();
			item.AddComponent(typeof(ItemBase).Assembly.GetType(items[i]));
		}
		Make("Part", Find("CommonObstacle"));
		Make("CabinetTrigger", Find("Cabinet")).AddComponent<CabinetTrigger>();
		Make("DingBanTrigger", Find("DingBan")).AddComponent<DingBanTrigger>();
		Make("WoodleStrangeTrigger", Find("WoodleStrange")).AddComponent<WoodleStrangeTrigger>();
		Make("TollStationTrigger", Make("Gate", Find("TollStation")).transform).AddComponent<TollStationTrigger>();

		Make("LoadingPage").AddComponent<LoadingPage>();
		Make("GiftBox", null, false).AddComponent<GiftBox>();
		UIController ui = Make("UI").AddComponent<UIController>();
		DuplicateBoxManage box = Make("DuplicateBox", ui.transform, false).AddComponent<DuplicateBoxManage>();
		ui.boxes[UIBoxType.DuplicateBox] = box;
		box.scrollArea = Make("ScrollArea", box.transform).AddComponent<tk2dUIScrollableArea>();
		box.itemParent = Make("Content", box.scrollArea.transform).transform;
		box.finger = Make("Finger", box.transform).transform;
		Make("Hand", box.finger);
		box.curStrngthText = Make("Strength", box.transform).AddComponent<EasyFontTextMesh>();
		box.eftmRecoverCountDown = Make("CountDown", box.transform).AddComponent<EasyFontTextMesh>();
		box.newplayerGift = Make("NewPlayerGift", box.transform).transform;
		GameObject.Frame(FrameTime);
	}

	// The UIScene/DuplicateItem prefab: one row of the level-select box.
	static GameObject DuplicateItem()
	{
		GameObject row = new GameObject("DuplicateItem");
		DuplicateItem item = row.AddComponent<DuplicateItem>();
		item.itemIcon = Make("Icon", row.transform).AddComponent<tk2dSprite>().transform;
		item.iconBG = Make("Background", row.transform).AddComponent<tk2dSprite>();
		item.itemStars = Make("Stars", row.transform).transform;
		for (int i = 0; i < 3; i++) Make("Star", item.itemStars);
		item.itemLevelId = Make("LevelId", row.transform).AddComponent<EasyFontTextMesh>();
		item.itemLevelName = Make("LevelName", row.transform).AddComponent<EasyFontTextMesh>();
		item.itemExpendPower = Make("ExpendPower", row.transform).AddComponent<EasyFontTextMesh>();
		GameObject button = Make("ChallengeButton", row.transform);
		button.AddComponent<Collider>();
		button.AddComponent<DuplicateClick>().duplicateItemScript = item;
		item.itemChallenge = new[] { Make("Locked", button.transform), Make("Challenge", button.transform), Make("Replay", button.transform) };
		return row;
	}

	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.SetActive(active);
		return o;
	}

	public static Transform Find(string name) => GameObject.All.Find(o => o.name == name)?.transform;
}
