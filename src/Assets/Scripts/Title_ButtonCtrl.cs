/*
 * Runs the title screen. Start loads saved key, pad and volume settings from PlayerPrefs into
 * static fields that other code can read, starts BGM if none is playing, and requests a fade-in.
 * Update waits for Enter or a click on empty space, then counts frames to swap the character
 * sprite, start the fade-out and finally load the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement; // 追加
using UnityEngine.UI;

public class Title_ButtonCtrl : MonoBehaviour
{
    SpriteRenderer[] mySR = new SpriteRenderer[2];
    /// <summary>
    /// pbn is -1 while waiting for input and 0 once pressed; pbc is the frame countdown after the
    /// press.
    /// </summary>
    private int pbn;
    private int pbc;
    private Vector2 tp;
    private Collider2D col;
    public Sprite[] Chr;
    /// <summary>
    /// Rows 0 and 1 come from the KeyConfig_0_ and KeyConfig_1_ prefs, and padconf rows from
    /// KeyConfig_2_ and KeyConfig_3_, each falling back to the defaults below.
    /// </summary>
    public static int[,] keyconf = new int[2,8];
    public static int[,] padconf = new int[2,4];
    public static int bgmvol;
    public static int sevol;

    private SoundManager soundM;

    // Start is called before the first frame update
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            GameObject.Find("T_Press").GetComponent<Text>().text = "画面をタップだ！";
        }
        else {
            GameObject.Find("T_Press").GetComponent<Text>().text = "画面をクリックだ！<size=\"11\">\nＥｎｔｅｒでもＯＫ！\n</size> ";
        }
        GameObject.Find("T_Copyright").GetComponent<Text>().text = "(C) BRINOBEX 2020-" + System.DateTime.Now.Year.ToString();
        int[,] keydef = { { 96, 30, 62, 82, 20, 99, 101, 80 }, { 51, 45, 47, 49, 46, 44, 48, 52 } };
        int[,] paddef = { { 3, 2, 5, 8 }, { 23, 22, 25, 28 } };
        for(int n=0;n<=7;n++)
        {
          keyconf[0,n] = PlayerPrefs.GetInt("KeyConfig_0_"+n, keydef[0,n]);
          keyconf[1,n] = PlayerPrefs.GetInt("KeyConfig_1_"+n, keydef[1,n]);
        }
        for(int n=0;n<=3;n++)
        {
          padconf[0,n] = PlayerPrefs.GetInt("KeyConfig_2_"+n, paddef[0,n]);
          padconf[1,n] = PlayerPrefs.GetInt("KeyConfig_3_"+n, paddef[1,n]);
        }
        // Volumes are stored levels; the default 2 becomes 0.5 for BGM (×0.25) and 0.75 for SE
        // (×0.375).
        bgmvol = PlayerPrefs.GetInt("BGMVolume", 2);
        sevol = PlayerPrefs.GetInt("SEVolume", 2);

        mySR[0] = GameObject.Find("Title").GetComponent<SpriteRenderer>();
        mySR[1] = GameObject.Find("Lauren").GetComponent<SpriteRenderer>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        // ＢＧＭが流れてなかったならば再生
        if (!(soundM.bgmCheck())) {
            soundM.bgmPlay(0, 0.25f * bgmvol);
        }

        pbn = -1;
        pbc = 75;
        FadeChange.isFadeIn = true;
    }

    // Update is called once per frame
    void Update()
    {
      if(pbn==-1) {
        if( (Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)) ) {
          soundM.sePlay(34, 0.375f * sevol);
          pbn = 0;
          return;
        }
        if ( Input.GetMouseButtonDown(0) ) {
            tp = Camera.main.ScreenToWorldPoint( Input.mousePosition);
            //タップした場所にコライダー（透明の壁あるいは切り取り線）があるか
            col = Physics2D.OverlapPoint(tp );
            // Clicks that hit any collider are skipped here, so tapping the link object does not
            // also advance the title.
            if(col == null) {
              // コライダーに何もかかってなくてもタッチしてたら切り替え
              soundM.sePlay(34, 0.375f * sevol);
              pbn = 0;
              return;
            }
        }
      }
      else {
        pbc--;
        // 後はもう機械的に切り替えれば上手く行くな
        if (pbc > 45) {
          // With pbc starting at 75, offset 9 hits at 74, 64 and 54 and offset 4 at 69, 59 and 49,
          // so the sprite alternates every five frames.
          if ((pbc-45) % 10 == 9) {
            mySR[1].sprite = Chr[3];
            return;
          }
          if ((pbc-45) % 10 == 4) {
            mySR[1].sprite = Chr[2];
            return;
          }
        }
        else if (pbc == 45) {
          // Fade-out begins 30 frames after the press; the scene loads once pbc reaches 0, 45
          // frames later.
          FadeChange.isFadeOut = true;
        }
        else if (pbc <= 0) {
          DontDestroyOnLoad( GameObject.Find("SoundManager") );
          SceneManager.LoadScene("titlesel");
        }
      }
    }
}
