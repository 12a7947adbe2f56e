/*
 * Runs one player character each frame. It reads the shared button table and handles weapon
 * switching, healing, launching, shooting, walking, crouching, gravity, invincibility flashing and
 * the death sequence. It then passes the motion to Game_SpHitBG for background collision and picks
 * an animation sprite. State shared with the rest of the game lives mostly in static fields of
 * Game_WarpJudge (weapon, ammo, life, pause and miss flags) and Game_GetButton. SetID must be
 * called before ResetStatus, which caches components and scene objects and then calls SetChara and
 * SetWeapon; Update relies on that having happened.
 */
using UnityEngine;
using System.Collections.Generic;//ミスるとリスト(List<>)が使えない

/// <summary>
/// One instance exists per player. myid (0 or 1) selects the row of Game_GetButton.btn and the slot
/// in every Game_WarpJudge array. 2P is drawn with its weapon colour blended halfway toward white,
/// while 1P also drives an overlay renderer.
/// </summary>
public class Game_MyCtrl : MonoBehaviour
{
	/// <summary>
	/// Set to 31 in SetChara; multiplied by pffd it gives the launch speed 31 * 0.1875 = 5.8125 per
	/// frame.
	/// </summary>
	private float pfjh; //プレイヤージャンプの初期値
	/// <summary>
	/// Also the per-frame gravity step, and times 24 the fall speed cap of -4.5.
	/// </summary>
	private float pffd; //プレイヤー落下の減速度
	private float pfrs; //プレイヤー移動の最高速度
	/// <summary>
	/// Equal to pfrs, so one frame of input reaches full speed on the ground; airborne without an
	/// attack only a tenth is applied, so it takes ten frames.
	/// </summary>
	private float pfrd; //プレイヤー移動の加減速度
	/// <summary>
	/// Set per weapon by SetWeapon and subtracted from the ammo table on every shot.
	/// </summary>
	private int pfshotc; //プレイヤー弾消費量
	/// <summary>
	/// Compared with Game_EnemyBorn.myshotc to limit how many shots may be alive at once.
	/// </summary>
	private int pfshotl; //プレイヤー弾数上限
	private int myid; //プレイヤー（キャラ構造体での成分）の参照ID
	private int myatn; //プレイヤーの攻撃の種類
	private int myatt; //プレイヤーの攻撃の時間
	/// <summary>
	/// Cycles 0 to 15; combined as myid * 16 + myatid it gives each shot an ID that differs across
	/// both players within 32 shots.
	/// </summary>
	private int myatid; //プレイヤーの攻撃のID
	private int mydam; //プレイヤーの被ダメージ後の時間
	private int mymutd; //プレイヤーの無敵時間
	private int mydie; //プレイヤーの死んだか否か
	/// <summary>
	/// 0 on the ground, 1 while airborne; landing on a lift resets it to 0.
	/// </summary>
	private int myj; //プレイヤーの落下の行動管理
	/// <summary>
	/// Counts down six frames after leaving the ground, so a late button-4 press still launches.
	/// </summary>
	private int myj_hojoc; //直前の落下行動の時間
	private bool mys; //プレイヤーの屈んだか否か
	private bool myjoin; //プレイヤーの入場か退場か
	/// <summary>
	/// 1 faces right, -1 left; it also signs the muzzle offset and the sprite flip.
	/// </summary>
	private int myh; //プレイヤーの向き
	private float myx; //プレイヤーのX座標
	private float myy; //プレイヤーのY座標
	private float myvx; //プレイヤーのX座標の変化量
	private float myvy; //プレイヤーのY座標の変化量
	private float mycvx; //プレイヤーのX座標の変化量の変化量
	private float mycvy; //プレイヤーのY座標の変化量の変化量
	private GameObject mylift; //プレイヤーと接触するリフト
	private int anic; //プレイヤーの選択したアニメーション
	private float px; //プレイヤーのCOLLIDERのX座標の範囲の起点
	private float py; //プレイヤーのCOLLIDERのY座標の範囲の起点
	private float w; //プレイヤーのCOLLIDERの横幅
	private float h; //プレイヤーのCOLLIDERの高さ
	/// <summary>
	/// Index 0 buffers button 4 and index 1 buffers button 5: each press sets six frames, and the
	/// counter then drops by one per frame.
	/// </summary>
	private int[] btn_hojoc = new int[2]; //やや重要なボタン（ココでは退場ボタンとショットボタン）を直前に押してからの時間

	//アニメーション
	//[0]：停止からのアニメーション，[1]：走り続けるアニメーション，[2]：しゃがんでからのアニメーション，[3]：向きを変えてからのアニメーション，[4]：撃ってからのアニメーション
	private int[] anit = new int[]{-1, -1, -1, -1, -1};

	/// <summary>
	/// Created with new in ResetStatus rather than taken from the scene; its ret_ fields carry the
	/// result of each SpHitBG call.
	/// </summary>
	private Game_SpHitBG SHB; //ゲーム中のスピードとヒットの管理
	private SpriteRenderer mySR; //SpriteRenderer（2Dの絵を表示する）
	private SpriteRenderer mybSR; //SpriteRenderer（プレイヤー1Pの絵を表示する）
	private BoxCollider2D myBC; //BoxCollider2D（2Dの特定条件下のすり抜け可能な当たり判定）
	private Game_EnemyBorn enpEB; //EnemyBorn（敵・当たり判定ごと生成する）
	private Game_WarpJudge bgWJ; //プレイヤーキャラの色を切り替える
	/// <summary>
	/// Nine collision points; SetChara replaces both arrays, and crouching rewrites bghy entries 2,
	/// 3, 5 and 7.
	/// </summary>
	private float[] bghx = new float[9]; //背景との当たり判定の範囲の起点（X座標）
	private float[] bghy = new float[9]; //背景との当たり判定の範囲の起点（Y座標）
	private Sprite[] Chr = new Sprite[30]; //プレイヤーキャラがこの中の絵に選択される
	private SoundManager soundM; //効果音

	//リスト
	public static List<Sprite[]> b_Chr = new List<Sprite[]>(3);
	/// <summary>
	/// Always filled from set 1 of b_Chr, whichever character this player uses.
	/// </summary>
	private Sprite[] mbChr = new Sprite[30]; //プレイヤー1Pがこの中の絵に選択される

