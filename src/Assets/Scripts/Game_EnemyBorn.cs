/*
 * Builds a static cache of 48 sprite groups the first time any instance wakes, and later instances
 * reuse it. It spawns enemy prefabs as children of this object. Because every enemy is a child
 * here, DestroyEnemys can clear them all and SearchTarget can scan them for the nearest eligible
 * one. ChrPreset cuts colour-specific frame runs out of the cached groups. Update counts down the
 * per-slot timers in Game_StageInit while the game is not paused. myshotc is static, shared state
 * that is reset to zero whenever all enemies are cleared.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Attach one instance to the object that should parent every spawned enemy, since the search and
/// the clearing only walk this transform's direct children.
/// </summary>
public class Game_EnemyBorn : MonoBehaviour
{

    // キャラ画像：配列＝キャラ
	public static List<Sprite[]> b_Chr = new List<Sprite[]>(48);

	//自機発射数カウント
	public static int[] myshotc = new int[2];

	private Game_MyCtrl myMC;
	private SoundManager soundM;

	// Use this for initialization
	void Awake () {
		//一回だけ実行
		if(b_Chr.Count == 0){
			//キャラ画像読みこみ
			Sprite[] texS = Resources.LoadAll<Sprite>("Images/gchara/");
			// The loop runs over cases 0 to 47, so the default branch is never reached. Cases 0 to
			// 18 use "en" names, 19 to 28 use "bo"/"bc" names, 29 to 40 and 47 use "pa" names, and
			// 41 to 46 use "ea"/"ef" names.
			for(int i=0; i<48; i++){
				switch(i){
				case 0:
					Sprite[] ec00 = new Sprite[12];
					for(int j=0; j<12; j++)ec00[j] = Array.Find( texS,sprite => sprite.name.Equals("en00_" + j.ToString()) );
					b_Chr.Add(ec00);
					break;
				case 1:
					Sprite[] ec01 = new Sprite[9];
					for(int j=0; j<9; j++)ec01[j] = Array.Find( texS,sprite => sprite.name.Equals("en01_" + j.ToString()) );
					b_Chr.Add(ec01);
					break;
				case 2:
					Sprite[] ec02 = new Sprite[4];
					for(int j=0; j<4; j++)ec02[j] = Array.Find( texS,sprite => sprite.name.Equals("en02_" + j.ToString()) );
					b_Chr.Add(ec02);
					break;
				case 3:
					Sprite[] ec03 = new Sprite[8];
					for(int j=0; j<8; j++)ec03[j] = Array.Find( texS,sprite => sprite.name.Equals("en03_" + j.ToString()) );
					b_Chr.Add(ec03);
					break;
				case 4:
					Sprite[] ec04 = new Sprite[4];
					for(int j=0; j<4; j++)ec04[j] = Array.Find( texS,sprite => sprite.name.Equals("en04_" + j.ToString()) );
					b_Chr.Add(ec04);
					break;
				case 5:
					Sprite[] ec05 = new Sprite[4];
					for(int j=0; j<4; j++)ec05[j] = Array.Find( texS,sprite => sprite.name.Equals("en05_" + j.ToString()) );
					b_Chr.Add(ec05);
					break;
				case 6:
					Sprite[] ec06 = new Sprite[2];
					for(int j=0; j<2; j++)ec06[j] = Array.Find( texS,sprite => sprite.name.Equals("en06_" + j.ToString()) );
					b_Chr.Add(ec06);
					break;
				case 7:
					Sprite[] ec07 = new Sprite[10];
					for(int j=0; j<10; j++)ec07[j] = Array.Find( texS,sprite => sprite.name.Equals("en07_" + j.ToString()) );
					b_Chr.Add(ec07);
					break;
				case 8:
					Sprite[] ec08 = new Sprite[12];
					for(int j=0; j<12; j++)ec08[j] = Array.Find( texS,sprite => sprite.name.Equals("en08_" + j.ToString()) );
					b_Chr.Add(ec08);
					break;
				case 9:
					Sprite[] ec09 = new Sprite[3];
					for(int j=0; j<3; j++)ec09[j] = Array.Find( texS,sprite => sprite.name.Equals("en09_" + j.ToString()) );
					b_Chr.Add(ec09);
					break;
				case 10:
					Sprite[] ec10 = new Sprite[2];
					for(int j=0; j<2; j++)ec10[j] = Array.Find( texS,sprite => sprite.name.Equals("en10_" + j.ToString()) );
					b_Chr.Add(ec10);
					break;
				case 11:
					Sprite[] ec11 = new Sprite[6];
					for(int j=0; j<6; j++)ec11[j] = Array.Find( texS,sprite => sprite.name.Equals("en11_" + j.ToString()) );
					b_Chr.Add(ec11);
					break;
				case 12:
					Sprite[] ec12 = new Sprite[2];
					for(int j=0; j<2; j++)ec12[j] = Array.Find( texS,sprite => sprite.name.Equals("en12_" + j.ToString()) );
					b_Chr.Add(ec12);
					break;
				case 13:
					Sprite[] ec13 = new Sprite[4];
					for(int j=0; j<4; j++)ec13[j] = Array.Find( texS,sprite => sprite.name.Equals("en13_" + j.ToString()) );
					b_Chr.Add(ec13);
					break;
				case 14:
					Sprite[] ec14 = new Sprite[4];
					for(int j=0; j<4; j++)ec14[j] = Array.Find( texS,sprite => sprite.name.Equals("en14_" + j.ToString()) );
					b_Chr.Add(ec14);
					break;
				case 15:
					Sprite[] ec15 = new Sprite[1];
					// Single-frame groups look up a name with no frame suffix, or with one fixed
					// suffix.
					ec15[0] = Array.Find( texS,sprite => sprite.name.Equals("en15") );
					b_Chr.Add(ec15);
					break;
				case 16:
					Sprite[] ec16 = new Sprite[2];
					for(int j=0; j<2; j++)ec16[j] = Array.Find( texS,sprite => sprite.name.Equals("en16_" + j.ToString()) );
					b_Chr.Add(ec16);
					break;
				case 17:
					Sprite[] ec17 = new Sprite[2];
					for(int j=0; j<2; j++)ec17[j] = Array.Find( texS,sprite => sprite.name.Equals("en17_" + j.ToString()) );
					b_Chr.Add(ec17);
					break;
				case 18:
					Sprite[] ec18 = new Sprite[28];
					for(int j=0; j<28; j++)ec18[j] = Array.Find( texS,sprite => sprite.name.Equals("en18_" + j.ToString()) );
					b_Chr.Add(ec18);
					break;
				case 19:
					Sprite[] bu00 = new Sprite[1];
					bu00[0] = Array.Find( texS,sprite => sprite.name.Equals("bo00_0") );
					b_Chr.Add(bu00);
					break;
				case 20:
					Sprite[] bu01 = new Sprite[1];
					bu01[0] = Array.Find( texS,sprite => sprite.name.Equals("bo01_0") );
					b_Chr.Add(bu01);
					break;
				case 21:
					Sprite[] bu02 = new Sprite[5];
					for(int j=0; j<5; j++)bu02[j] = Array.Find( texS,sprite => sprite.name.Equals("bo02_" + j.ToString()) );
					b_Chr.Add(bu02);
					break;
				case 22:
					Sprite[] bu03 = new Sprite[1];
					bu03[0] = Array.Find( texS,sprite => sprite.name.Equals("bo03") );
					b_Chr.Add(bu03);
					break;
				case 23:
					Sprite[] bu04 = new Sprite[3];
					for(int j=0; j<3; j++)bu04[j] = Array.Find( texS,sprite => sprite.name.Equals("bo04_" + j.ToString()) );
					b_Chr.Add(bu04);
					break;
				case 24:
					Sprite[] bu05 = new Sprite[8];
					for(int j=0; j<8; j++)bu05[j] = Array.Find( texS,sprite => sprite.name.Equals("bo05_" + j.ToString()) );
					b_Chr.Add(bu05);
					break;
				case 25:
					Sprite[] bu06 = new Sprite[6];
					for(int j=0; j<6; j++)bu06[j] = Array.Find( texS,sprite => sprite.name.Equals("bo06_" + j.ToString()) );
					b_Chr.Add(bu06);
					break;
				case 26:
					// The 20 slots are five runs of four frames, from bc00, bc01, bc01, bc02 and
					// bc03. ChrPreset case 26 takes run cl, so cl can be 0 to 4, and cl 1 and cl 2
					// get the same frames.
					Sprite[] bc00 = new Sprite[20];
					for(int j=0; j<4; j++)bc00[j] = Array.Find( texS,sprite => sprite.name.Equals("bc00_" + j.ToString()) );
					for(int j=0; j<4; j++)bc00[j+4] = Array.Find( texS,sprite => sprite.name.Equals("bc01_" + j.ToString()) );
					for(int j=0; j<4; j++)bc00[j+8] = Array.Find( texS,sprite => sprite.name.Equals("bc01_" + j.ToString()) );
					for(int j=0; j<4; j++)bc00[j+12] = Array.Find( texS,sprite => sprite.name.Equals("bc02_" + j.ToString()) );
					for(int j=0; j<4; j++)bc00[j+16] = Array.Find( texS,sprite => sprite.name.Equals("bc03_" + j.ToString()) );
					b_Chr.Add(bc00);
					break;
				case 27:
					Sprite[] bu10 = new Sprite[1];
					bu10[0] = Array.Find( texS,sprite => sprite.name.Equals("bo00_1") );
					b_Chr.Add(bu10);
					break;
				case 28:
					Sprite[] bu11 = new Sprite[1];
					bu11[0] = Array.Find( texS,sprite => sprite.name.Equals("bo01_1") );
					b_Chr.Add(bu11);
					break;
				case 29:
					Sprite[] bu12 = new Sprite[1];
					bu12[0] = Array.Find( texS,sprite => sprite.name.Equals("pa00_0") );
					b_Chr.Add(bu12);
					break;
				case 30:
					Sprite[] bb01 = new Sprite[1];
					bb01[0] = Array.Find( texS,sprite => sprite.name.Equals("pa00_0") );
					b_Chr.Add(bb01);
					break;
				case 31:
					Sprite[] bhei = new Sprite[3];
					for(int j=0; j<3; j++)bhei[j] = Array.Find( texS,sprite => sprite.name.Equals("pa00_" + j.ToString()) );
					b_Chr.Add(bhei);
					break;
				case 32:
					Sprite[] bh12 = new Sprite[1];
					bh12[0] = Array.Find( texS,sprite => sprite.name.Equals("pa00_0") );
					b_Chr.Add(bh12);
					break;
				case 33:
					Sprite[] bi12 = new Sprite[5];
					for(int j=0; j<5; j++)bi12[j] = Array.Find( texS,sprite => sprite.name.Equals("pa01_" + j.ToString()) );
					b_Chr.Add(bi12);
					break;
				case 34:
					Sprite[] bj12 = new Sprite[3];
					for(int j=0; j<3; j++)bj12[j] = Array.Find( texS,sprite => sprite.name.Equals("pa02_" + j.ToString()) );
					b_Chr.Add(bj12);
					break;
				case 35:
					Sprite[] bk12 = new Sprite[1];
					bk12[0] = Array.Find( texS,sprite => sprite.name.Equals("pa03") );
					b_Chr.Add(bk12);
					break;
				case 36:
					Sprite[] ef01 = new Sprite[4];
					for(int j=0; j<4; j++)ef01[j] = Array.Find( texS,sprite => sprite.name.Equals("ef01_" + j.ToString()) );
					b_Chr.Add(ef01);
					break;
				case 37:
					Sprite[] hs00 = new Sprite[2];
					// j*2 picks pa00_0 and pa00_2, skipping pa00_1. ChrPreset cases 37 and 38 then
					// return one of these two frames by cl.
					for(int j=0; j<2; j++)hs00[j] = Array.Find( texS,sprite => sprite.name.Equals("pa00_" + (j*2).ToString()) );
					b_Chr.Add(hs00);
					break;
				case 38:
					Sprite[] hs01 = new Sprite[2];
					for(int j=0; j<2; j++)hs01[j] = Array.Find( texS,sprite => sprite.name.Equals("pa00_" + (j*2).ToString()) );
					b_Chr.Add(hs01);
					break;
				case 39:
					Sprite[] hs02 = new Sprite[3];
					for(int j=0; j<3; j++)hs02[j] = Array.Find( texS,sprite => sprite.name.Equals("pa02_" + j.ToString()) );
					b_Chr.Add(hs02);
					break;
				case 40:
					Sprite[] hs03 = new Sprite[5];
					for(int j=0; j<5; j++)hs03[j] = Array.Find( texS,sprite => sprite.name.Equals("pa01_" + j.ToString()) );
					b_Chr.Add(hs03);
					break;
				case 41:
					Sprite[] ea01 = new Sprite[6];
					for(int j=0; j<6; j++)ea01[j] = Array.Find( texS,sprite => sprite.name.Equals("ea00_" + j.ToString()) );
					b_Chr.Add(ea01);
					break;
				case 42:
					Sprite[] ea02 = new Sprite[1];
					ea02[0] = Array.Find( texS,sprite => sprite.name.Equals("ea01") );
					b_Chr.Add(ea02);
					break;
				case 43:
					Sprite[] ef03 = new Sprite[2];
					for(int j=0; j<2; j++)ef03[j] = Array.Find( texS,sprite => sprite.name.Equals("ef03_" + j.ToString()) );
					b_Chr.Add(ef03);
					break;
				case 44:
					Sprite[] ef00 = new Sprite[4];
					for(int j=0; j<4; j++)ef00[j] = Array.Find( texS,sprite => sprite.name.Equals("ef00_" + j.ToString()) );
					b_Chr.Add(ef00);
					break;
				case 45:
					Sprite[] ef02 = new Sprite[4];
					for(int j=0; j<4; j++)ef02[j] = Array.Find( texS,sprite => sprite.name.Equals("ef01_" + j.ToString()) );
					b_Chr.Add(ef02);
					break;
				case 46:
					Sprite[] ef09 = new Sprite[3];
					for(int j=0; j<3; j++)ef09[j] = Array.Find( texS,sprite => sprite.name.Equals("ef02_" + j.ToString()) );
					b_Chr.Add(ef09);
					break;
				case 47:
					Sprite[] hs06 = new Sprite[1];
					hs06[0] = Array.Find( texS,sprite => sprite.name.Equals("pa00_2") );
					b_Chr.Add(hs06);
					break;
				default:
					Sprite[] df = new Sprite[0];
					b_Chr.Add(df);
					break;
				}
			}
		}

	}

	void Start(){
		// The object is found by exact name. If no object has that name, Find returns null and
		// GetComponent throws here.
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	void Update () {
		// While paused, the timers hold their value.
		if(!Game_WarpJudge.pausef){
			for(int i=0; i<Game_StageInit.fldenc; i++){
				// Only slots flagged false count down, and they stop at 0. For example, a value of
				// 3 reaches 0 after three unpaused frames and then stays there.
				if(Game_StageInit.fldenf[i]==false && Game_StageInit.fldenrc[i]>0)Game_StageInit.fldenrc[i]--;
			}
		}
	}

    //敵誕生
	public GameObject EnemyBorn(int id,int num, float x, float y,GameObject parent,float[] settei){

		// The prefab is loaded from Resources on every call before it is cloned.
		GameObject eg = Instantiate((GameObject)Resources.Load("Prefabs/Enemy"));
		// Parenting comes before EBorn, so the new enemy is already a child of this object when it
		// is set up. The enemy belongs to this transform, and DestroyEnemys removes it.
		eg.transform.parent = this.transform;
		// All spawn parameters are passed on unchanged, and the caller gets back the instance that
		// was just created.
		eg.GetComponent<Game_EnemyCtrl>().EBorn(id,num,x,y,parent,settei);

		return eg;
	}

    //敵消去
	public void DestroyEnemys(){
		// Unity's Destroy is deferred until the end of the frame, so childCount does not shrink
		// during this loop, and indexing by i reaches every child.
		for(int i=0; i<this.transform.childCount; i++){
			Destroy(this.transform.GetChild(i).gameObject);
		}
		// The counters are cleared at the same time as the enemies.
		for(int i=0; i<2; i++)myshotc[i]=0;
	}

    //ターゲット探し(2D)
	public GameObject  SearchTarget(GameObject start_g){
		GameObject target = null;
		GameObject nearest = null;
		// Both values start at 1023, and the test below uses a strict greater-than. A candidate at
		// distance 1023 or more is never chosen, and with no candidate the method returns null.
		float distance = 1023f;
		float nearDist = 1023f;
		for(int i=0; i<this.transform.childCount; i++){
			target = this.transform.GetChild(i).gameObject;
			// A child counts only if it is not start_g, its GetHitType(1) equals 1, it is not
			// dying, and its GetNum is outside 37 to 42. Every child must carry Game_EnemyCtrl, or
			// GetComponent returns null and the call throws.
			if(
				null != target&&
				target != start_g&&
				1 == target.GetComponent<Game_EnemyCtrl>().GetHitType(1)&&
				!target.GetComponent<Game_EnemyCtrl>().GetDie()&&
                !(37 <= target.GetComponent<Game_EnemyCtrl>().GetNum()&&target.GetComponent<Game_EnemyCtrl>().GetNum() < 43)	
			){
				// This is the straight-line distance between the two GetPos points, using x and y
				// only. For example, points (0,0) and (3,4) give 5.
				distance = Mathf.Sqrt(Mathf.Pow(target.GetComponent<Game_EnemyCtrl>().GetPos().x - start_g.GetComponent<Game_EnemyCtrl>().GetPos().x,2) + Mathf.Pow(target.GetComponent<Game_EnemyCtrl>().GetPos().y - start_g.GetComponent<Game_EnemyCtrl>().GetPos().y,2));
				// With a strict comparison, the first child in order wins when two are at equal
				// distance.
				if(nearDist > distance){
					nearDist = distance;
					nearest = target;
				}
			}
		}
		// The result is the nearest eligible child, or null if none passed the filter.
		return nearest;
	}

    //雑魚使用画像セレクター
    public Sprite[] ChrPreset(int num, int cl){
        // num picks a cached group and cl picks a colour run inside it. cl must keep every index
        // within the group, or the indexing throws.
        Sprite[] sendSp;
        switch(num){
            case 0:
                // Group 0 has 12 frames in runs of three, so cl ranges from 0 to 3. For example,
                // cl 2 gives frames 6, 7 and 8.
                sendSp = new Sprite[]{b_Chr[num][(cl*3)+0],b_Chr[num][(cl*3)+1],b_Chr[num][(cl*3)+2]};
                break;
            case 1:
                // Group 1 has 9 frames, so cl ranges from 0 to 2.
                sendSp = new Sprite[]{b_Chr[num][(cl*3)+0],b_Chr[num][(cl*3)+1],b_Chr[num][(cl*3)+2]};
                break;
            case 3:
                // Group 3 has 8 frames in runs of four, so cl ranges from 0 to 1.
                sendSp = new Sprite[]{b_Chr[num][(cl*4)+0],b_Chr[num][(cl*4)+1],b_Chr[num][(cl*4)+2],b_Chr[num][(cl*4)+3]};
                break;
            case 7:
                // Group 7 has 10 frames in runs of five, so cl ranges from 0 to 1. For example, cl
                // 1 gives frames 5 to 9.
                sendSp = new Sprite[]{b_Chr[num][(cl*5)+0],b_Chr[num][(cl*5)+1],b_Chr[num][(cl*5)+2],b_Chr[num][(cl*5)+3],b_Chr[num][(cl*5)+4]};
                break;
            case 8:
                // Group 8 has 12 frames, so cl ranges from 0 to 3.
                sendSp = new Sprite[]{b_Chr[num][(cl*3)+0],b_Chr[num][(cl*3)+1],b_Chr[num][(cl*3)+2]};
                break;
            case 11:
                // Group 11 has 6 frames, so cl ranges from 0 to 1.
                sendSp = new Sprite[]{b_Chr[num][(cl*3)+0],b_Chr[num][(cl*3)+1],b_Chr[num][(cl*3)+2]};
                break;
            case 17:
                // This returns a single frame, cl 0 or cl 1, out of group 17's two frames.
                sendSp = new Sprite[]{b_Chr[num][cl]};
                break;
            case 18:
                // Group 18 has 28 frames in runs of four, so cl ranges from 0 to 6.
                sendSp = new Sprite[]{b_Chr[num][(cl*4)+0],b_Chr[num][(cl*4)+1],b_Chr[num][(cl*4)+2],b_Chr[num][(cl*4)+3]};
                break;
            case 26:
                // Group 26 has 20 frames, so cl ranges from 0 to 4, matching the five runs built
                // in Awake.
                sendSp = new Sprite[]{b_Chr[num][(cl*4)+0],b_Chr[num][(cl*4)+1],b_Chr[num][(cl*4)+2],b_Chr[num][(cl*4)+3]};
                break;
            case 37:
            case 38:
                // This returns pa00_0 for cl 0 and pa00_2 for cl 1.
                sendSp = new Sprite[]{b_Chr[num][cl]};
                break;
            default:
                // Any other num ignores cl and returns the cached array itself, not a new one.
                // Writing into the result changes the shared cache for every later caller.
                sendSp = b_Chr[num];
                break;
        }
        return sendSp;
    }

}
