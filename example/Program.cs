using System;
using System.Linq;
using UnityEngine;

Scene.Load();
string line;
while ((line = Console.ReadLine()) != null)
{
	try { Host.Do(line); }
	catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
}

// The engine's part: touches, trigger contacts, frames, the pay service, a look at the screen.
public static class Host
{
	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string arg = words.Length > 1 ? words[1] : "";
		GameObject box = DuplicateBoxManage.Instance.gameObject;
		switch (words[0])
		{
			case "open": UIController.Instance.Show(UIBoxType.DuplicateBox); break;
			case "click":
				// A touch reaches the button only through its enabled collider.
				Transform button = DuplicateBoxManage.Instance.itemParent.GetChild(int.Parse(arg) - 1).GetComponent<DuplicateItem>().itemChallenge[0].transform.parent;
				if (button.GetComponent<Collider>().enabled) button.gameObject.SendMessage("Click");
				break;
			case "send": box.SendMessage(arg); break;
			// The pay service stand-in: nothing is ever paid here.
			case "pay": box.SendMessage("Buy" + arg + "CallBack", "Fail"); break;
			case "hit":
				GameObject trigger = Scene.Find(arg).gameObject, other = Scene.Find(words[2]).gameObject;
				if (trigger.activeInHierarchy && other.activeInHierarchy) trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
				break;
			case "spawn": Scene.Find(arg).GetComponent<ItemBase>().Init(); break;
			case "reset": Scene.Find(arg).GetComponent<ItemBase>().Reset(); break;
			case "wait":
				for (float t = 0; t < float.Parse(arg); t += Scene.FrameTime) GameObject.Frame(Scene.FrameTime);
				break;
			case "roll": GameData.Instance.CurPlayerState = PlayerState.Roll; break;
			case "mustkill": PlayerController.Instance.IsMustKilling = arg == "on"; break;
			case "quality": QualitySetting.IsHighQuality = arg == "high"; break;
			case "look": Look(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	static void Look()
	{
		foreach (GameObject o in GameObject.All.Where(o => o.transform.parent == null)) Print(o.transform, "");
		PlayerData data = SingletonBase<PlayerData>.Instance;
		GiftBox gift = GiftBox.Instance;
		Console.WriteLine($"shown boxes: {string.Join(", ", UIController.Instance.shownBoxes)}" + (gift.gameObject.activeSelf ? $" | gift box: {gift.giftType}, new player {gift.isNewPlayerGift}" : ""));
		Console.WriteLine($"coins: {GameData.Instance.CollectCoin} | player: {GameData.Instance.CurPlayerState} | strength: {data.GetStrength()} | selected level: {PlayerPrefs.GetInt("SelectedLevel")}");
		Console.WriteLine("items: " + string.Join(", ", Enum.GetValues<PlayerData.ItemType>().Select(t => t + " " + data.GetItemNum(t))));
	}

	static void Print(Transform t, string indent)
	{
		GameObject o = t.gameObject;
		if (!o.activeSelf) return;
		string text = o.GetComponent<EasyFontTextMesh>()?.text, sprite = o.GetComponent<tk2dSprite>()?.spriteName;
		Console.WriteLine(indent + o.name + (text != null ? $" \"{text}\"" : "") + (sprite != null ? $" [{sprite}]" : "")
			+ (o.GetComponent<Collider>()?.enabled == false ? " (collider off)" : "") + (o.GetComponent<Animation>()?.isPlaying == true ? " (animating)" : "")
			+ (t.localPosition.Equals(Vector3.zero) ? "" : " at " + t.position));
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), indent + "  ");
	}
}
