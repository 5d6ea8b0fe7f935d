using UnityEngine;
using System.Collections.Generic;

public enum UIBoxType { ModelBox, DuplicateBox, LevelInfoBox, StrngthBox, DoubleCoinBox }

public class UIController : MonoBehaviour
{
	public static UIController Instance;
	public Dictionary<UIBoxType, UIBoxBase> boxes = new Dictionary<UIBoxType, UIBoxBase>();
	public HashSet<UIBoxType> shownBoxes = new HashSet<UIBoxType>();

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		foreach(UIBoxBase box in boxes.Values)
		{
			box.Init();
		}
	}

	public void Show(UIBoxType type)
	{
		shownBoxes.Add(type);
		if(boxes.ContainsKey(type))
		{
			boxes[type].Show();
		}
	}

	// Only forgets the box: the box's own Hide calls this, so calling it back would never end.
	public void Hide(UIBoxType type)
	{
		shownBoxes.Remove(type);
	}
}
