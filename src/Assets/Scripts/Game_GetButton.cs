/*
 * Turns touch, keyboard and gamepad input into per-frame states for two players with eight buttons
 * each, published in the static btn array. Update first fills the raw flags itsbtnf, from touches
 * on mobile or from configured keys and pad axes elsewhere. It then compares them with last
 * frame's itsbtno to derive held, pressed and released flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_GetButton : MonoBehaviour {

	bool itsf;
	int itc;
	float itx, ity;

	public LayerMask[] ckLM;
	Vector2 tp;
	Collider2D col;


    KeyCodeSetter configKCS = new KeyCodeSetter();


//いろいろ変数
	bool[,] itsbtnf = new bool[2,8];
	bool[,] itsbtno = new bool[2,8];

	public static bool[,,] btn = new bool[2,3,8];
	//0=呼ばれているときだけ, 1=押した瞬間true, 2=離した瞬間true

	SoundManager soundM;
    

// -- Event Handler -- //
	void Start () {

		// Touch mode is fixed at start for iPhone and Android, and in that mode only player 0
		// receives input.
		itsf = (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android);

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	void Update () {

		// タッチ入力判定

		if(itsf){

			for(int i=0; i<2; i++){
				for(int j=0; j<8; j++) itsbtnf[i,j] = false;
			}

			itc = Input.touchCount;


			for(int i=0; i<itc; i++){

				itx = Input.touches[i].position.x;
				ity = Input.touches[i].position.y;


				tp = Camera.main.ScreenToWorldPoint(new Vector3(itx, ity, 0f));

				// Each touch is tested against eight layer masks, one per button, so ckLM needs at
				// least eight entries; several touches can hold different buttons at once.
				col = Physics2D.OverlapPoint(tp, ckLM[0]);
				if (col != null) {
					itsbtnf[0,0] = true;
				}


				col = Physics2D.OverlapPoint(tp, ckLM[1]);
				if (col != null) {
					itsbtnf[0,1] = true;
				}


				col = Physics2D.OverlapPoint(tp, ckLM[2]);
				if (col != null) {
					itsbtnf[0,2] = true;
				}


				col = Physics2D.OverlapPoint(tp, ckLM[3]);
				if (col != null) {
					itsbtnf[0,3] = true;
				}


				col = Physics2D.OverlapPoint(tp, ckLM[4]);
				if (col != null) {
					itsbtnf[0,4] = true;
				}


				col = Physics2D.OverlapPoint(tp, ckLM[5]);
				if (col != null) {
					itsbtnf[0,5] = true;
				}


				col = Physics2D.OverlapPoint(tp, ckLM[6]);
				if (col != null) {
					itsbtnf[0,6] = true;
				}


				col = Physics2D.OverlapPoint(tp, ckLM[7]);
				if (col != null) {
					itsbtnf[0,7] = true;
				}
			}


		}else{


			// キーもしくはボタン入力判定
            for (int i = 0; i < 2; i++)
            {

                // Buttons 0 to 3 read keys or raw axes: positive Y, negative Y, negative X and
                // positive X. The axis name takes the pad number from padconf[i,0]/20 + 1, so 45
                // reads Y_3P.
                itsbtnf[i, 0] = Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 0])) || Input.GetAxisRaw("Y_" + ((Title_ButtonCtrl.padconf[i, 0] / 20) + 1).ToString() + "P") > 0;
                itsbtnf[i, 1] = Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 1])) || Input.GetAxisRaw("Y_" + ((Title_ButtonCtrl.padconf[i, 0] / 20) + 1).ToString() + "P") < 0;
                itsbtnf[i, 2] = Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 2])) || Input.GetAxisRaw("X_" + ((Title_ButtonCtrl.padconf[i, 0] / 20) + 1).ToString() + "P") < 0;
                itsbtnf[i, 3] = Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 3])) || Input.GetAxisRaw("X_" + ((Title_ButtonCtrl.padconf[i, 0] / 20) + 1).ToString() + "P") > 0;

                for (int j = 0; j < 4; j++){
                    // Buttons 4 to 7 come from keyconf slots 4 to 7 or from pad codes
                    // padconf[i,0..3].
                    itsbtnf[i, j + 4] = (Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, j + 4])) || Input.GetKey(configKCS.PNumToKey(Title_ButtonCtrl.padconf[i, j])));
                }
			}
        }




		for(int i=0; i<2; i++){
			for(int j=0; j<8; j++){

				// Slot 1 is true only on the first pressed frame and slot 2 only on the first
				// released frame, with itsbtno holding last frame's state.
				if(itsbtnf[i,j]){
					btn[i,0,j] = true;
					btn[i,1,j] = !itsbtno[i,j];
					btn[i,2,j] = false;
					itsbtno[i,j] = true;

				}else{
					btn[i,0,j] = false;
					btn[i,1,j] = false;
					btn[i,2,j] = itsbtno[i,j];
					itsbtno[i,j] = false;
				}

			}
		}
	}
// -- End of Event Handler -- //

}
