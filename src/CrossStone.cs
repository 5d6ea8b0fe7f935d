/*
 * A stone obstacle whose hit is ignored while the player is rolling.
 */
using UnityEngine;

public class CrossStone : ObstacleBase {

	#region implemented abstract members of ObstacleBase

	public override void GetItem ()
	{
		if (GameData.Instance.CurPlayerState == PlayerState.Roll) {
			return;
		}
		
		base.GetItem ();
	}

	#endregion
}
