using UnityEngine;

public class CollectEffectManager : MonoBehaviour {
	public static CollectEffectManager Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void Place (string effectName, Vector3 pos)
	{
		GameObject effect = Instantiate (Resources.Load ("Effect/" + effectName)) as GameObject;
		effect.transform.parent = transform;
		effect.transform.position = pos;
	}
}
