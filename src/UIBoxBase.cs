using UnityEngine;

public abstract class UIBoxBase : MonoBehaviour
{
	public abstract void Init ();
	public abstract void Show ();
	public abstract void Hide ();
	public abstract void Back ();
}