	void Update()
	{
		// Before play (gamef 0) only the standing sprite and weapon colour are shown, and the idle
		// timer is held at 240 frames so fidgeting starts fresh.
		if(Game_WarpJudge.gamef == 0)
		{
			mySR.sprite = Chr[0];
			mySR.flipX = myh == -1;
			mySR.flipY = false;
			if(myid == 0)
			{
				mySR.color = bgWJ.eqClr[Game_WarpJudge.mywpn[myid]];
				mybSR.sprite = mbChr[0];
				mybSR.flipX = myh == -1;
				mybSR.flipY = false;
				mybSR.color = new Color(1, 1, 1, 1);
			}
			else
			{
				// 2P colour is the weapon colour averaged with white, e.g. a red of 0.2 becomes (1
				// + 0.2) / 2 = 0.6, so 2P always reads lighter than 1P.
				mySR.color = new Color((1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].r) / 2, (1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].g) / 2, (1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].b) / 2, 1);
			}
			anit[0] = 60 * 4;
			anit[2] =
			anit[3] =
			anit[4] = 0;
		}
		else if(Game_WarpJudge.gamef == 1)
		{
			//当たり判定の値を読み込む
			px = myBC.offset.x;
			py = myBC.offset.y;
			w = myBC.size.x;
			h = myBC.size.y;

			//X座標の変化量を初期化する
			myvx = 0;

			//Y座標の変化量を初期化する
			myvy = 0;

			//生きていてホールドボタンを押している場合
			if(mydie == 0 && Game_GetButton.btn[myid, 0, 6])
			{
				//ホールドで色を戻す処理
				if(Game_GetButton.btn[myid, 1, 0] || Game_GetButton.btn[myid, 1, 1])
				{
					// Every hold combination clears myatn and myatt, so an attack in progress
					// cannot continue with the new weapon's numbers.
					soundM.sePlay(19, 0.375f * Title_ButtonCtrl.sevol);
					Game_WarpJudge.mywpn[myid] = 0;
					SetWeapon();
					myatn = 0;
					myatt = 0;
				}

				//ホールドで色を逆順にずらす処理
				else if(Game_GetButton.btn[myid, 1, 2])
				{
					soundM.sePlay(19, 0.375f * Title_ButtonCtrl.sevol);
					// Steps back through the seven colours, skipping those whose
					// Game_WarpJudge.weapon flag is false. Index 0 stops the loop even if its flag
					// is false, so the loop always ends. Example: from 2 with colour 1 unavailable
					// it goes to 1, then 0, and stops.
					do
					{
						Game_WarpJudge.mywpn[myid] = (Game_WarpJudge.mywpn[myid] + 6) % 7;
					} while(!Game_WarpJudge.weapon[Game_WarpJudge.mywpn[myid]] && Game_WarpJudge.mywpn[myid] != 0);
					SetWeapon();
					myatn = 0;
					myatt = 0;
				}

				//ホールドで色を順番にずらす処理
				else if(Game_GetButton.btn[myid, 1, 3])
				{
					soundM.sePlay(19, 0.375f * Title_ButtonCtrl.sevol);
					// Same walk forward; from 6, (6 + 1) % 7 wraps to 0.
					do
					{
						Game_WarpJudge.mywpn[myid] = (Game_WarpJudge.mywpn[myid] + 1) % 7;
					} while(!Game_WarpJudge.weapon[Game_WarpJudge.mywpn[myid]] && Game_WarpJudge.mywpn[myid] != 0);
					SetWeapon();
					myatn = 0;
					myatt = 0;
				}

				//ココからは1Pだけの操作，ポーズ画面用
				if(myid == 0)
				{
					//ホールドかつ各ボタン1つ所持時体力回復
					if((Game_GetButton.btn[myid, 1, 4] && Game_GetButton.btn[myid, 0, 5] || Game_GetButton.btn[myid, 1, 5] && Game_GetButton.btn[myid, 0, 4]) && Game_WarpJudge.fullp > 0 && (Game_WarpJudge.mylife[0] <= 30 || Game_WarpJudge.mylife[1] <= 30 && Game_WarpJudge.mychara[1] != -1))
					{
						// Heals only when a full-recovery stock remains and either 1P, or a
						// present 2P, is at 30 or below. Each life gains 18 capped at 48, so 25
						// becomes 43 and 35 becomes 48, and one stock is spent for both players.
						soundM.sePlay(17, 0.375f * Title_ButtonCtrl.sevol);
						Game_WarpJudge.mylife[0] = Mathf.Min(Game_WarpJudge.mylife[0] + 18, 48);
						bgWJ.DrawGuage(0);
						if(Game_WarpJudge.mychara[1] != -1)
						{
							Game_WarpJudge.mylife[1] = Mathf.Min(Game_WarpJudge.mylife[1] + 18, 48);
							bgWJ.DrawGuage(1);
						}
						Game_WarpJudge.fullp--;
						bgWJ.DrawZankiFullp(Game_WarpJudge.pausef);
					}

					//回復出来ない
					else if(Game_GetButton.btn[myid, 1, 4] && Game_GetButton.btn[myid, 0, 5] || Game_GetButton.btn[myid, 1, 5] && Game_GetButton.btn[myid, 0, 4])
					{
						// The same button combination without those conditions only plays the
						// refusal sound.
						soundM.sePlay(4, 0.375f * Title_ButtonCtrl.sevol);
					}
				}
			}

			//ポーズ中は進まないよ
			if(!Game_WarpJudge.pausef)
			{
				//自分が死んだなら
				if(mydie != 0)
				{
					//打ち上げる発射角度を初期化する
					if(mycvx == 0)
					{
						// mycvx doubles as the first-death-frame flag: zero means the sequence has
						// not started. The push is 1/128 pixel per frame away from the facing, and
						// since mycvy stays 0 the body drifts only sideways.
						mycvx = -myh * 128 / 16384f; //0.0078125f
						mycvy = 0;
						mySR.color = bgWJ.eqClr[7];
						mySR.flipX = myh == -1;
						if(myid == 0)
						{
							mybSR.color = new Color(1, 1, 1, 0);
							// Only 1P's death stops the music and starts the three-second miss
							// countdown; 2P's death is handled locally.
							soundM.bgmStop();
							Game_WarpJudge.missf = true;
							Game_WarpJudge.missc = 60 * 3;
						}
					}

					//黒く消えるまでの時間がある間
					if(mySR.color.a > 0)
					{
						//死んだ絵を表示する
						mySR.sprite = Chr[28 + (int)(mySR.color.a * 128) / 2 % 2];

						//黒く消えていく
						mySR.color = new Color(mySR.color.r, mySR.color.g, mySR.color.b, mySR.color.a + 128 / 16384f);//0.0078125f

						//吹っ飛ばされるX座標の変化量
						myvx += mycvx;

						//吹っ飛ばされるY座標の変化量
						myvy += mycvy;

						//拘束されてないので自由に吹っ飛ぶ
						myx += myvx;
						// Each frame the alpha rises by 1/128, so (int)(alpha * 128) grows by one.
						// That makes the sprite alternate between Chr[28] and Chr[29] every two
						// frames, and the burst below fires once the count passes 168.
						myy += myvy;
						// World position snaps to half-pixel steps at 100 pixels per unit, after
						// removing the scroll and a 200 by 120 offset. For example, myx 212.3 with
						// scrx 0 gives round(24.6) = 25, times 0.005 = 0.125.
						transform.position = new Vector3(Mathf.Round((myx - Game_FieldScrl.scrx - 200) * 2) * (0.5f / 100), Mathf.Round((myy - Game_FieldScrl.scry - 120) * 2) * (0.5f / 100), 0);

						//黒く消えたら
						if((int)(mySR.color.a * 128) > 40 + 128)
						{
							//黒く消えたときに弾を撒き散らす
							for(int a = 0; a < 6; a++)
							{
								// Twelve type-45 spawns from the collider centre: for a = 0..5,
								// one with first value a * 8 and one with a * 8 + 4, covering 0,
								// 4, ... 44, with second values 4.5 and 3.
								enpEB.EnemyBorn(-1, 45, myx + px, myy + py, null, new float[]{a * 8, 4.5f,  0, 7});
								// Setting 1P's alpha to 0 below ends the fade branch for good. 2P
								// instead clears its slot, refills life, resets its colour and
								// calls SetChara, which destroys this object because mychara is
								// now -1.
								enpEB.EnemyBorn(-1, 45, myx + px, myy + py, null, new float[]{a * 8 + 4, 3, 0, 7});
							}
							
							//1Pが死んだなら
							if(myid == 0)
							{
								//黒く消し，画面との干渉をなくす
								mySR.color = new Color(1, 1, 1, 0);
							}

							//2Pが死んだなら退場ルーチンに以降
							else
							{
								//存在を示していない
								Game_WarpJudge.mychara[myid] = -1;

								//体力を初期値に戻す
								Game_WarpJudge.mylife[myid] = 48;

								//色を橙色に戻す
								Game_WarpJudge.mywpn[myid] = 0;

								//キャラを設定し直す
								SetChara();
							}
						}
					}
				}

				//死んでないなら様々なアクションが可能となる
				else
				{
					//まず落下中の落下予備入力の目安を作る
					if(myj == 0)
					{
						// While grounded the six-frame grace window is kept full; after leaving
						// the ground it counts down.
						myj_hojoc = 60 / 10;
					}
					else if(myj_hojoc > 0)
					{
						myj_hojoc--;
					}

					//その前にボタン押下からの時間を進めて，そんでもってボタンを押してたら時間を戻す
					for(int a = 0; a < 2; a++)
					{
						// Decrement first, then refresh: on the press frame the counter reads 6
						// and one frame later 5, which the stage 24 test below relies on.
						if(btn_hojoc[a] > 0)
						{
							btn_hojoc[a]--;
						}
						if(Game_GetButton.btn[myid, 1, a + 4])
						{
							btn_hojoc[a] = 60 / 10;
						}
					}

					//退場ボタンを押してたら
					if(btn_hojoc[0] > 0 && !Game_GetButton.btn[myid, 0, 6])
					{
						//土管とBOSSの部屋を除く（そこは永遠に退場が出来ない）
						if(Game_WarpJudge.stage != 24 || btn_hojoc[0] < 60 / 10)
						{
							//退場してないなら
							if(!myjoin)
							{
								//落下中ではないもしくは落下中だが落下行動してから6フレも時間が経ってないなら
								if(myj == 0 || myj_hojoc > 0)
								{
									//退場するための準備を始めるぞ
									soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
									// On stage 24 only a press at least one frame old passes,
									// since a fresh press still reads 6. The launch sets mycvy to
									// 31 * 0.1875 = 5.8125. It drops the lift so the lift code
									// cannot zero that speed this frame, and clears the buffer so
									// one press launches once.
									myj = 1;
									myj_hojoc = 0;
									mycvy = pfjh * pffd;
									mylift = null;
									btn_hojoc[0] = 0;
								}
							}
						} 
					}

					//現在の思考を見る限りじゃプレイヤーはジャンプ中じゃなかったわ
					if(!Game_GetButton.btn[myid, 0, 4] || Game_GetButton.btn[myid, 0, 6])
					{
						// Releasing button 4, or holding button 6, while still rising subtracts an
						// extra pffd. The climb then decays twice as fast and the launch is cut
						// short; this is skipped while myjoin is set.
						if(mycvy > 0)
						{
							myj = 1;
							if(!myjoin) mycvy -= pffd;
						}
					}

					//何らかの攻撃中であるなら
					if(myatn != 0)
					{
						// myatt counts frames since the attack began or last refired.
						myatt++;

						//攻撃モードが3番なら
						if(myatn == 3)
						{
							//4フレーム先行の種火を作る
							if(myatt == 4)
							{
								// Mode 3 spawns type 31 with last value -1 at frame 4 of every
								// cycle, ahead of the firing shot.
								float a; //enp値を忘れけていたために生まれた苦肉の新たな変数（とはいえこれで合ってた）
								if(mys)
								{
									a = 1;
								}
								else
								{
									a = 0;
								}
								enpEB.EnemyBorn(-1, 31,            myx + 8 * myh, myy + 1 - a * 12, gameObject, new float[]{myid * 16 + myatid, myh, -1});

								myatid = (myatid + 1) % 16;
							}

							//終わり8フレームになったらボタンが押されてるか確認
							else if(myatt >= 8)
							{
								//押されてなくてまた維持する弾数がある場合弾を発射する（ボタンが押されて打つ瞬間は攻撃時間に関係ないことに注意）
								if(Game_WarpJudge.mywpne[myid, Game_WarpJudge.mywpn[myid]] > 0 && Game_GetButton.btn[myid, 0, 5] && !Game_GetButton.btn[myid, 0, 6])
								{
									//攻撃音を鳴らして
									soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
									
									//弾数を減らして
									Game_WarpJudge.mywpne[myid, Game_WarpJudge.mywpn[myid]] -= pfshotc;

									//弾数ゲージを描画する
									bgWJ.DrawGuage(myid + 2);

									//撃った絵を表示する時間
									anit[4] = 9;

									//1Pのキャラをしゃがんだ状態で発射した場合
									float a; //enp値を忘れけていたために生まれた苦肉の新たな変数（とはいえこれで合ってた）
									if(mys)
									{
										a = 1;
									}

									//しゃがんでない
									else
									{
										a = 0;
									}

									//弾を発射する
									enpEB.EnemyBorn(-1, 31, myx + 8 * myh, myy + 1 - a * 12, gameObject, new float[]{myid * 16 + myatid, myh, 1});

									// Resetting myatt to 0 restarts the eight-frame cycle, so
									// holding button 5 refires every eight frames while ammo
									// lasts, and the frame-4 spawn repeats each cycle.
									myatid = (myatid + 1) % 16;

									//攻撃時間を0に戻して回数を実質復活させる
									myatt = 0;
								}

								//ボタンが押されてるか押されてないか弾がなくなった時は攻撃を終わらせる
								else
								{
									// Running out of ammo, releasing button 5 or holding button 6
									// ends the attack, which lets the start check below run in the
									// same frame.
									myatn = 0;
									myatt = 0;
								}
							}
						}

						//攻撃モードが4番なら
						else if(myatn == 4)
						{
							//4フレーム先行の発射
							if(myatt == 4)
							{
								// Mode 4 works like mode 3 with type 32 and sound 12, but its
								// frame-4 spawn is an ordinary shot with no extra value.
								anit[4] = 3; //撃ってから腕を伸ばして撃つ絵にする
								float a; //enp値を忘れけていたために生まれた苦肉の新たな変数（とはいえこれで合ってた）
								if(mys)
								{
									a = 1;
								}
								else
								{
									a = 0;
								}
								enpEB.EnemyBorn(-1, 32,             myx + 8 * myh, myy + 1 - a * 12, null, new float[]{myid * 16 + myatid, myh});

								myatid = (myatid + 1) % 16;
							}

							//終わり8フレーム
							else if(myatt >= 8)
							{
								//ボタンが押されてるか確認（以下略）
								if(Game_WarpJudge.mywpne[myid, Game_WarpJudge.mywpn[myid]] > 0 && Game_GetButton.btn[myid, 0, 5] && !Game_GetButton.btn[myid, 0, 6])
								{
									soundM.sePlay(12, 0.375f * Title_ButtonCtrl.sevol);
									Game_WarpJudge.mywpne[myid, Game_WarpJudge.mywpn[myid]] -= pfshotc;
									bgWJ.DrawGuage(myid + 2);
									anit[4] = 3;
									float a; //enp値を忘れけていたために生まれた苦肉の新たな変数（とはいえこれで合ってた）
									if(mys)
									{
										a = 1;
									}
									else
									{
										a = 0;
									}
									enpEB.EnemyBorn(-1, 32, myx + 8 * myh, myy + 1 - a * 12, null, new float[]{myid * 16 + myatid, myh});
									myatid = (myatid + 1) % 16;
									myatt = 0;
								}

								//（以下略）
								else
								{
									myatn = 0;
									myatt = 0;
								}
							}
						}

						//撃ち終わったら
						else if(myatt >= 8)
						{
							// Modes other than 3 and 4 fire once at the start and simply end after
							// eight frames.
							myatn = 0;
							myatt = 0;
						}
					}

					//退場は攻撃に影響されない
					//攻撃が出来るなら
					if(myatn == 0 && !myjoin && Game_WarpJudge.mywpne[myid, Game_WarpJudge.mywpn[myid]] > 0 && Game_EnemyBorn.myshotc[myid] < pfshotl && btn_hojoc[1] > 0 && !Game_GetButton.btn[myid, 0, 6])
					{
						//弾数を減らし
						Game_WarpJudge.mywpne[myid, Game_WarpJudge.mywpn[myid]] -= pfshotc;

						//弾数ゲージを描画する
						bgWJ.DrawGuage(myid + 2);

						//攻撃を開始する
						myatn = Game_WarpJudge.mywpn[myid] + 1;
						// Starting needs no attack running, myjoin false, ammo above zero, fewer
						// live shots than pfshotl, a buffered button-5 press and button 6 not
						// held. The attack number is the colour index plus one.
						if(myatn == 3)
						{
							//撃った絵を表示する時間
							anit[4] = 9;
						}
						else if(myatn == 4)
						{
							anit[4] = 3;
						}
						else
						{
							anit[4] = 5;
						}
						
						//1Pのキャラをしゃがんだ状態で発射した場合
						float a; //enp値を忘れけていたために生まれた苦肉の新たな変数（とはいえこれで合ってた）
						// a is 1 when crouched, moving every spawn point from myy + 1 down to myy
						// - 11.
						if(mys)
						{
							a = 1;
						}
						else
						{
							a = 0;
						}
						// Each case plays its sound, spawns Game_EnemyBorn type 28 + myatn at 8
						// pixels in front (16 for case 6) and advances myatid once. Case 2 spawns
						// five shots sharing one ID, told apart by their third value b = 0..4.
						switch(myatn)
						{
							//直線グリブル
							case 1:
								soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
								enpEB.EnemyBorn(-1, 29,             myx + 8 * myh, myy + 1 - a * 12, null, new float[]{myid * 16 + myatid, myh});
								myatid = (myatid + 1) % 16;
								break;

							//散弾グリブル
							case 2:
								soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
								for(int b = 0; b < 5; b++)
								{
									enpEB.EnemyBorn(-1, 30,     myx + 8 * myh, myy + 1 - a * 12, null, new float[]{myid * 16 + myatid, myh, b});
								}
								myatid = (myatid + 1) % 16;
								break;

							//炎型グリブル
							case 3:
								soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
								enpEB.EnemyBorn(-1, 31,             myx + 8 * myh, myy + 1 - a * 12, gameObject, new float[]{myid * 16 + myatid, myh, 1});
								myatid = (myatid + 1) % 16;
								break;

							//百八式グリブル
							case 4:
								soundM.sePlay(12, 0.375f * Title_ButtonCtrl.sevol);
								enpEB.EnemyBorn(-1, 32,             myx + 8 * myh, myy + 1 - a * 12, null, new float[]{myid * 16 + myatid, myh});
								myatid = (myatid + 1) % 16;
								break;

							//如意型グリブル
							case 5:
								soundM.sePlay(13, 0.375f * Title_ButtonCtrl.sevol);
								enpEB.EnemyBorn(-1, 33,        myx + 8 * myh, myy + 1 - a * 12, null, new float[]{myid * 16 + myatid, myh});
								myatid = (myatid + 1) % 16;
								break;

							//軌跡型グリブル
							case 6:
								soundM.sePlay(14, 0.375f * Title_ButtonCtrl.sevol);
								enpEB.EnemyBorn(-1, 34,             myx + 16 * myh, myy + 1 - a * 12, null, new float[]{myid * 16 + myatid, myh});
								myatid = (myatid + 1) % 16;
								break;

							//斜め直線グリブル
							case 7:
								soundM.sePlay(13, 0.375f * Title_ButtonCtrl.sevol);
								enpEB.EnemyBorn(-1, 35,         myx + 8 * myh, myy + 1 - a * 12, null, new float[]{myid * 16 + myatid, myh});
								myatid = (myatid + 1) % 16;
								break;
						}

						//ショットボタンの先行入力を消費する
						btn_hojoc[1] = 0;
					}

					//しゃがんでないなら
					if(!mys && !myjoin)
					{
						//左に移動（というか向きを変える）
						if(Game_GetButton.btn[myid, 0, 2] && !Game_GetButton.btn[myid, 0, 6])
						{
							// The seven-frame turn animation starts only when the facing actually
							// changes.
							if(myh != -1)
							{
								anit[3] = 7;
								myh = -1;
							}
							// Airborne and not attacking, the step is 0.25 instead of 2.5, so
							// reaching the 2.5 cap takes ten frames; on the ground or mid-attack
							// it takes one.
							if(myj == 1 && myatn == 0)
							{
								mycvx = Mathf.Max(mycvx - pfrd / 10, -pfrs);
							}
							else
							{
								mycvx = Mathf.Max(mycvx - pfrd, -pfrs);
							}
						}

						//右に移動（というか向きを変える）
						else if(Game_GetButton.btn[myid, 0, 3] && !Game_GetButton.btn[myid, 0, 6])
						{
							if(myh != 1)
							{
								anit[3] = 7;
								myh = 1;
							}
							if(myj == 1 && myatn == 0)
							{
								mycvx = Mathf.Min(mycvx + pfrd / 10, pfrs);
							}
							else
							{
								mycvx = Mathf.Min(mycvx + pfrd, pfrs);
							}
						}

						//押してないとき
						else
						{
							// With no direction held, the speed moves toward zero by the same step
							// and is clamped so it never crosses past zero.
							if(mycvx > 0)
							{
								if(myj == 1 && myatn == 0)
								{
									mycvx = Mathf.Max(mycvx - pfrd / 10, 0);
								}
								else
								{
									mycvx = Mathf.Max(mycvx - pfrd, 0);
								}
							}
							else if(mycvx < 0)
							{
								if(myj == 1 && myatn == 0)
								{
									mycvx = Mathf.Min(mycvx + pfrd / 10, 0);
								}
								else
								{
									mycvx = Mathf.Min(mycvx + pfrd, 0);
								}
							}
						}
					}

					//しゃがんでるなら
					else
					{
						//入場演出以外ならば
						if(mys && !myjoin)
						{
							//左に向きを変える
							if(Game_GetButton.btn[myid, 0, 2] && !Game_GetButton.btn[myid, 0, 6])
							{
								// Crouched, the player can only turn. While myjoin is set nothing
								// is read, but the existing speed still decays to zero below.
								if(myh != -1)
								{
									anit[3] = 7;
									myh = -1;
								}
							}

							//右に向きを変える
							else if(Game_GetButton.btn[myid, 0, 3] && !Game_GetButton.btn[myid, 0, 6])
							{
								if(myh != 1)
								{
									anit[3] = 7;
									myh = 1;
								}
							}
						}

						//押してないとき
						if(mycvx > 0)
						{
							//落下中なら加減速度を10分の1にして加速の突き放しを減らすが停止するようにする
							if(myj == 1 && myatn == 0)
							{
								mycvx = Mathf.Max(mycvx - pfrd / 10, 0);
							}
							else
							{
								mycvx = Mathf.Max(mycvx - pfrd, 0);
							}
						}
						else if(mycvx < 0)
						{
							if(myj == 1 && myatn == 0)
							{
								mycvx = Mathf.Min(mycvx + pfrd / 10, 0);
							}
							else
							{
								mycvx = Mathf.Min(mycvx + pfrd, 0);
							}
						}
					}

					//落下していないなら
					if(myj == 0)
					{
						//しゃがむ操作
						if(Game_GetButton.btn[myid, 0, 1] && !Game_GetButton.btn[myid, 0, 6] && !mys)
						{
							// Crouching lowers collision points 2 and 3 from 17 to -6 and points 5
							// and 7 from 11 to -12. The collider shrinks from offset -2, height 32
							// (spanning -18 to 14) to offset -11, height 14 (spanning -18 to -4),
							// so the bottom edge stays fixed.
							soundM.sePlay(9, 0.375f * Title_ButtonCtrl.sevol);
							anit[2] = 5;
							bghy[2] = bghy[3] = -6;
							bghy[5] = bghy[7] = -12;
							py = -11;
							h = 32 - 18;
							myBC.offset = new Vector2(px, py);
							myBC.size = new Vector2(w, h);
							mys = true;
						}

						//しゃがんでない
						else if((!Game_GetButton.btn[myid, 0, 1] || Game_GetButton.btn[myid, 0, 6]) && mys)
						{
							// Standing restores exactly the values SetChara leaves after its
							// adjustments, so the two must change together.
							anit[2] = 5;
							bghy[2] = bghy[3] = 17;
							bghy[5] = bghy[7] = 11;
							py = -2;
							h = 32;
							myBC.offset = new Vector2(px, py);
							myBC.size = new Vector2(w, h);
							mys = false;
						}
					}

					//おかしな話だが落下中にしゃがんでいるのであれば
					else if (mys)
					{
						// Being airborne forces a stand-up, so mys stays true only on the ground.
						anit[2] = 5;
						bghy[2] = bghy[3] = 17;
						bghy[5] = bghy[7] = 11;
						py = -2;
						h = 32;
						myBC.offset = new Vector2(px, py);
						myBC.size = new Vector2(w, h);
						mys = false;
					}

					//退場してる場合は落下加減速度がプレイヤーのものじゃない
					if(myjoin)
					{
						// Under myjoin the step is the literal 0.1875, equal to pffd's current
						// 3/16; both paths cap the fall at -24 * pffd = -4.5.
						mycvy -= 0.75f / 4;
						if(mycvy < -24 * pffd)
						{
							mycvy = -24 * pffd;
						}
					}
					else
					{
						mycvy -= pffd;
						if(mycvy < -24 * pffd)
						{
							mycvy = -24 * pffd;
						}
					}

					//被ダメージ後の動きの量と相関する
					if(mydam > 0)
					{
						// Invincibility neither counts down nor flashes while the damage timer
						// runs.
						mydam--;
					}

					//無敵時間中は点滅する
					else if(mymutd > 0)
					{
						// mymutd / 2 % 4 gives an eight-frame cycle: 0 shows full colour, 2 half
						// brightness, and 1 and 3 three-quarters, each held for two frames.
						mymutd--;

						//1Pは白黒画像になるので
						if(myid == 0)
						{
							//自分の色or白の配色
							if(mymutd / 2 % 4 == 0)
							{
								mySR.color = new Color(bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].r, bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].g, bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].b, 1);
								mybSR.color = new Color(1, 1, 1, 1);
							}

							//透明or灰色の配色
							else if(mymutd / 2 % 4 == 2)
							{
								mySR.color = new Color(bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].r * 1 / 2, bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].g * 1 / 2, bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].b * 1 / 2, 1);
								mybSR.color = new Color(1 / 2f, 1 / 2f, 1 / 2f, 1);
							}

							//自分の色or灰色の配色
							else
							{
								mySR.color = new Color(bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].r * 3 / 4, bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].g * 3 / 4, bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].b * 3 / 4, 1);
								mybSR.color = new Color(3 / 4f, 3 / 4f, 3 / 4f, 1);
							}
						}

						else
						{
							//自分の色or白の配色
							if(mymutd / 2 % 4 == 0)
							{
								// 2P applies the same three brightness levels before averaging
								// with white.
								mySR.color = new Color((1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].r) / 2, (1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].g) / 2, (1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].b) / 2, 1);
							}

							//透明or灰色の配色
							else if(mymutd / 2 % 4 == 2)
							{
								mySR.color = new Color((1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].r * 1 / 2) / 2, (1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].g * 1 / 2) / 2, (1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].b * 1 / 2) / 2, 1);
							}

							//自分の色or灰色の配色
							else
							{
								mySR.color = new Color((1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].r * 3 / 4) / 2, (1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].g * 3 / 4) / 2, (1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].b * 3 / 4) / 2, 1);
							}
						}
					}

					//リフトに乗る操作
					if(mylift != null)
					{
						//落下中だったなら着陸効果音を鳴らす
						if(myj == 1)
						{
							// The landing sound plays only when arriving from the air, not on
							// every frame spent on the lift.
							soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
						}

						//着陸する式
						mycvy = 0;
						myj = 0;
						myjoin = false;
						// Adding the lift's own velocity after myvx and myvy were zeroed carries
						// the player along with it.
						Vector2 a = mylift.GetComponent<Game_EnemyCtrl>().GetVec();
						myvx += a.x;
						myvy += a.y;
					}

					//自分がミスしててかつ2Pだったら2Pの行動を抑制する（ミスしても継続して行動できてまった）
					if(myid == 1 && Game_WarpJudge.missf)
					{
						// Once 1P misses, 2P is forced into the death branch on the next frame;
						// mycvx is cleared so that branch's first-frame setup runs.
						myatn = 0;
						myatt = 0;
						mydie = 1;
						mycvx = 0;
						mylift = null;
					}

					//加減速度の影響を座標に反映する
					myvx += mycvx;
					myvy += mycvy;

					//スピードとヒットの管理は背景との当たり判定に用いる
					SHB.SpHitBG(-myid - 1, myx, myy, myvx, myvy, mycvx, mycvy, mylift, px, py, w, h, bghx, bghy);

					//ヒットした後の座標
					myx = SHB.ret_x;
					myy = SHB.ret_y;

					//ヒットした場合加減速度は0になる
					mycvx = SHB.ret_cvx;
					mycvy = SHB.ret_cvy;

					//リフトを覚えときたいのでそれ
					mylift = SHB.ret_lift;

					//座標を調整する
					transform.position = new Vector3(Mathf.Round((myx - Game_FieldScrl.scrx - 200) * 2) * (0.5f / 100), Mathf.Round((myy - Game_FieldScrl.scry - 120) * 2) * (0.5f / 100), 0);

					//停止からの時間を進めてループさせる
					anit[0]--;
					// The idle timer counts down and, after passing 0, wraps to 96 rather than
					// 240. The long upright hold therefore happens once, and the fidget loop then
					// repeats every 97 frames.
					if(anit[0] < 0) anit[0] = 96;

					//プレイヤーの時間をループさせる（ゲームの進行に登場しない変数）
					anit[1] = (anit[1] + 1) % (8 * 3);

					//各アニメーションの時間をループさせる（ゲームの進行に登場しない変数）
					for(int a = 2; a <= 4; a++)
					{
						// Turn, crouch-transition and shot timers count down to 0 and stay there.
						if(anit[a] > 0)
						{
							anit[a]--;
						}
					}

					//アニメーション処理
					//アクションが被ダメージなら
					if(mydam > 0)
					{
						// Priority is damage, then airborne, then crouched, then standing; every
						// branch except idle standing holds the idle timer at 240.
						anit[0] = 60 * 4;
						anic = 27;
					}

					//アクションが落下なら
					else if(myj == 1)
					{
						anit[0] = 60 * 4;

						//アニメーションが上昇なら
						if(mycvy >= 3 * pffd)
						{
							// Rising faster than 3 * 0.1875 = 0.5625 shows the rise pose, 0 to
							// 0.5625 the top, down to -0.5625 the start of the fall, and anything
							// faster the falling pose; turn or shot variants replace the rise and
							// fall poses.
							if(anit[3] > 0)
							{
								anic = 20;
							}
							else if(anit[4] > 0)
							{
								anic = 24;
							}
							else
							{
								anic = 13;
							}
						}

						//アニメーションが停滞なら
						else if(mycvy >= 0 * pffd)
						{
							anic = 14;
						}

						//アニメーションが下降なら
						else if(mycvy >= -3 * pffd)
						{
							anic = 15;
						}

						//着陸（ここに来る時は既に下降とはとても言えない……）
						else
						{
							if(anit[3] > 0)
							{
								anic = 21;
							}
							else if(anit[4] > 0)
							{
								anic = 25;
							}
							else
							{
								anic = 16;
							}
						}
					}

					//アクションがしゃがみなら
					else if(mys)
					{
						anit[0] = 60 * 4;
						if(anit[2] > 0)
						{
							anic = 17;
						}
						else if(anit[3] > 0)
						{
							anic = 22;
						}
						else if(anit[4] > 0)
						{
							anic = 26;
						}
						else
						{
							anic = 18;
						}
					}

					//上記3つに属さないのであれば
					else
					{
						//移動してないなら
						if(mycvx == 0)
						{
							// Standing still picks the crouch-release, turn or shot pose first,
							// each refilling the idle timer.
							if(anit[2] > 0)
							{
								anit[0] = 60 * 4;
								anic = 17;
							}
							else if(anit[3] > 0)
							{
								anit[0] = 60 * 4;
								anic = 19;
							}
							else if(anit[4] > 0)
							{
								anit[0] = 60 * 4;
								anic = 23;
							}

							//1.6秒経つまでは直立に固定する
							else if(anit[0] >= 96)
							{
								// From 240 down to 96 the pose stays upright, 144 frames.
								anic = 0;
							}

							//その後は直立静止から非直立静止のループ
							else
							{
								// anit[0] / 6 runs from 15 down to 0: 15 and 9 give pose 1, 14 to
								// 10 pose 2, 8 and 0 pose 0, 7 and 1 pose 3, and 6 to 2 pose 4.
								switch(anit[0] / 6)
								{
									//直立静止
									case 9:
									case 15:
										anic = 1;
										break;

									//非直立静止（少々直立静止に近い）
									case 1:
									case 7:
										anic = 3;
										break;

									//直立静止
									case 0:
									case 8:
										anic = 0;
										break;

									//非直立静止
									default:
										if(anit[0] / 6 >= 8)
										{
											anic = 2;
										}
										else
										{
											anic = 4;
										}
										break;
								}
							}
						}
						//移動中
						else
						{
							anit[0] = 60 * 4;
							if(anit[3] > 0)
							{
								anit[0] = 60 * 4;
								anic = 19;
							}
							else
							{
								// anit[1] loops 0 to 23, giving run frames 5 to 12 for three ticks
								// each, and a footstep at 6 and 18, twice per loop.
								if(anit[1] % 12 == 6)
								{
									soundM.sePlay(6, 0.375f * Title_ButtonCtrl.sevol);
								}
								anic = anit[1] / 3 + 5;
							}
						}
					}
					// anic values of 100 or more would flip the sprite, which is then mirrored
					// again when facing left; every anic set above is under 100, so only the
					// facing flips it.
					mySR.sprite = Chr[anic % 100];
					mySR.flipX = anic / 100 % 2 == 1;
					mySR.flipY = anic / 200 % 2 == 1;
					mySR.flipX = mySR.flipX ^ myh == -1;
					if(myid == 0)
					{
						// The 1P overlay copies the sprite index and flips from the main renderer.
						mybSR.sprite = mbChr[anic % 100];
						mybSR.flipX = mySR.flipX;
						mybSR.flipY = mySR.flipY;
					}
				}
			}
		}
	}

	/// <summary>
	/// Calls bgWJ.ChangeMyChr first, then destroys a 2P whose slot is -1. Otherwise it resets the
	/// physics constants, collision points and collider and loads sprites. bghx and bghy become new
	/// arrays on each call, so the inward adjustments below never stack.
	/// </summary>
	public void SetChara()
	{
		bgWJ.ChangeMyChr(myid);

		//2Pが参加していない時
		if(myid == 1 && Game_WarpJudge.mychara[myid] == -1)
		{
			//自分を消す
			Destroy(gameObject);
		}
		else
		{
			//プレイヤーのキャラ関連情報をセットする

			//プレイヤージャンプの初速
			pfjh = 31;

			//プレイヤー落下の加速度の変化量
			pffd = 3 / 16f; //0.1875f

			//プレイヤーの移動の最高速度
			pfrs = 2.5f;

			//プレイヤーの移動の加減速度
			pfrd = 2.5f;

			//プレイヤーの衝突判定となる起点
			bghx = new float[]{-8, 7, -8, 7, -8, -8, 7, 7, 0};
			bghy = new float[]{-22, -22, 17, 17, -22, 17, -22, 17, 0};

			//プレイヤーのCOLLIDERのX座標の範囲の起点
			px = 0;

			//COLLIDERのY座標の範囲の起点
			py = -8 + 8 + -2; //-2

			//COLLIDERの横幅
			w = 16;

			//COLLIDERの高さ
			h = 32 + 8; //40

			//つくったキャラのリストに自分の「色」を表示する絵と1Pのキャラがついてきたら
			if(b_Chr.Count == 3)
			{
				// The three sprite sets are shared through the static b_Chr, so they are loaded
				// only once across all instances. Chr uses set mychara * 2: mychara 0 reads set 0
				// and 1 reads set 2; any other value falls outside the three sets.
				int a;

				for(a = 0; a < 30; a++)
				{
					//プレイヤーのキャラを登録
					Chr[a] = b_Chr[Game_WarpJudge.mychara[myid] * 2][a];

					//1Pのキャラを登録
					mbChr[a] = b_Chr[1][a];
				}
			}

			//つくったキャラのリストに自分の「色」を表示する絵と1Pのキャラがついてきてなかったら
			else
			{
				//つくったキャラを保存します
				int a;

				//名前の数の絵をリストに登録
				int b;

				//この操作は何度も使うのでここ
				Sprite[] c;

				//ファイルの名前を_n番号をつけて一括抽出
				Sprite[] d = Resources.LoadAll<Sprite>("Images/gchara/");

				//自分の「色」を表示する絵と1Pのキャラと2P（と1P）のキャラ分
				for(a = 0; a < 3; a++)
				{
					//リストに30個分の絵を登録する
					c = new Sprite[30];

					//30個を30回分やる
					for(b = 0; b < 30; b++)
					{
						//プレイヤーの番号と作った絵の番号の名前がプレイヤーの絵のファイルと一致したら
						c[b] = System.Array.Find(d, (Sprite sprite) => sprite.name.Equals("pl" + a.ToString("D2") + "_" + b));
					}

					// Sprites are matched by name, e.g. set 1 frame 7 is pl01_7; a name with no
					// match leaves null in that slot.
					b_Chr.Add(c);
				}

				//リストに登録したキャラクター情報をプレイヤーに照らし合わせる
				for(a = 0; a < 30; a++)
				{
					//プレイヤーのキャラを登録
					Chr[a] = b_Chr[Game_WarpJudge.mychara[myid] * 2][a];

					//1Pのキャラを登録
					mbChr[a] = b_Chr[1][a];
				}
			}

			//背景との当たり判定の起点を内側に寄せる
			bghx[0] += 2;
			bghx[1] -= 2;

			// After these adjustments bghx holds -6, 5, -2, 1 for points 0 to 3, and bghy points 4
			// to 7 hold -16, 11, -16, 11.
			bghx[2] += 6;
			bghx[3] -= 6;

			// With these values the LiftCol child below sits at ((-6 + 5 + 1) / 2, -22 - 1) = (0,
			// -23), under the feet, and is (6 + 5) + 1 = 12 wide and 1 tall.
			bghy[4] += 6;
			bghy[5] -= 6;
			bghy[6] += 6;
			bghy[7] -= 6;

			//リフトとの接触判定の位置を足元に合わせる
			transform.Find("LiftCol").localPosition = new Vector3((bghx[0] + bghx[1] + 1) / 2, (bghy[0] + bghy[1]) / 2 - 1, 0);

			//同上
			transform.Find("LiftCol").GetComponent<BoxCollider2D>().size = new Vector2(Mathf.Abs(-bghx[0] + bghx[1]) + 1, 1);

			//COLLIDERを少し小さくする
			w -= 8;
			// The collider ends up 16 - 8 = 8 wide and 40 - 8 = 32 tall at offset (0, -2), the
			// same standing shape Update restores after a crouch.
			h -= 8;

			//しゃがみ判定を初期化する
			myBC.offset = new Vector2(px, py);
			myBC.size = new Vector2(w, h);
			mys = false;
		}
	}

	//武器をセットする
	public void SetWeapon()
	{
		//武器の性能を変える
		switch(Game_WarpJudge.mywpn[myid])
		{
			//橙
			case 0:
				//1発で消費する弾数
				pfshotc = 0;

				//同時に出せる弾の最大数
				pfshotl = 5;
				// Cost and live-shot limit per colour: 0 costs nothing with 5 live, 1 costs 2 with
				// 6, 2 and 3 cost 1 with 1023, 4 costs 4 with 3, 5 costs 3 with 3, and 6 costs 6
				// with 2.
				break;

			//黄
			case 1:
				pfshotc = 2;
				pfshotl = 6;
				break;

			//緑
			case 2:
				pfshotc = 1;
				pfshotl = 32 * 32 - 1; //1023
				break;

			//青
			case 3:
				pfshotc = 1;
				pfshotl = 32 * 32 - 1; //1023
				break;

			//紫
			case 4:
				pfshotc = 4;
				pfshotl = 3;
				break;

			//赤
			case 5:
				pfshotc = 3;
				pfshotl = 3;
				break;

			//白
			case 6:
				pfshotc = 6;
				pfshotl = 2;
				break;
		}

		//プレイヤー自身の色を武器の色にする
		if(myid == 0)
		{
			// Colour follows the same 1P/2P rule as Update, so a switch shows at once; the weapon
			// icon and ammo gauge (index myid + 2) are then redrawn.
			mySR.color = bgWJ.eqClr[Game_WarpJudge.mywpn[myid]];
		}
		else
		{
			mySR.color = new Color((1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].r) / 2, (1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].g) / 2, (1 + bgWJ.eqClr[Game_WarpJudge.mywpn[myid]].b) / 2, 1);
		}

		//武器の描画
		bgWJ.DrawWeapon(myid);

		//弾数の描画（ImageBlue+エネルギー）
		bgWJ.DrawGuage(myid + 2);
	}


	/// <summary>
	/// Puts the player into a fresh state at a spawn point. The first call, detected by mySR still
	/// being null, caches components and finds EnemyParent, BGParent_Main and SoundManager. myid
	/// must already be set, because it decides whether the 1P overlay is looked up.
	/// </summary>
	public void ResetStatus(bool joinf, float startx, float starty, int starth)
	{
		//初めてゲームに登場するなら位置などを初期化する
		if(mySR == null)
		{
			SHB = new Game_SpHitBG();

			mySR = GetComponent<SpriteRenderer>();
			if(myid == 0)
			{
				mybSR = transform.Find("My_1P_Back").GetComponent<SpriteRenderer>();
			}

			myBC = GetComponent<BoxCollider2D>();

			enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();

			bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();

			soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		}
		// SetChara and SetWeapon run after the caching because both use bgWJ and mySR; SetChara
		// may destroy a 2P that has no character.
		SetChara();
		SetWeapon();

		//その他変数を初期化する
		myatn = 0;
		myatt = 0;
		myatid = 0;
		mydam = 0;
		mymutd = 0;
		mydie = 0;
		myj = 0;
		myj_hojoc = 0;
		mys = false;
		myjoin = false;
		myh = starth;
		// Spawn takes tile coordinates on a 24-pixel grid, with y counted from the top: startx 3
		// gives 3 * 24 + 12 = 84, and with fldh 15, starty 2 gives (15 - 1 - 2) * 24 + 22 = 310.
		myx = startx * 24.0f + 24.0f / 2; //24.0f / 2 = 12
		myy = (Game_StageInit.fldh - 1 - starty) * 24.0f + (24.0f - 2); //24.0f - 2 = 22
		myvx = 0;
		myvy = 0;
		mycvx = 0;
		mycvy = 0;
		mylift = null;
		myj_hojoc = 0;
		for(int a = 0; a < 2; a++)
		{
			btn_hojoc[a] = 0;
		}

		//落下中に入場した場合は退場状態になる
		if(joinf)
		{
			// Joining mid-play uses startx and starty as raw pixel coordinates and grants 120
			// frames of invincibility. It also sets myjoin, which blocks shooting and steering
			// until a lift landing or SetJoin clears it.
			mymutd = 60 * 2; //120
			myjoin = true;
			myx = startx;
			myy = starty;
		}
	}

	/// <summary>
	/// SetID must come before ResetStatus. The setters below write state directly without checks,
	/// so callers must keep the ranges Update expects, such as myh 1 or -1 and myj 0 or 1.
	/// </summary>
	public void SetID(int val)
	{
		myid = val;
	}

	public void SetAttackNum(int val)
	{
		myatn = val;
	}

	public void SetAttackTime(int val)
	{
		myatt = val;
	}

	public void SetAttackID(int val)
	{
		myatid = val;
	}

	public void SetDamage(int val)
	{
		mydam = val;
	}

	public void SetMuteki(int val)
	{
		mymutd = val;
	}

	public void SetDie(int val)
	{
		mydie = val;
	}

	public void SetJump(int val)
	{
		myj = val;
	}

	public void SetSquat(bool val)
	{
		mys = val;
	}

	public void SetJoin(bool val)
	{
		myjoin = val;
	}

	public void SetHoko(int val)
	{
		myh = val;
	}

	/// <summary>
	/// Positions and speeds use the same pixel units as myx and myy, not Unity world units.
	/// </summary>
	public void SetPos(Vector2 val)
	{
		myx = val.x;
		myy = val.y;
	}

	public void SetVec(Vector2 val)
	{
		myvx = val.x;
		myvy = val.y;
	}

	public void SetCVec(Vector2 val)
	{
		mycvx = val.x;
		mycvy = val.y;
	}

	public void SetLift(GameObject val)
	{
		mylift = val;
	}

	public int GetID()
	{
		return myid;
	}

	public float GetPfFallDash()
	{
		return pffd;
	}

	public int GetAttackNum()
	{
		return myatn;
	}

	public int GetAttackTime()
	{
		return myatt;
	}

	public int GetAttackID()
	{
		return myatid;
	}

	public int GetDamage()
	{
		return mydam;
	}

	public int GetMuteki()
	{
		return mymutd;
	}

	public int GetDie()
	{
		return mydie;
	}

	public int GetJump()
	{
		return myj;
	}

	public bool GetSquat()
	{
		return mys;
	}

	public bool GetJoin()
	{
		return myjoin;
	}

	public int GetHoko()
	{
		return myh;
	}

	public Vector2 GetPos()
	{
		return new Vector2(myx, myy);
	}

	public Vector2 GetVec()
	{
		return new Vector2(myvx, myvy);
	}

	public Vector2 GetCVec()
	{
		return new Vector2(mycvx, mycvy);
	}

	public GameObject GetLift()
	{
		return mylift;
	}

	/// <summary>
	/// Returns the button-4 buffer counter: 6 on the press frame, falling to 0.
	/// </summary>
	public int GetBtnHojoDoor()
	{
		return btn_hojoc[0];
	}

	/// <summary>
	/// pt 0 to 3 return the collider offset x, offset y, width and height as last read or set; any
	/// other value returns 0.
	/// </summary>
	public float GetColP(int pt)
	{
		switch(pt)
		{
			case 0:
				return px;
			case 1:
				return py;
			case 2:
				return w;
			case 3:
				return h;
			default:
				return 0;
		}
	}

	/// <summary>
	/// Returns the Game_SpHitBG instance created in ResetStatus, or null before the first
	/// ResetStatus call.
	/// </summary>
	public Game_SpHitBG GetSHB()
	{
		return SHB;
	}
}
