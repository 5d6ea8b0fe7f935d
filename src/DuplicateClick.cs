/*
 * Forwards a UI click to the linked DuplicateItem's OnClick.
 */
using UnityEngine;

public class DuplicateClick : MonoBehaviour {

	public DuplicateItem duplicateItemScript;

	public void Click()
	{
		duplicateItemScript.OnClick();
	}
}
