using UnityEngine;

public class ObstacleBase : ItemBase {
	public override void Init ()
	{
		gameObject.SetActive (true);
	}

	public override void GetItem ()
	{
		GameData.Instance.CurPlayerState = PlayerState.Dead;
	}

	public override void PlayItemAnimation ()
	{
		GetComponent<Animation>().Play();
	}

	public override void Reset ()
	{
		gameObject.SetActive (true);
	}

	public void Action ()
	{
		PlayItemAnimation ();
	}
}
