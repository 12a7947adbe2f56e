/*
 * Plays music and sound effects through two AudioSources, a looping-capable BGM source and a
 * one-shot effect source. bgmPlay uses one index for both bgmtrack and bgmloopf, so those arrays
 * must line up entry for entry.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioClip[] bgmtrack;
	public AudioClip[] setrack;
	public bool[] bgmloopf;
	public AudioSource bgmSource, seSource;
	// Start is called before the first frame update
	void Start() { }
	public void bgmPlay(int track, float vol) {
		bgmSource.clip = bgmtrack[track];
		bgmSource.volume = vol;
		bgmSource.loop = bgmloopf[track];
		bgmSource.Play();
	}
	public void bgmVolC(float vol) {
		bgmSource.volume = vol;
	}
	public void bgmStop() {
		bgmSource.Stop();
	}
	public bool bgmCheck() {
		return bgmSource.isPlaying;
	}
	public void sePlay(int track, float vol) {
		seSource.PlayOneShot(setrack[track], vol);
	}
}
