/*
 * Plays note, block-fall and friction clips through this object's AudioSource and keeps a sound
 * on/off flag in PlayerPrefs under "Sound", where 1 means on. Start reapplies the stored flag by
 * setting every scene AudioSource's volume to 0 or 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioController : MonoBehaviour {

	AudioSource source;
	public List<AudioClip> doremi;
	public AudioClip blockFall;
	public AudioClip friction;
	private float vol = 1f;


	void Start() {
		float sound = PlayerPrefs.GetFloat("Sound", 1f);
		// Any stored value other than exactly 1 counts as muted.
		if (sound == 1f) {
			unmute();
		}
		else {
			mute();
		}
	}
	void Awake(){

		source = GetComponent<AudioSource> ();
	}
	
	public void play(int i){

		// i indexes the doremi list and must be in range, or the indexer throws.
		source.PlayOneShot (doremi [i], vol);
	}

	public void playBlockFall()
	{
		source.PlayOneShot (blockFall, vol);
	}

	public void playFriction()
	{
		source.PlayOneShot (friction, vol);
	}

	public void mute(){
		// Only AudioSources present at this moment are changed.
		AudioSource[] audios = GameObject.FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
		for (int i = 0; i < audios.Length; i++) {
			audios [i].volume = 0;
		}
		PlayerPrefs.SetFloat ("Sound", 0f);

	}

	public void unmute(){
		AudioSource[] audios = GameObject.FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
		for (int i = 0; i < audios.Length; i++) {
			audios [i].volume = 1f;
		}
		PlayerPrefs.SetFloat ("Sound", 1f);
	}

	public bool isSoundOn()
	{
		return (PlayerPrefs.GetFloat ("Sound", 1f) == 1f);
	}
}
