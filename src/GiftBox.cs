using UnityEngine;

public class GiftBox : MonoBehaviour {
	public static GiftBox Instance;
	public PlayerData.ItemType giftType;
	public bool isNewPlayerGift;

	void Awake ()
	{
		Instance = this;
	}

	public void Show (PlayerData.ItemType type, bool newPlayerGift)
	{
		giftType = type;
		isNewPlayerGift = newPlayerGift;
		gameObject.SetActive (true);
	}
}
