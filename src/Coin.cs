/*
 * A collectible coin that, on pickup, plays the player's coin particle, adds to the collected
 * count and plays a sound before hiding itself; Reset stops its animation.
 */
using UnityEngine;
using PathologicalGames;

public class Coin : PropsBase {
	private SpawnPool itemPool ;
	
	#region implemented abstract members of ItemBase
	public override void Init ()
	{
		base.Init ();
	}
	public override void GetItem ()
	{
		PlayerController.Instance.PlayGetCoinParticle ();
		// Adds CoinMultiple rather than one, so a multiplier of 2 credits two coins per pickup.
		GameData.Instance.CollectCoin += GameData.Instance.CoinMultiple;
		AudioManger.Instance.PlaySound (AudioManger.SoundName.Get);
		HideObj ();
		// The flying UI coin effect is only shown at high quality.
		if (QualitySetting.IsHighQuality) {
			CollectEffectManager.Instance.Place ("UICoin", new Vector3 (47f, 375f, 0f));
		}
	}
	
	public override void PlayItemAnimation ()
	{
		GetComponent<Animation>().Play();
	}
	
	public override void Reset ()
	{
		base.Reset ();
		GetComponent<Animation>().Stop();
	}

	#endregion
}
