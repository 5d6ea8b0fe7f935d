using UnityEngine;

public abstract class ItemBase : MonoBehaviour {
	public abstract void Init ();
	public abstract void GetItem ();
	public abstract void PlayItemAnimation ();
	public abstract void Reset ();

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("Player")) {
			GetItem ();
		}
	}

	public void HideObj ()
	{
		gameObject.SetActive (false);
	}

	public void MustKillEffect (string effectName)
	{
		CollectEffectManager.Instance.Place (effectName, transform.position);
		HideObj ();
	}
}
