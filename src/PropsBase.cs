using UnityEngine;

public abstract class PropsBase : ItemBase {
	public override void Init ()
	{
		Reset ();
		PlayItemAnimation ();
	}

	public override void Reset ()
	{
		gameObject.SetActive (true);
	}
}
