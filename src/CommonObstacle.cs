/*
 * On Reset, reactivates every child object and moves each back to its parent's local origin.
 */
using UnityEngine;

public class CommonObstacle : ObstacleBase {
	public override void Reset ()
	{
		base.Reset ();
		int childs = transform.childCount;
		
		for (int i = 0; i < childs; i++) {
			transform.GetChild (i).gameObject.SetActive (true);
			transform.GetChild (i).localPosition = Vector3.zero;
		}
	}
}
