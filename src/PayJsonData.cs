using UnityEngine;
using System.Collections.Generic;
using System.Text.Json;

public enum PayType { NewPlayerGift, ThreeStarGift, FourStarGift, FiveStarGift }

// Resources/Data/PayJsonData.txt: each gift's content, such as "Coin*2000|Jewel*20".
public class PayJsonData : SingletonBase<PayJsonData>
{
	private Dictionary<string, string> contents = JsonSerializer.Deserialize<Dictionary<string, string>>((Resources.Load("Data/PayJsonData") as TextAsset).text);

	public string GetContent(PayType type)
	{
		return contents[type.ToString()];
	}
}
