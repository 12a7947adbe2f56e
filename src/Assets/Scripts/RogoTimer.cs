/*
 * Shows the logo screen: it starts BGM track 0 at the stored volume (default 2, which gives 0.5)
 * and, if any of the four save files has a Goal key, replaces the logo with a random sprite from
 * Chr[0] to Chr[11]. A frame counter then fades in on frame 1, fades out on frame 200 and loads
 * "title" on frame 240.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RogoTimer : MonoBehaviour {
	int rogocnt;
	public Sprite[] Chr;
	// Start is called before the first frame update
	void Start() {
		if (PlayerPrefs.HasKey("File_0_Goal") || PlayerPrefs.HasKey("File_1_Goal") || PlayerPrefs.HasKey("File_2_Goal") || PlayerPrefs.HasKey("File_3_Goal")) { GameObject.Find("rogo").GetComponent<SpriteRenderer>().sprite = Chr[Random.Range(0, 12)]; }
		GameObject.Find("SoundManager").GetComponent<SoundManager>().bgmPlay(0, 0.25f * PlayerPrefs.GetInt("BGMVolume", 2));
		rogocnt = 0;
	}
	// Update is called once per frame
	void Update() {
		rogocnt++;
		if (rogocnt == 1) { FadeChange.isFadeIn = true; }
		else if (rogocnt == 200) { FadeChange.isFadeOut = true; }
		else if (rogocnt == 240) { SceneManager.LoadScene("title"); }
	}
}
