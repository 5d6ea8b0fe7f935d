/*
 * Runs the level-select panel. It builds one scrolling row per level, slides the panel in and out,
 * and animates a strength counter from PlayerData change events. It also refills strength over
 * real time: Show settles the points earned while the panel was closed from a stored timestamp,
 * then starts a once-per-second countdown that keeps adding points and re-stamping that timestamp.
 * Gift buttons open a GiftBox, and the buy callbacks turn the pay content string for each pack
 * into item grants.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Holoville.HOTween;
public class DuplicateBoxManage : UIBoxBase
{
	/// <summary>
	/// Set in Init; DuplicateItem.OnClick reaches AddStrengthBtn through this reference.
	/// </summary>
	public static DuplicateBoxManage Instance;
	public tk2dUIScrollableArea scrollArea;
	private List<GameObject> duplicateItem = new List<GameObject>();
	/// <summary>
	/// Star count per level, where index 0 is level 1; it may be null or shorter than the number of
	/// rows, and missing entries are shown as 0 stars.
	/// </summary>
	private int[] levelStarState;
	private Object duplicateItemPrefab;
	private int currentChallengeLevel;
	private int itemCount = 6;
	public Transform itemParent;
	//-----------------------------
	public EasyFontTextMesh curStrngthText;

	private float playTime = 0.3f;
	/// <summary>
	/// Off-screen spot, used both as the start of the Show slide and as the Hide target.
	/// </summary>
	private Vector3 hidePos = new Vector3(500, 0 ,0);

	private int maxStrength = 10;
	/// <summary>
	/// Public so HOTween can tween it by name in ChangeStrengthValue; it holds the displayed value,
	/// which can lag PlayerData during a tween.
	/// </summary>
	public int curStrength;
	private int addStrength = 1;
	//-----------------------------
	private int recoverInterval = 300;	//5 * 60
	/// <summary>
	/// Seconds left until the next point, counted down by StrengthRecoverCountDown and shown as
	/// mm:ss.
	/// </summary>
	private int intRecoverCountDown;
	public GameObject AddBtnObj;
	public Transform finger;
	//------------------
	public Transform newplayerGift;
	public Transform threeStarGift;
	public Transform fourStarGift;
	public Transform fiveStarGift;
	public EasyFontTextMesh eftmRecoverCountDown;

	public override void Init ()
	{

		Instance = this;
		finger.gameObject.SetActive(false);

		levelStarState = SingletonBase<PlayerData>.Instance.GetLevelStarState();

		currentChallengeLevel = SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel();
		// The row count comes from LevelData, so the 6 set at the declaration only matters if Init
		// never runs.
		itemCount = LevelData.Instance.GetDataRow();

		duplicateItemPrefab = Resources.Load("UIScene/DuplicateItem");
		// Level ids are 1-based, so the row for level i sits at list index i - 1.
		for(int i = 1; i <= itemCount; i++)
		{

			duplicateItem.Add(Instantiate(duplicateItemPrefab) as GameObject);

			duplicateItem[i - 1].transform.parent = itemParent;
			// Rows step 135 units downward from y = 131; for example, level 3 lands at y = 131 -
			// 270 = -139.
			duplicateItem[i - 1].transform.localPosition = new Vector3(0, -135, 0) * (i - 1) + new Vector3(6.64f, 131,0);

			if(levelStarState != null && i <= levelStarState.Length)
			{
				duplicateItem[i - 1].GetComponent<DuplicateItem>().Init(i,levelStarState[i - 1]);
			}
			else
			{
				duplicateItem[i - 1].GetComponent<DuplicateItem>().Init(i,0);
			}

			// The current level gets the highlighted style and the pointing finger.
			if(i == currentChallengeLevel)
			{
				duplicateItem[i - 1].GetComponent<DuplicateItem>().SetCurrentChallenge();
				// The finger is placed 41 units below the current row; only its child is tweened,
				// so this anchor position stays fixed.
				finger.position = new Vector3(finger.position.x,duplicateItem[i - 1].transform.position.y - 41,0.3f);
				finger.gameObject.SetActive(true);
				// The yoyo with int.MaxValue loops bobs the finger back and forth for as long as
				// the panel exists.
				HOTween.To(finger.GetChild(0),0.5f,new TweenParms().Prop("localPosition",new Vector3(20f,-30f,0)).Loops(int.MaxValue,LoopType.Yoyo));
			}

		}
		// The visible height of 405 equals three 135-unit rows, and the content height grows by
		// 135 per level.
		scrollArea.VisibleAreaLength = 405f;
		scrollArea.ContentLength = 135 * itemCount;


		// A stored value of -1 means no recovery time has been recorded yet, so the current time
		// becomes the starting point for Show's elapsed-time math.
		if(SingletonBase<PlayerData>.Instance.GetStrengthRecoverLT() == -1)
		{
			SingletonBase<PlayerData>.Instance.SetStrengthRecoverLT(System.DateTime.Now.Ticks);
		}
	}

	void Update()
	{
		// The countdown label is hidden while strength is at or above maxStrength and shown
		// otherwise, checked every frame.
		if(SingletonBase<PlayerData>.Instance.GetStrength() >= maxStrength)
		{
			eftmRecoverCountDown.gameObject.SetActive(false);
		}
		else
		{
			eftmRecoverCountDown.gameObject.SetActive(true);
		}
	}
	void ShowRelativeBox()
	{
	}

	private void ShowDoubleCoinBox()
	{
		UIController.Instance.Show(UIBoxType.DoubleCoinBox);
	}

	private void OnEnable()
	{
		if(SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() > LoadingPage.Instance.minLevelStartCount)
		{
			LoadingPage.Instance.enterDuplicateBoxCount ++;
		}
		// The label is reset from PlayerData on each enable, so ChangeStrengthValue later starts
		// its tween from the true value.
		curStrength = SingletonBase<PlayerData>.Instance.GetStrength();
		curStrngthText.text = "X " + curStrength.ToString();
		// Subscribed on enable and removed in OnDisable, so a hidden panel gets no strength
		// events.
		SingletonBase<PlayerData>.Instance.StrengthChangeEvent += ChangeStrengthValue;
	}

	private void OnDisable()
	{
		SingletonBase<PlayerData>.Instance.StrengthChangeEvent -= ChangeStrengthValue;
	}

	private void ChangeStrengthValue(int num)
	{
		// The current value is read back from the label rather than the field, stripping the
		// leading "X"; int.Parse accepts the leftover leading space.
		if(curStrngthText.text.Substring(0,1) == "X")
		{
			curStrength = int.Parse(curStrngthText.text.Substring(1));
		}
		else
		{
			curStrength = int.Parse(curStrngthText.text);
		}

		// If the shown value already matches, no tween is started.
		if(curStrength == num)
		{
			return;
		}


		// The field counts from its old value to num over one second, and ChangeAnim rewrites the
		// label on each tween update.
		HOTween.To(this,1f,new TweenParms().Prop("curStrength", num).OnUpdate(ChangeAnim));

	}

	void ChangeAnim()
	{
		curStrngthText.text = "X " + curStrength.ToString();
	}

	#region bottomBtnCall
	public override void Back ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		Hide();
		UIController.Instance.Show(UIBoxType.ModelBox);
	}

	#endregion
	public override void Hide ()
	{
		playTime = 0.3f;
		// The panel slides to hidePos and is deactivated only when the tween completes, while
		// UIController is told about the hide at once.
		HOTween.To(transform,playTime,new TweenParms().Prop("position",hidePos).OnComplete(HideCall));
		UIController.Instance.Hide(UIBoxType.DuplicateBox);
	}

	private void HideCall()
	{
		// Deactivating the GameObject also stops the recovery coroutine started in Show.
		gameObject.SetActive(false);
	}

	public override void Show ()
	{
		// The panel starts off-screen and slides to the local origin.
		transform.localPosition = hidePos;
		itemParent.localPosition = new Vector3(0,0,0.3f);
		gameObject.SetActive(true);

		// High quality uses a 0.5 s elastic ease, and otherwise a plain 0.3 s slide.
		if(QualitySetting.IsHighQuality)
		{
			playTime = 0.5f;
			HOTween.To(transform,playTime,new TweenParms().Prop("localPosition",Vector3.zero).Ease(EaseType.EaseOutElastic,0.01f).OnComplete(ShowRelativeBox));
		}
		else
		{
			playTime = 0.3f;
			HOTween.To(transform,playTime,new TweenParms().Prop("localPosition",Vector3.zero).OnComplete(ShowRelativeBox));
		}

		int curLevel = SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel();
		
		// Scrolls so the current level is near the top; for example, level 5 with 10 rows gives (5
		// - 2) / 6 = 0.5.
		scrollArea.Value = (curLevel - 2) / (1.0f * (itemCount - 4));

		// Whole seconds elapsed since strength was last credited.
		long secondOff = SystemTicksToSecond(System.DateTime.Now.Ticks - SingletonBase<PlayerData>.Instance.GetStrengthRecoverLT());
		// Example: 700 s elapsed gives addNum = 2 and leftSecond = 100, so the next point is due
		// in 200 s. Strength gains are capped at maxStrength.
		if(secondOff > recoverInterval)
		{
			long addNum = secondOff / recoverInterval;
			int leftSecond =(int)(secondOff % recoverInterval);

			if(SingletonBase<PlayerData>.Instance.GetStrength() < maxStrength)
			{
				if(SingletonBase<PlayerData>.Instance.GetStrength() + addNum * addStrength > maxStrength)
				{
					SingletonBase<PlayerData>.Instance.SetStrength(maxStrength);
				}
				else
				{
					SingletonBase<PlayerData>.Instance.AddStrength((int)(addNum * addStrength));
				}
			}
			


			// The timestamp is re-stamped to now, so the credited intervals are not counted again;
			// the countdown then carries the leftover seconds.
			SingletonBase<PlayerData>.Instance.SetStrengthRecoverLT(System.DateTime.Now.Ticks);
			intRecoverCountDown = recoverInterval - leftSecond;
		}
		else
		{
			// Example: 120 s elapsed gives 180 s remaining. With exactly 300 s elapsed this branch
			// runs, and the countdown starts at 0 so the coroutine's first tick credits a point.
			intRecoverCountDown = recoverInterval - (int)secondOff;
		}

		// The new-player gift button shows only while that gift has not been bought.
		if(SingletonBase<PlayerData>.Instance.GetNewPlayerGiftState())
		{
			newplayerGift.gameObject.SetActive(false);
		}
		else
		{
			newplayerGift.gameObject.SetActive(true);
		}

		// A new countdown is started on each Show; the previous one ended when Hide deactivated
		// the object.
		StartCoroutine(StrengthRecoverCountDown());
	}
	
	long SystemTicksToSecond(long tick)
	{
		// Integer division by the 10,000,000 ticks per second drops any fraction of a second.
		return tick/System.TimeSpan.TicksPerSecond;
	}

	IEnumerator StrengthRecoverCountDown()
	{
		while(true)
		{

			// The counter is decremented before formatting, so the first tick shows one second
			// less than the value computed in Show.
			intRecoverCountDown --;
			eftmRecoverCountDown.text = GetFormatRecoverCountDownTime();


			// When the countdown expires, a point is added if below the cap. The countdown
			// restarts and the timestamp is re-stamped either way, which keeps Show's elapsed-time
			// math in step.
			if(intRecoverCountDown <= 0)
			{
				if(SingletonBase<PlayerData>.Instance.GetStrength() < maxStrength)
				{
					if(SingletonBase<PlayerData>.Instance.GetStrength() + addStrength > maxStrength)
					{
						SingletonBase<PlayerData>.Instance.SetStrength(maxStrength);
						yield break;
					}
					else
					{
						SingletonBase<PlayerData>.Instance.AddStrength(addStrength);
					}
				}

				intRecoverCountDown = recoverInterval;
				SingletonBase<PlayerData>.Instance.SetStrengthRecoverLT(System.DateTime.Now.Ticks);
			}

			yield return new WaitForSeconds(1);
		}
	}

	string GetFormatRecoverCountDownTime()
	{
		string second;
		string minute;

		// Example: 200 seconds gives minute 3 and second 20, which format as "03:20".
		int intSecond = intRecoverCountDown % 60;
		if(intSecond < 10)
		{
			second = "0" + intSecond;
		}
		else
		{
			second = "" + intSecond;
		}

		int intMinute = intRecoverCountDown / 60;
		if(intMinute < 10)
		{
			minute = "0" + intMinute;
		}
		else
		{
			minute = "" + intMinute;
		}

		return minute + ":" + second;
	}
	

	public void AddStrengthBtn()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		// Opens the strength box; DuplicateItem also calls this when the player lacks the strength
		// a level needs.
		UIController.Instance.Show(UIBoxType.StrngthBox);
	}

	void ShowNewPlayerGiftBox()
	{
		// Each gift button plays the cash sound and opens the shared GiftBox with its item type;
		// only the new-player gift passes true.
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
		GiftBox.Instance.Show(PlayerData.ItemType.Coin,true);
	}

	void ShowThreeStarGiftBox()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
		GiftBox.Instance.Show(PlayerData.ItemType.ThreeStarGift,false);
	}

	void ShowFourStarGiftBox()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
		GiftBox.Instance.Show(PlayerData.ItemType.FourStarGift,false);
	}

	void ShowFiveStarGiftBox()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
		GiftBox.Instance.Show(PlayerData.ItemType.FiveStarGift,false);
	}



	public void BuyNewPlayerGiftCallBack(string result)
	{
		// Items are granted only when the result equals "Success"; any other result is just
		// logged.
		if(result.CompareTo("Success") == 0)
		{
			
			AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);

			string str = SingletonBase<PayJsonData>.Instance.GetContent(PayType.NewPlayerGift);

			// The content has the form "Type*count|Type*count"; for example, "Coin*100|Jewel*5"
			// adds 100 coins and 5 jewels.
			string[] strList = str.Split('|'); 

			for(int i = 0; i < strList.Length; i++)
			{
				// Enum.Parse throws on a name that is not an ItemType, and int.Parse throws on a
				// non-numeric count.
				SingletonBase<PlayerData>.Instance.AddItemNum((PlayerData.ItemType)(System.Enum.Parse(typeof(PlayerData.ItemType), strList[i].Split('*')[0])), int.Parse(strList[i].Split('*')[1]));
			}

			// The bought flag is what Show checks to keep the button hidden on later visits.
			SingletonBase<PlayerData>.Instance.SetNewPlayerGiftState(true);
			if(SingletonBase<PlayerData>.Instance.GetShowOnlineGiftState())
			{
				newplayerGift.gameObject.SetActive(false);
			}
			else
			{
				newplayerGift.gameObject.SetActive(false);
			}
		
			// The event reports the player's jewel count after the grant.
			CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_NewPlayer_package, new string[2] {"用户钻石数.", SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString()});
		}
		else
		{
			Debug.Log("Buy new player gfit fail");
		}
	}
	
	public void BuyThreeStarGiftCallBack(string result)
	{
		if(result.CompareTo("Success") == 0)
		{
			
			AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);

			// Same "Type*count|" parsing as the new-player pack, but this pack has no bought flag
			// or button change.
			string str = SingletonBase<PayJsonData>.Instance.GetContent(PayType.ThreeStarGift);
			
			string[] strList = str.Split('|'); 
			
			for(int i = 0; i < strList.Length; i++)
			{

				SingletonBase<PlayerData>.Instance.AddItemNum((PlayerData.ItemType)(System.Enum.Parse(typeof(PlayerData.ItemType), strList[i].Split('*')[0])), int.Parse(strList[i].Split('*')[1]));
			}			
		}
		else
		{
			Debug.Log("Buy three star gfit fail");
		}
	}
	
	public void BuyFourStarGiftCallBack(string result)
	{
		if(result.CompareTo("Success") == 0)
		{
			
			AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);

			string str = SingletonBase<PayJsonData>.Instance.GetContent(PayType.FourStarGift);
			
			string[] strList = str.Split('|'); 
			
			for(int i = 0; i < strList.Length; i++)
			{

				SingletonBase<PlayerData>.Instance.AddItemNum((PlayerData.ItemType)(System.Enum.Parse(typeof(PlayerData.ItemType), strList[i].Split('*')[0])), int.Parse(strList[i].Split('*')[1]));
			}
		}
		else
		{
			Debug.Log("Buy Four star gfit fail");
		}
	}
	
	public void BuyFiveStarGiftCallBack(string result)
	{
		if(result.CompareTo("Success") == 0)
		{
			
			AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);

			string str = SingletonBase<PayJsonData>.Instance.GetContent(PayType.FiveStarGift);
			
			string[] strList = str.Split('|'); 
			
			for(int i = 0; i < strList.Length; i++)
			{

				SingletonBase<PlayerData>.Instance.AddItemNum((PlayerData.ItemType)(System.Enum.Parse(typeof(PlayerData.ItemType), strList[i].Split('*')[0])), int.Parse(strList[i].Split('*')[1]));
			}
		}
		else
		{
			Debug.Log("Buy five star gfit fail");
		}
	}
}
