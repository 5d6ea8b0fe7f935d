using UnityEngine;

public class AudioManger : MonoBehaviour {
	public enum SoundName { Get, ButtonClick, CashMachine }

	public static AudioManger Instance;
	public AudioSource[] sounds;

	void Awake ()
	{
		Instance = this;
	}

	public void PlaySound (SoundName soundName)
	{
		sounds [(int)soundName].Play ();
	}
}
