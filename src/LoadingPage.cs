using UnityEngine;

public class LoadingPage : MonoBehaviour {
	public static LoadingPage Instance;
	public int minLevelStartCount;
	public int enterDuplicateBoxCount;

	void Awake ()
	{
		Instance = this;
	}
}
