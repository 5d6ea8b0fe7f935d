using UnityEngine;

public class PlayerController : MonoBehaviour {
	public static PlayerController Instance;
	public bool IsMustKilling;
	public string curMustkill;
	public ParticleSystem getCoinParticle;

	void Awake ()
	{
		Instance = this;
	}

	public void PlayGetCoinParticle ()
	{
		getCoinParticle.Play ();
	}
}
