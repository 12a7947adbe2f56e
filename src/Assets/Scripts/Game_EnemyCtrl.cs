/*
 * Drives the game's grunts, presses, mines, lifts, items, bosses and their parts, player shots,
 * enemy shots and short effects from one MonoBehaviour whose kind is the integer enn picked in
 * EBorn. EBorn fills the per-kind collider, probe arrays, hit types, damage and the five-slot ena
 * block; Update then dispatches each frame to the behavior for enn, culls actors far from the
 * scroll position, turns the field position enx/eny into a transform position and ticks timers.
 * Moves that must meet the background fill a displacement and a carried velocity, call SHB.SpHitBG
 * and copy the ret_ fields back. Unity's trigger callbacks handle contact with players, lifts and
 * player shots, sending damage through DamageEnemy and removal through DestroyEnemy, which also
 * updates stage respawn tables and shot counts. Other actors reach this state through the Set/Get
 * accessors, for example cores lowering their parent's life and riders reading a lift's
 * displacement.
 */
using UnityEngine;

/// <summary>
/// One instance is one actor. All fields are reset in EBorn's common block, and behaviors keep
/// their own state in the ena slots, usually ena[0] for the spawn variant, ena[1] for a state
/// number and ena[2] for a countdown.
/// </summary>
public class Game_EnemyCtrl : MonoBehaviour{
    //エネミー識別用ID
    private int enid;
    //エネミー種類
    private int enn;
    //エネミー当たり判定情報
    private int[] enhitt = new int[2];  //0:種類(0:無効,1:痛い,3:リフト)
    /// <summary>
    /// Damage a player takes on touching this actor in OnTriggerStay2D; for player shots it is the
    /// value handed to DamageEnemy. EBorn sets it per kind, and some grunt variants double it on
    /// their ent 0 frame.
    /// </summary>
    private int enhitp;        //攻撃力
    /// <summary>
    /// When true, EBorn places and sizes the LiftCol child, lifts accept this actor as a rider (the
    /// lift code checks GetHitB), and Update's stun branch still runs it through SpHitBG so it can
    /// settle while stunned.
    /// </summary>
    private bool enhitb;        //背景系当たり判定
    //エネミー位置
    private float enx, eny;
    //エネミー現在ベクトル
    private float envx, envy;
    //エネミー前フレームベクトル
    private float encvx, encvy;
    //エネミー死
    private bool endie;
    //エネミー生存タイマー
    private int ent;
    //エネミー固有変数
    private float[] ena = new float[5];
    //ガード
    private bool eng;
    //耐久力
    private int enlife;
    //ダメージ状態
    private int endam;
    //無敵
    private int enmutd;
    //ガード無敵
    private int enmutg;
    //エネミー当たり判定対象無敵
    private int[] enmuta = new int[32];
    //リフト上にいるか
    private GameObject enlift;
    //自身を生成した親参照
    private GameObject enp;

    //アニメ用
    private int[] anit = new int[1];
    /// <summary>
    /// Sprite index into Chr. Several behaviors work it out first and assign enSR.sprite once, so a
    /// case that leaves it unset keeps last frame's sprite.
    /// </summary>
    private int anic;

    //当たり判定
    private float px, py, w, h;
    /// <summary>
    /// Nine horizontal probe offsets, paired with bghy and handed to SpHitBG. Entries 0 and 1 also
    /// act as the left and right edges when OffsetLift turns walkers at a lift end, and together
    /// with bghy 0 and 1 they place the LiftCol child.
    /// </summary>
    private float[] bghx = new float[9];
    /// <summary>
    /// Vertical probe offsets. GetLiftHeight averages entries 0 and 1, and a lift places its rider
    /// at its own eny minus that value; for kind 0 both entries are -18, so the rider stands at
    /// lift eny + 18.
    /// </summary>
    private float[] bghy = new float[9];

    //自身消去
    private bool destroyf;

    //参照変数系
    private Sprite[] Chr;                   //画像参照
    /// <summary>
    /// Per-actor Game_SpHitBG made in EBorn. A background move passes position, displacement
    /// envx/envy, carried velocity encvx/encvy, lift, collider box and probes, then reads ret_x,
    /// ret_y, ret_cvx, ret_cvy and ret_lift back; the lift code also reads its ret_vhrec flags
    /// through GetSHB.
    /// </summary>
    private Game_SpHitBG SHB;               //背景当たり判定参照
    /// <summary>
    /// Player 1, found by clone name in EBorn. Aiming, facing, the homing enemy shot's target, item
    /// colours and the teleporter all use this object; player 2 is looked up by name only where a
    /// lift needs it.
    /// </summary>
    private Game_MyCtrl myMC;               //自機参照
    private SpriteRenderer enSR;            //自身のSpriteRenderer
    private BoxCollider2D enBC;             //自身のBoxCollider2D
    /// <summary>
    /// Spawner used for every child actor (EnemyBorn), for sprite sets (ChrPreset) and for the
    /// homing shot's target (SearchTarget).
    /// </summary>
    private Game_EnemyBorn enpEB;           //エネミー生成参照
    private BGParent mainBGP;               //メイン背景参照
    /// <summary>
    /// Taken from the same object as the main background. It is used for boss registration
    /// (OnBoss), gauge redraws (DrawGuage), the colour table eqClr and MinWeapon.
    /// </summary>
    private Game_WarpJudge bgWJ;            //ゲーム管理参照
    /// <summary>
    /// Every sound effect volume here is the base value times the title screen's sevol, and boss
    /// clear music uses bgmvol.
    /// </summary>
    private SoundManager soundM;            //サウンド管理参照

    /// <summary>
    /// Per-frame driver. The order matters: refresh the collider box, run the behavior or the stun
    /// branch, stop if the actor was destroyed, cull, write the transform, then tick timers.
    /// Behaviors see ent before it is incremented, so ent 0 is each kind's one-time setup frame.
    /// Update reads enBC and the other references that only EBorn assigns, so EBorn must run before
    /// the actor's first Update during gamef 1.
    /// </summary>
    private void Update(){
        // The early return also freezes timers, blinking and animation while gamef holds any other
        // value.
        if(Game_WarpJudge.gamef != 1){return;}  //メインゲーム中のみ実行

        // px/py/w/h are read again every frame because behaviors reshape the collider (En_L_03,
        // En_L_05, Boss_2), and these values feed SpHitBG, effect positions and DeadBoss's
        // explosion spread.
        px = enBC.offset.x; py = enBC.offset.y; w = enBC.size.x; h = enBC.size.y;       //コライダ情報反映
        // A scale of 0.01 counts as factor 1. At 0.02 the width doubles, so a w of 20 becomes 40,
        // which keeps w and h in field units.
        if(transform.localScale.x != 0.01F){w *= transform.localScale.x * 100;}    //拡大率適応
        if(transform.localScale.y != 0.01F){h *= transform.localScale.y * 100;}

        // While paused, nothing below runs: no movement, culling, transform write or timer tick,
        // so the actor stays frozen in place.
        if(!Game_WarpJudge.pausef){
            //敵行動
            if(endam <= 0 || (29 <= enn && enn < 37)){                  //減速中でない、または自機弾
                // Numbering: 0-14 grunts, 15-18 press, mine, lift and item, 19-25 bosses, 26-28
                // boss parts, 29-36 player shots, 37-42 enemy shots and attacks, 43-47 teleporter
                // and effects. EBorn's switch uses the same numbers.
                switch(enn){
                    //雑魚
                    case 0:
                        En_L_00();      //きゅいん
                        break;
                    case 1:
                        En_L_01();      //ばっこん
                        break;
                    case 2:
                        En_L_02();      //りりはね
                        break;
                    case 3:
                        En_L_03();      //ぎゅいーん
                        break;
                    case 4:
                        En_L_04();      //ようじゅつし
                        break;
                    case 5:
                        En_L_05();      //どかたったん
                        break;
                    case 6:
                        En_L_06();      //ずしん
                        break;
                    case 7:
                        En_L_07();      //ぶそー
                        break;
                    case 8:
                        En_A_00();      //ちまちま
                        break;
                    case 9:
                        En_A_01();      //ぐるぐる
                        break;
                    case 10:
                        En_A_02();      //トロポリ
                        break;
                    case 11:
                        En_A_03();      //アイドル
                        break;
                    case 12:
                        En_A_04();      //戦車
                        break;
                    case 13:
                        En_G_00();      //監視塔
                        break;
                    case 14:
                        En_G_01();      //工兵
                        break;
                    //その他アクターズ
                    case 15:
                        Press();        //プレス
                        break;
                    case 16:
                        Landmine();     //地雷
                        break;
                    case 17:
                        Lift();         //リフト
                        break;
                    case 18:
                        Item();         //アイテム
                        break;
                    //ボス系
                    case 19:
                        Boss_0();       //砲台
                        break;
                    case 20:
                        Boss_1();       //羽根
                        break;
                    case 21:
                        Boss_2();       //歩脚
                        break;
                    case 22:
                        Boss_3();       //洗濯機
                        break;
                    case 23:
                        Boss_4();       //振動炉
                        break;
                    case 24:
                        Boss_5();       //四天王
                        break;
                    case 25:
                        Boss_6();       //魔王
                        break;
                    case 26:
                        // Every core shares kind 26. ena[0], copied from the spawn value in EBorn,
                        // chooses which boss the core belongs to.
                        switch((int)ena[0]){     //コア系
                            case 0:
                                Boss_Core_0();  //砲台
                                break;
                            case 1:
                                Boss_Core_1();  //羽根
                                break;
                            case 2:
                                Boss_Core_2();  //歩脚
                                break;
                            case 3:
                                Boss_Core_3();  //洗濯機
                                break;
                            case 4:
                                Boss_Core_4();  //振動炉
                                break;
                        }
                        break;
                    case 27:
                        Boss_0_Cannon();    //砲台　砲門
                        break;
                    case 28:
                        Boss_1_Pipe();      //羽根　送風機
                        break;
                    //自機弾
                    case 29:
                        My_Normal();    //通常弾
                        break;
                    case 30:
                        My_Spread();    //拡散弾
                        break;
                    case 31:
                        My_Wave();      //円形弾
                        break;
                    case 32:
                        My_Rapid();     //高速弾
                        break;
                    case 33:
                        My_Homing();    //追尾弾
                        break;
                    case 34:
                        My_Penetration();   //貫通弾
                        break;
                    case 35:
                        My_Exploding();     //炸裂弾
                        break;
                    case 36:
                        My_Clash();         //だんまく
                        break;
                    //一般敵弾
                    case 37:
                        En_StraightS();     //直線小弾
                        break;
                    case 38:
                        En_DropS();         //落下小弾
                        break;
                    case 39:
                        En_Laser();         //長弾
                        break;
                    case 40:
                        En_HomingS();       //誘導小弾
                        break;
                    //敵攻撃
                    case 41:
                        En_Saber_Slash();   //サーベル
                        break;
                    case 42:
                        En_Saber_Beam();    //ビーム弾
                        break;
                    //ランダムエフェクト
                    case 43:
                        Teleporter();       //テレポーター
                        break;
                    case 44:
                        Effect_Hit();       //当たり判定エフェクト
                        break;
                    case 45:
                        Effect_Clash();     //だんまくエフェクト
                        break;
                    case 46:
                        Effect_Copy();      //ジャックスパークエフェクト
                        break;
                    case 47:
                        Effect_Energy_Spin(); //エナジー弾生成
                        break;
                }
            }else if(!endie && enhitb){     //ダメ挙動
                // Stun branch, only for living actors that have background probes. Speed is
                // zeroed, and SpHitBG gets zero displacement, zero horizontal carry and a one-step
                // downward carry, so the actor stays put or settles onto the floor rather than
                // hanging in the air.
                envx = 0;
                envy = 0;
                // OffsetLift still adds the lift's displacement, so a stunned actor keeps riding a
                // moving lift.
                OffsetLift(true);
                // The downward step matches each kind's own gravity: 0.28125 for kinds 2, 21, 25
                // and the dropped shot 38; 0.75 for kind 24 in its standing state 0, where its
                // hops use heavier gravity; 0.1875 for all others.
                if(enn == 2 || enn == 21 || enn == 25 || enn == 38){
                    SHB.SpHitBG(enn,enx,eny,envx,envy,0,-0.28125F,enlift,px,py,w,h,bghx,bghy);
                }else if(enn == 24 && ena[1] != 0){
                    SHB.SpHitBG(enn,enx,eny,envx,envy,0,-0.28125F,enlift,px,py,w,h,bghx,bghy);
                }else if(enn == 24 && ena[1] == 0){
                    SHB.SpHitBG(enn,enx,eny,envx,envy,0,-0.75F,enlift,px,py,w,h,bghx,bghy);
                }else{
                    SHB.SpHitBG(enn,enx,eny,envx,envy,0,-0.1875F,enlift,px,py,w,h,bghx,bghy);      //雑魚
                }
                // encvx/encvy are not taken from SHB here, so the actor comes out of the stun with
                // the speeds it had before.
                enx = SHB.ret_x;
                eny = SHB.ret_y;
                enlift = SHB.ret_lift;
            }

            // DestroyEnemy sets destroyf, and Unity only removes the object once the frame ends.
            // This return keeps a removed actor from being culled a second time or moved on.
            if(destroyf){return;}     //死亡時は処理しない

            //範囲外なら削除
            if(enlift == null && enn != 15){
                // Actors riding a lift are never culled, and neither is kind 15 (press). Lifts on
                // an anchored path (patterns below 20) are judged by the anchor ena[1]/ena[2]
                // rather than their current point, so a circling lift is kept or dropped as a
                // whole.
                if(enn == 17 && (int)ena[0] % 25 < 20){
                    // The keep zone runs from 144 left of scrx to 544 right of it, and from 144
                    // below scry to 384 above it. With scrx 1000, an anchor at x 850 (offset -150)
                    // is removed.
                    if(ena[1] - Game_FieldScrl.scrx < -144 || 544 < ena[1] - Game_FieldScrl.scrx || ena[2] - Game_FieldScrl.scry < -144 || 384 < ena[2] - Game_FieldScrl.scry){
                        DestroyEnemy(false);    //リフト範囲外なら消去
                        return;
                    }
                }else if(!(26 <= enn && enn < 29 && enp != null)){
                    // Cores, cannon and fan (26-28) are skipped while their parent object exists;
                    // they remove themselves once it is gone. Culled kinds are the grunts, the
                    // sinking lift pattern 22, items, bosses only after death, all player shots,
                    // and every kind from 37 up except the saber (41). Lift patterns 20, 21, 23
                    // and 24 match neither test and are never culled.
                    if(enn < 17 || (enn == 17 && (int)ena[0] % 25 == 22) || enn == 18 ||
                       (19 <= enn && enn < 26 && endie) ||                                      //ボスは死亡時に範囲判定を行う
                       (29 <= enn && enn < 37) || (37 <= enn && enn != 41)){                    //サーベルは範囲判定しない
                        // Same zone as for lifts, measured from enx/eny.
                        if(enx - Game_FieldScrl.scrx < -144 || 544 < enx - Game_FieldScrl.scrx || eny - Game_FieldScrl.scry < -144 || 384 < eny - Game_FieldScrl.scry){
                            DestroyEnemy(false);    //範囲外なら消去
                            return;
                        }
                    }
                }
            }

            //エネミー座標反映
            if(endam <= 0){     //通常位置
                // Field to world: subtract the scroll and the fixed 200/120 offset, double, round,
                // then scale by 0.005, which gives half-unit steps. Example: enx 350 with scrx 100
                // gives 50 * 2 = 100, times 0.005 = 0.5.
                transform.position = new Vector3(
                    Mathf.Round((enx - Game_FieldScrl.scrx - 200)*2F)*0.005F,Mathf.Round((eny - Game_FieldScrl.scry - 120)*2F)*0.005F,0
                );
            }else if(endam % 2 == 0){   //右減速
                // While stunned, the drawn position moves one unit right on even endam and one
                // unit left on odd endam. This makes a shake without changing enx.
                transform.position = new Vector3(
                    Mathf.Round((enx + 1F - Game_FieldScrl.scrx - 200)*2F) * 0.005F,Mathf.Round((eny - Game_FieldScrl.scry - 120)*2F) * 0.005F,0
                );
            }else{                      //左減速
                transform.position = new Vector3(
                    Mathf.Round((enx - 1F - Game_FieldScrl.scrx - 200)*2F) * 0.005F,Mathf.Round((eny - Game_FieldScrl.scry - 120)*2F) * 0.005F,0
                );
            }
            
            //タイマー等処理
            if((endam <= 0) || (29 <= enn && enn < 37)){       //減速中の敵(自機弾以外)はタイマー停止する
                // Holding ent during a stun keeps ent-based timings (lift paths, first-frame
                // setup, shot lifetimes) in step with the behavior calls that were skipped.
                ent ++;
            }
            //減速は有限に
            if(endam > 0){
                // Stun and blinking never overlap: invincibility neither counts down nor blinks
                // until endam has reached 0.
                endam --;
            //無敵点滅
            }else if(enmutd > 0){
                // The colour changes every 2 frames through white, 0.75 grey, 0.5 grey and 0.75
                // grey. For example, enmutd 19 gives 19 / 2 = 9 and 9 % 4 = 1, so 0.75 grey. At 0
                // the step lands on white, so the tint is gone when invincibility ends.
                enmutd --;
                if(enmutd/2 % 4 == 0){
                    enSR.color = new Color(1,1,1,1);
                }else if(enmutd/2 % 4 == 2){
                    enSR.color = new Color(0.5F,0.5F,0.5F,1);
                }else{
                    enSR.color = new Color(0.75F,0.75F,0.75F,1);
                }
            }
            // Guard invincibility counts down on its own, even during a stun.
            if(enmutg > 0){     //ガード無敵
                enmutg --;
            }
            //各対象無敵
            for(int i = 0;i < 32;i ++){
                // enmuta holds one lockout per player shot number (the shot's ena[0]).
                // OnTriggerStay2D sets it to 48 so that one shot cannot hit on every frame it
                // overlaps.
                if(enmuta[i] > 0){
                    enmuta[i] --;
                }
            }
        }
    }


    //敵挙動関数---------------------------------------------------------------------------

    //雑魚・直線運動
    private void En_L_00(){
        // Walker that falls with 0.1875 gravity capped at -3.375 and walks at 1.25 toward player
        // 1's side at spawn time; SpHitBG settles floor and wall contact. Life is set here on ent
        // 0 because EBorn's common block resets enlife to 1 after its kind switch. Variant ena[0]
        // 1 doubles contact damage from 4 to 8, 2 doubles life from 4 to 8, and 3 raises speed to
        // 1.875.
        if(ent == 0){
            enlife = 4;
            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 1.25F;
            encvy = 0;
            switch((int)ena[0]){    //種類別
                case 1:
                    enhitp *= 2;    //ダメージ２倍
                    break;
                case 2:
                    enlife *= 2;    //耐久力２倍
                    break;
                case 3:
                    encvx *= 1.5F;  //移動速度1.5倍
                    break;
            }
        }

        // envx/envy are rebuilt from zero each frame as lift motion (OffsetLift) plus own speed,
        // so SpHitBG and any riders only ever see this frame's displacement.
        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            // anit starts at -1 from EBorn, so the first frame shows sprite 0. The 12-frame cycle
            // then shows sprites 0, 1 and 2 for four frames each.
            anit[0] = (anit[0] + 1)%12;
            anic = anit[0]/4;
            enSR.sprite = Chr[anic];
            enSR.flipX = encvx < 0;
            enSR.flipY = false;
        }

        if(!endie){
            // Gravity is applied before OffsetLift and SpHitBG. The equality handed to OffsetLift
            // is therefore true exactly when encvy was 0 before this step.
            encvy -= 0.1875F;
            if(encvy < -3.375F){
                encvy = -3.375F;
            }
            OffsetLift((encvy == -0.1875F));
            envx += encvx;
            envy += encvy;
            // Copying ret_cvx/ret_cvy back lets the background result change next frame's walking
            // and falling speeds, and ret_lift is how the walker gains or loses a lift.
            SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
        }else{
            // endie comes from DamageEnemy. DeadZako then removes the object within this same
            // call.
            DeadZako();     //死亡時
        }
    }

    //雑魚・地面高速移動
    private void En_L_01(){
        // Ground dasher. It normally moves 0.75 per frame, and dashes at 3 while player 1's y
        // minus 18 is within 1 of its own y. Variant 1 always dashes. Variant 2 never dashes, has
        // 1 life, and in EBorn becomes a low hit-type-3 object with probes lowered by 5, so it
        // carries other actors like a lift.
        if(ent == 0){
            if(ena[0] == 2){
                enlife = 1;
            }else{
                enlife = 4;
            }
            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 0.75F;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            // The 15-frame cycle is read in steps of 3 and shows sprites 0, 1, 2, 2, 1, with the
            // last two mirrored. That mirror is XORed with the travel direction, so the whole
            // cycle turns around when moving left.
            anit[0] = (anit[0] + 1)%15;
            switch(anit[0]/3){
                case 3:
                    anic = 2;
                    enSR.flipX = true;
                    break;
                case 4:
                    anic = 1;
                    enSR.flipX = true;
                    break;
                default:
                    anic = anit[0]/3;
                    enSR.flipX = false;                      //普通に
                    break;
            }
            enSR.sprite = Chr[anic];
            enSR.flipX = (enSR.flipX ^ (encvx < 0));
            enSR.flipY = false;
        }

        if(!endie){
            // && binds tighter than ||. Variant 1 dashes at any height, the others need the height
            // match, and variant 2 is left out of that test.
            if(Mathf.Abs(myMC.GetPos().y - 18 - eny) < 1 && ena[0] != 2 || ena[0] == 1){     //攻撃
                // Mathf.Sign keeps the current direction, including any turn that SHB or
                // OffsetLift applied last frame.
                encvx = Mathf.Sign(encvx) * 3;
            }else{                                              //通常
                encvx = Mathf.Sign(encvx) * 0.75F;
            }

            encvy -= 0.1875F;
            if(encvy < -3.375F){
                encvy = -3.375F;
            }
            OffsetLift((encvy == -0.1875F));
            envx += encvx;
            envy += encvy;
            SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
        }else{
            DeadZako();     //死亡時
        }
    }

    //雑魚・地面ジャンプ移動
    private void En_L_02(){
        // Hopper with 6 life. On the ground (encvy exactly 0) it counts ena[2] down from 20 and
        // then jumps toward player 1. In the air it keeps the jump's horizontal speed. Its gravity
        // is 0.28125, capped at -5.0625.
        if(ent == 0){
            enlife = 6;
            ena[2] = 20;
            encvx = 0;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            if(encvy == 0){
                // Crouch sprite from the countdown: values 20-16 and 3-1 give sprite 2, 15-12 and
                // 7-4 give sprite 1, and 11-8 give sprite 0.
                if(ena[2] > 15 || ena[2] <= 3){
                    anic = 2;
                }else if(ena[2] > 11 || ena[2] <= 7){
                    anic = 1;
                }else{
                    anic = 0;
                }
                enSR.flipX = (Mathf.Sign(myMC.GetPos().x - enx) == -1);
            }else{
                anic = 3;
                enSR.flipX = (encvx < 0);
            }

            enSR.sprite = Chr[anic];
            enSR.flipY = false;
        }

        if(!endie){
            // Only the ground phase counts down, so the 20-frame wait restarts after each landing.
            if(encvy == 0){
                ena[2] --;
                if(ena[2] <= 0){
                    ena[2] = 20;
                    // Horizontal jump speed is 2% of the distance to player 1, limited to ±2.375:
                    // 100 away gives 2.0, while 200 away gives 4, clamped to 2.375. The upward
                    // launch is 27.5625 / 4 = 6.890625.
                    encvx = Mathf.Min((Mathf.Max(-2.375F,(myMC.GetPos().x - enx) * 0.02F)),2.375F);
                    encvy = 27.5625F*0.25F;
                    // Clearing enlift makes OffsetLift stop adding the lift's motion to the jump.
                    enlift = null;
                }else{
                    encvx = 0;
                }
            }

            encvy -= 0.28125F;
            if(encvy < -5.0625F){
                encvy = -5.0625F;
            }
            OffsetLift((encvy == -0.28125F));
            envx += encvx;
            envy += encvy;
            SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
        }else{
            DeadZako();     //死亡時
        }
    }

    //雑魚・横向き弾
    private void En_L_03(){
        // Shooter that rises and hides on a 200-frame cycle kept in ena[2]. It starts at 0, so the
        // first decrement wraps it to 200. Counting down: 199 and 92 half raised, 197 and 94 fully
        // raised, 194 first shot, 90 lowered with the eng guard on. From 90 to the next 199 it
        // stays guarded, and OnTriggerStay2D makes shots bounce off.
        if(ent == 0){
            enlife = 4;
            ena[2] = 0;
            encvx = 0;
            encvy = 0;
            eng = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            // The sprite follows the same countdown: 0 while lowered (90 and below), 1 at 200-198
            // and 92-91, 2 at 197-196 and 94-93, and 3 while fully raised (195-95).
            if(ena[2] <= 90){
                anic = 0;
            }else if(ena[2] > 197 || ena[2] <= 92){
                anic = 1;
            }else if(ena[2] > 195 || ena[2] <= 94){
                anic = 2;
            }else{
                anic = 3;
            }

            enSR.sprite = Chr[anic];
            enSR.flipX = (Mathf.Sign(myMC.GetPos().x - enx) == -1);
            enSR.flipY = false;
        }

        if(!endie){
            ena[2] --;
            if(ena[2] == 90){
                eng = true;
                // px/py/w/h change together with the collider so that SpHitBG and effects use the
                // new box this frame; Update only reads the collider again next frame.
                px = 0;
                py = -7;
                w = 20;
                h = 2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
            }else if(ena[2] == 199 || ena[2] == 92){
                eng = false;
                px = 0;
                py = -5;
                w = 20;
                h = 6;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
            }else if(ena[2] == 197 || ena[2] == 94){
                eng = false;
                px = 0;
                py = -2;
                w = 20;
                h = 12;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
            }

            //通常弾
            if(ena[0] == 0){
                // Variant 0 fires three small shots 12 frames apart. The angle index (-sign + 1) *
                // 12 is 0 (right) when player 1 is to the right and 24 (left) otherwise, on a
                // scale of 48 steps per turn.
                if(ena[2] == 194 || ena[2] == 182 || ena[2] == 170){
                    soundM.sePlay(12,0.375F*Title_ButtonCtrl.sevol);
                    enpEB.EnemyBorn(-1,37,enx + 10 * Mathf.Sign(myMC.GetPos().x - enx),eny - 2,null,new float[]{0,(-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12,3F,4});
                }
            //長弾
            }else{
                // The long-shot variant fires once at 194, then jumps the counter to 170, cutting
                // the raised phase short by 24 frames.
                if(ena[2] == 194){
                    soundM.sePlay(14,0.375F*Title_ButtonCtrl.sevol);
                    // The long shot carries direction ±1, speed 5.5 and damage 6, in the order
                    // EBorn's case 39 reads them (ena gets direction and speed, enhitp the third
                    // value).
                    enpEB.EnemyBorn(-1,39,enx + 18 * Mathf.Sign(myMC.GetPos().x - enx),eny - 2,null,new float[]{Mathf.Sign(myMC.GetPos().x - enx),5.5F,6});        //長弾[方向,速度,攻撃力]
                    ena[2] = 170;
                }
            }

            // This reset also catches the starting 0, because the first decrement gives -1.
            if(ena[2] <= 0){
                ena[2] = 200;
            }

            encvy -= 0.1875F;
            if(encvy < -3.375F){
                encvy = -3.375F;
            }
            OffsetLift((encvy == -0.1875F));
            envx += encvx;
            envy += encvy;
            SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
        }else{
            DeadZako();     //死亡時
        }
    }

    //雑魚・壁固定弾
    private void En_L_04(){
        // Wall turret facing ena[0] (+1 or -1). At spawn it moves 6 back toward the wall, and
        // afterwards it never moves: both speeds stay 0 and it makes no SpHitBG call. Its
        // countdown and sprite thresholds match En_L_03, but the collider grows sideways and it
        // fires one aimed shot at 194.
        int hensu1 = 0;
        if(ent == 0){
            enlife = 4;
            enx -= ena[0]*6;
            ena[2] = 0;
            encvx = 0;
            encvy = 0;
            eng = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            if(ena[2] <= 90){
                anic = 0;
            }else if(ena[2] > 197 || ena[2] <= 92){
                anic = 1;
            }else if(ena[2] > 195 || ena[2] <= 94){
                anic = 2;
            }else{
                anic = 3;
            }

            enSR.sprite = Chr[anic];
            enSR.flipX = (ena[0] == -1);
            enSR.flipY = false;
        }

        if(!endie){
            ena[2] --;
            if(ena[2] == 90){
                eng = true;
                // The offset keeps the wall-side edge still while the width changes. For ena[0] =
                // 1 the left edge stays at -6 (-3 - 3, -2 - 4, 0 - 6) while the right edge moves
                // out.
                px = -3 * ena[0];
                py = 0;
                w = 6;
                h = 20;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
            }else if(ena[2] == 199 || ena[2] == 92){
                eng = false;
                px = -2 * ena[0];
                py = 0;
                w = 8;
                h = 20;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
            }else if(ena[2] == 197 || ena[2] == 94){
                eng = false;
                px = 0;
                py = 0;
                w = 12;
                h = 20;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
            }

            if(ena[2] == 194){
                soundM.sePlay(10,0.375F*Title_ButtonCtrl.sevol);
                // Angle to player 1, aimed 2 below its y, in 48 steps: atan2 / π * 24, rounded,
                // with negative results wrapped by +48. A target straight below gives -12, stored
                // as 36.
                hensu1 = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2 - eny, myMC.GetPos().x - (enx + 6 * ena[0])) / Mathf.PI * 24);
                if(hensu1 < 0){hensu1 += 48;}
                enpEB.EnemyBorn(-1,37,enx + 6 * ena[0],eny,null,new float[]{0,hensu1,4.25F,4});          //弾[種類,角度,速度,攻撃力]
            }
            if(ena[2] <= 0){
                ena[2] = 200;
            }

            // Both speeds are 0, so the position never changes; the addition keeps the same update
            // shape as the moving kinds.
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }else{
            DeadZako();     //死亡時
        }
    }

    //雑魚・地面固定（伸縮）
    private void En_L_05(){
        // Floor or ceiling piston (drawn flipped when ena[0] is -1) with 12 life on a 270-frame
        // cycle; at spawn it shifts 8 along ena[0]. The collider grows 8, 28, 52, 76 tall and
        // back, with offsets set so the base edge stays at -4 (0 - 4, 10 - 14, 22 - 26, 34 - 38
        // for ena[0] = 1). At 82 and below it is retracted and guarded.
        if(ent == 0){
            enlife = 12;
            eny -= ena[0] * 8;
            ena[2] = 0;
            eng = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            // Sprite thresholds: 0 at 82 and below, 1 at 270-266 and 86-83, 2 at 265-262 and
            // 90-87, and 3 while fully extended (261-91).
            if(ena[2] <= 82){
                anic = 0;
            }else if(ena[2] > 265 || ena[2] <= 86){
                anic = 1;
            }else if(ena[2] > 261 || ena[2] <= 90){
                anic = 2;
            }else{
                anic = 3;
            }

            enSR.sprite = Chr[anic];
            enSR.flipX = false;
            enSR.flipY = (ena[0] == -1);
        }

        if(!endie){
            ena[2] --;
            // The sound plays as it starts extending (269) and as it starts retracting (90).
            if(ena[2] == 269 || ena[2] == 90){
                soundM.sePlay(23,0.375F*Title_ButtonCtrl.sevol);
            }
            if(ena[2] == 82){
                eng = true;
                px = 0;
                py = 0;
                w = 12;
                h = 8;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
            }else if(ena[2] == 269 || ena[2] == 86){
                eng = false;
                px = 0;
                py = 10 * ena[0];
                w = 12;
                h = 28;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
            }else if(ena[2] == 265 || ena[2] == 90){
                eng = false;
                px = 0;
                py = 22 * ena[0];
                w = 12;
                h = 52;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
            }else if(ena[2] == 261){
                eng = false;
                px = 0;
                py = 34 * ena[0];
                w = 12;
                h = 76;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
            }

            // It starts at 0, so the first decrement wraps to 270 and an extension follows at
            // once.
            if(ena[2] <= 0){
                ena[2] = 270;
            }

            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }else{
            DeadZako();     //死亡時
        }
    }

    //雑魚・岩投げ
    private void En_L_06(){
        // Rock thrower with 6 life. The countdown starts at 0, so the first rock leaves on its
        // first frame and another every 90 frames after that.
        if(ent == 0){
            enlife = 6;
            ena[2] = 0;
            encvx = 0;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            // The throwing sprite shows while the counter reads 90 down to 83, the 8 frames after
            // each throw.
            if(ena[2] > 82){
                anic = 1;
            }else{
                anic = 0;
            }

            enSR.sprite = Chr[anic];
            enSR.flipX = (Mathf.Sign(myMC.GetPos().x - enx) == -1);
            enSR.flipY = false;
        }

        if(!endie){
            ena[2] --;
            // Throw when the countdown runs out, then restart it at 90.
            if(ena[2] <= 0){
                soundM.sePlay(21,0.375F*Title_ButtonCtrl.sevol);
                // The rock is a kind-38 drop shot. The first value 1 picks the large 14 x 14 shot,
                // then come horizontal speed (distance to player 1 / 21, clamped to ±8), launch
                // value 10 and damage 6. With player 1 105 ahead of the release point the rock
                // moves 5 per frame; En_DropS turns 10 into an upward speed of 10.5 * 0.28125 =
                // 2.953125.
                enpEB.EnemyBorn(-1, 38,
                    (enx + 10 * Mathf.Sign(myMC.GetPos().x - enx)),
                    (eny + 12),
                    null,
                    new float[]{1F, Mathf.Min((Mathf.Max(-8F,(myMC.GetPos().x - (enx + 10 * Mathf.Sign(myMC.GetPos().x - enx))) / 21F)),8F), 10F, 6});    //岩投げ
                ena[2] = 90;
            }

            encvy -= 0.1875F;
            if(encvy < -3.375F){
                encvy = -3.375F;
            }
            OffsetLift((encvy == -0.1875F));
            envx += encvx;
            envy += encvy;
            SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
        }else{
            DeadZako();     //死亡時
        }
    }

    //雑魚・固定砲台
    private void En_L_07(){
        // Fixed turret with 3 life. Variant 0 aims at player 1 and fires three shots 8 frames
        // apart every 180 frames. Other variants sweep around, firing every 12 frames and stepping
        // 7 of the 48 directions per shot, over a 576-frame (48 x 12) cycle.
        int hensu1 = 0;    //角度
        int hensu2 = 0;    //アニメ
        if(ent == 0){
            enlife = 3;
            ena[2] = 0;
            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //弾角度
            if(ena[0] == 0){     //狙う版
                // hensu1 is the shot angle in 48 steps; hensu2 is the same angle in 16 steps and
                // only picks the sprite.
                hensu1 = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2 - eny, myMC.GetPos().x - enx) / Mathf.PI * 24);
                if(hensu1 < 0){hensu1 += 48;}
                hensu2 = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2 - eny, myMC.GetPos().x - enx) / Mathf.PI * 8);
                if(hensu2 < 0){hensu2 += 16;}
            }else{              //回る版
                // Sweep angle: the index moves by 7 modulo 48 for each 12 frames of countdown; a
                // counter of 25 gives 2 * 7 = 14. The sprite uses the rounded-up step (counter +
                // 11) / 12, times 7, modulo 48, divided by 3 to fall in 0-15, so 25 gives 21 / 3 =
                // 7.
                hensu1 = ((int)ena[2]/12)*7%48;
                hensu2 = ((int)ena[2]+11)/12*7%48/3;
            }
        }

        if(!endie){     //アニメ
            // 16 directions map onto 5 drawn sprites, 0 pointing right to 4 pointing up.
            // Directions 5-8 mirror horizontally, 9-11 mirror both ways and 12-15 mirror
            // vertically.
            switch (hensu2){
                case 0:
                    anic = 0;
                    enSR.flipX = false;
                    enSR.flipY = false;
                    break;
                case 1:
                    anic = 1;
                    enSR.flipX = false;
                    enSR.flipY = false;
                    break;
                case 2:
                    anic = 2;
                    enSR.flipX = false;
                    enSR.flipY = false;
                    break;
                case 3:
                    anic = 3;
                    enSR.flipX = false;
                    enSR.flipY = false;
                    break;
                case 4:
                    anic = 4;
                    enSR.flipX = false;
                    enSR.flipY = false;
                    break;
                case 5:
                    anic = 3;
                    enSR.flipX = true;
                    enSR.flipY = false;
                    break;
                case 6:
                    anic = 2;
                    enSR.flipX = true;
                    enSR.flipY = false;
                    break;
                case 7:
                    anic = 1;
                    enSR.flipX = true;
                    enSR.flipY = false;
                    break;
                case 8:
                    anic = 0;
                    enSR.flipX = true;
                    enSR.flipY = false;
                    break;
                case 9:
                    anic = 1;
                    enSR.flipX = true;
                    enSR.flipY = true;
                    break;
                case 10:
                    anic = 2;
                    enSR.flipX = true;
                    enSR.flipY = true;
                    break;
                case 11:
                    anic = 3;
                    enSR.flipX = true;
                    enSR.flipY = true;
                    break;
                case 12:
                    anic = 4;
                    enSR.flipX = false;
                    enSR.flipY = true;
                    break;
                case 13:
                    anic = 3;
                    enSR.flipX = false;
                    enSR.flipY = true;
                    break;
                case 14:
                    anic = 2;
                    enSR.flipX = false;
                    enSR.flipY = true;
                    break;
                case 15:
                    anic = 1;
                    enSR.flipX = false;
                    enSR.flipY = true;
                    break;
            }
        }
        enSR.sprite = Chr[anic];

        if(!endie){
            ena[2] --;
            if(ena[0] == 0){
                // Aimed variant: shots at counter 16, 8 and 0. The counter wraps from 0 to 180 on
                // the first frame, so the first volley comes about 164 frames in.
                if(ena[2] == 16 || ena[2] == 8 || ena[2] == 0){
                    soundM.sePlay(12,0.375F*Title_ButtonCtrl.sevol);
                    enpEB.EnemyBorn(-1, 37, enx, eny, null, new float[]{0,hensu1,3F,4});
                }
                if(ena[2] <= 0){
                    ena[2] = 180;
                }
            }else{
                // % 12 == 0 also fires at 0, just before the reset to 576, so the next shot of the
                // new cycle comes at 564.
                if((ena[2] % 12) == 0){
                    soundM.sePlay(12,0.375F*Title_ButtonCtrl.sevol);
                    enpEB.EnemyBorn(-1, 37, enx, eny, null, new float[]{0,hensu1,3F,3});
                }
                if(ena[2] <= 0){
                    ena[2] = 576;
                }
            }
            
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }else{
            DeadZako();     //死亡時
        }
    }

    //雑魚・戦車　直線運動
    private void En_A_00(){
        // Ground tank that rolls straight at 2.25 toward player 1's side. It has no gravity and no
        // background test, so it keeps its height. The same three variants as En_L_00 apply, with
        // variant 3 reaching 3.375.
        if(ent == 0){
            enlife = 2;                             //耐久力2
            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.25F;      //移動量
            encvy = 0;
            switch((int)ena[0]){    //種類別
                case 1:
                    enhitp *= 2;    //ダメージ２倍
                    break;
                case 2:
                    enlife *= 2;    //耐久力２倍
                    break;
                case 3:
                    encvx *= 1.5F;  //移動速度1.5倍
                    break;
            }
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            // 12-frame cycle in steps of 3: sprites 0, 1, 2, then 1 mirrored, with the mirror
            // XORed with the direction of travel.
            anit[0] = (anit[0] + 1)%12;
            if(anit[0]/3 == 3){
                anic = 1;
                enSR.flipX = true;
            }else{
                anic = anit[0]/3;
                enSR.flipX = false;                      //普通に
            }
            enSR.sprite = Chr[anic];
            enSR.flipX = (enSR.flipX ^ (encvx < 0));
            enSR.flipY = false;
        }

        //位置更新
        if(!endie){
            // Plain addition with no SpHitBG, so walls do not stop it; it leaves through Update's
            // culling.
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }else{
            DeadZako();     //死亡時
        }
    }

    //雑魚・小戦車　直線運動
    private void En_A_01(){
        // Smaller tank with 1 life, the same straight roll, and a vertical mirror on the fourth
        // animation step. On death it skips DeadZako: its six explosions get damage 8, which makes
        // EBorn enable their colliders so they hurt players, and colour 7.
        if(ent == 0){
            enlife = 1;                             //耐久力1
            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.25F;      //移動量
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            anit[0] = (anit[0] + 1)%12;
            if(anit[0]/3 == 3){
                anic = 1;
                enSR.flipY = true;
            }else{
                anic = anit[0]/3;
                enSR.flipY = false;
            }
            enSR.sprite = Chr[anic];
            enSR.flipX = (encvx < 0);
        }

        //位置更新
        if(!endie){
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }else{                     //死亡爆発
            // The death branch calls DestroyEnemy(true) itself, so the respawn delay is still set.
            soundM.sePlay(28,0.375F*Title_ButtonCtrl.sevol);
            soundM.sePlay(30,0.375F*Title_ButtonCtrl.sevol);
            // Explosions go out at angles 4, 12, ..., 44 of 48, that is 30° and then every 60°, at
            // speed 3, which Effect_Clash reads as angle and speed.
            for(int i = 0;i < 6;i ++){
                enpEB.EnemyBorn(-1,45,enx + px,eny + py,null,new float[]{i * 8 + 4,3,8,7});      //爆発
            }
            DestroyEnemy(true);     //自身を消去　死亡フラグ
        }
    }

    //雑魚・自機方向へ移動
    private void En_A_02(){
        // Flyer with 3 life. While player 1 is on the side it is heading toward, it steers
        // straight at player 1 at speed 1.75 using 48-step angles. Once player 1 is behind it, it
        // keeps heading the same way and bobs ±0.1875, changing every 15 frames.
        float hensu1 = 0;    //自機への角度

        if(ent == 0){
            enlife = 3;                             //耐久力3
            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 1.75F;      //移動量
            encvy = 0.1875F;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            anit[0] = (anit[0] + 1)%8;
            anic = anit[0]/4;
            enSR.sprite = Chr[anic];
            enSR.flipX = (encvx < 0);
            enSR.flipY = false;
        }

        //位置更新
        if(!endie){
            // Equal signs of the offset to player 1 and the current speed mean player 1 is ahead.
            if(Mathf.Sign(myMC.GetPos().x - enx) == Mathf.Sign(encvx)){         //前にいるならば
                // The aim runs from 4 below its own y to 2 below player 1's y. Rounding to 48
                // steps and scaling back gives angles in 7.5° steps.
                hensu1 = Mathf.Round(Mathf.Atan2(myMC.GetPos().y - 2 - (eny - 4), myMC.GetPos().x - enx) / Mathf.PI * 24) * Mathf.PI/24;
                // The horizontal part is kept at no less than 0.0078125 of full speed. Mathf.Sign
                // of an exact 0 is 1, so a zero encvx would turn a leftward flyer right on the
                // next frame.
                encvx = Mathf.Sign(encvx) * Mathf.Max(Mathf.Abs(Mathf.Cos(hensu1)),0.5F*0.015625F) * 1.75F;
                encvy = Mathf.Sin(hensu1) * 1.75F;
            }else{
                encvx = Mathf.Sign(encvx) * 1.75F;
                // ent % 30 gives 15 frames rising and 15 falling, a swing of 0.1875 * 15 = 2.8125.
                if(ent % 30 < 15){
                   encvy = 0.1875F; 
                }else{
                    encvy = -0.1875F;
                }
                
            }
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }else{
            DeadZako();     //死亡時
        }
    }

    //雑魚・真下へ発射
    private void En_A_03(){
        // Flyer with 3 life that hunts sideways and fires downward. ena[1] 0 means searching and 1
        // means firing; ena[2] is the shared countdown. The body goes through SpHitBG with no
        // gravity.
        if(ent == 0){
            enlife = 3;                             //耐久力3
            ena[1] = 0;
            ena[2] = 0;
            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.25F;      //移動量
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            anit[0] = (anit[0] + 1)%15;
            switch(anit[0]/3){
                case 3:
                    anic = 2;
                    enSR.flipX = true;
                    break;
                case 4:
                    anic = 1;
                    enSR.flipX = true;
                    break;
                default:
                    anic = anit[0]/3;
                    enSR.flipX = false;                      //普通に
                    break;
            }
            enSR.sprite = Chr[anic];
            enSR.flipX = (enSR.flipX ^ (encvx < 0));
            enSR.flipY = false;
        }

        //発射
        if(!endie){
            ena[2] --;
            switch((int)ena[1]){
                case 0:
                    // Detection needs the countdown expired and player 1 below it: within 12
                    // sideways for variant 0, within 48 for variant 1. The break leaves the whole
                    // switch, so the 60-frame retarget below is skipped on that frame.
                    if(ena[2] <= 0 && myMC.GetPos().y - 2 < eny){
                        if(ena[0] == 0 && Mathf.Abs(myMC.GetPos().x - enx) < 12 || ena[0] == 1 && Mathf.Abs(myMC.GetPos().x - enx) < 48){     //探知
                            ena[1] = 1;
                            ena[2] = 55;
                            encvx = 0;
                            encvy = 0;
                            break;
                        }
                    }
                    // Every 60 frames it turns toward player 1 again; ent > 0 leaves the spawn
                    // frame to the setup above.
                    if(ent > 0 && (ent % 60) == 0){                                     //移動
                        encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.25F;
                    }
                    break;
                case 1:                                         //発射
                    // Variant 0 drops three shots straight down (angle 36) at 54, 42 and 30.
                    // Variant 1 drops a three-way spread (33, 36, 39, 22.5° either side) at 54 and
                    // skips ahead to 30.
                    if(ena[0] == 0){
                        if(ena[2] == 54 || ena[2] == 42 || ena[2] == 30){
                            soundM.sePlay(12,0.375F*Title_ButtonCtrl.sevol);
                            enpEB.EnemyBorn(-1,37,enx,eny - 10,null,new float[]{0,36,3F,4});
                        }
                    }else{
                        if(ena[2] == 54){
                            soundM.sePlay(10,0.375F*Title_ButtonCtrl.sevol);
                            enpEB.EnemyBorn(-1,37,enx,eny - 10,null,new float[]{0,33,3F,4});
                            enpEB.EnemyBorn(-1,37,enx,eny - 10,null,new float[]{0,36,3F,4});
                            enpEB.EnemyBorn(-1,37,enx,eny - 10,null,new float[]{0,39,3F,4});
                            ena[2] = 30;
                        }
                    }

                    // After the firing phase it moves again and cannot detect for 120 frames.
                    if(ena[2] <= 0){
                        ena[1] = 0;
                        ena[2] = 120;
                        encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.25F;
                        encvy = 0;
                    }
                    break;
            }

            envx += encvx;
            envy += encvy;
            // Only the background step moves it; the flyer keeps its height because encvy stays 0.
            SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
        }else{
            DeadZako();     //死亡時
        }
    }

    //雑魚・停止して連射
    private void En_A_04(){
        // Truck with 3 life that drives toward player 1 and, within 72 sideways, stops for a
        // 60-frame volley. It then drives back the way it came at 3.25 and never fires again
        // (state 3).
        if(ent == 0){
            enlife = 3;                             //耐久力3
            ena[1] = 0;
            ena[2] = 0;
            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.25F;      //移動量
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            anit[0] = (anit[0] + 1)%8;
            anic = anit[0]/4;
            enSR.sprite = Chr[anic];
            enSR.flipY = false;
            switch((int)ena[1]){
                case 0:                                     //移動中
                case 3:
                    enSR.flipX = (encvx < 0);
                    break;
                case 1:                                     //右向き
                    enSR.flipX = false;
                    break;
                case 2:                                     //左向き
                    enSR.flipX = true;
                    break;
            }
        }

        //発射
        if(!endie){
            switch((int)ena[1]){
                case 0:         //歩行判定
                    // The stop distance is measured sideways only.
                    if(Mathf.Abs(myMC.GetPos().x - enx) < 72){
                        // Maps travel direction to the facing state: moving right (+1) gives -0.5
                        // + 1.5 = 1, moving left gives 2.
                        ena[1] = -Mathf.Sign(encvx) * 0.5F + 1.5F;
                        ena[2] = 60;
                        encvx = 0;
                        encvy = 0;
                    }
                    break;
                case 1:
                case 2:
                    ena[2] --;
                    if(ena[2] == 59 || ena[2] == 47){
                        soundM.sePlay(12,0.375F*Title_ButtonCtrl.sevol);
                        // The muzzle sits 10 ahead: state 1 gives -(0 * 2 - 1) = +1, state 2 gives
                        // -1. Each of three heights fires twice, 12 frames apart. State 1 uses
                        // angles 3 (upper), 45 (lower) and 0 (middle); state 2 uses the mirrored
                        // 21, 27 and 24.
                        enpEB.EnemyBorn(-1,37,enx + 10 * -((ena[1]-1)*2-1),eny + 12,null,new float[]{0,((int)(ena[1]-1) * 18 + 3)%48,3F,4});
                    }
                    if(ena[2] == 55 || ena[2] == 43){
                        soundM.sePlay(12,0.375F*Title_ButtonCtrl.sevol);
                        enpEB.EnemyBorn(-1,37,enx + 10 * -((ena[1]-1)*2-1),eny - 4,null,new float[]{0,((int)(ena[1]-1) * 30 + 45)%48,3F,4});
                    }
                    if(ena[2] == 51 || ena[2] == 39){
                        soundM.sePlay(12,0.375F*Title_ButtonCtrl.sevol);
                        enpEB.EnemyBorn(-1,37,enx + 10 * -((ena[1]-1)*2-1),eny + 4,null,new float[]{0,((int)(ena[1]-1) * 24),3F,4});
                    }
                    if(ena[2] <= 0){        //終了
                        // State 1 (was moving right) leaves at -3.25 and state 2 at +3.25, so the
                        // truck turns back the way it came.
                        encvx = ((int)(ena[1]-1)*2-1) * 3.25F;
                        encvy = 0;
                        ena[1] = 3;
                    }
                    break;
                // State 3 only keeps driving until Update culls it.
                case 3:
                    break;
            }

            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }else{
            DeadZako();     //死亡時
        }
    }

    //雑魚・監視塔　3段砲
    private void En_G_00(){
        // Tower with 18 life. It fires large shots (speed 5.5, damage 8) from three muzzles at
        // heights +19, +4 and -11, one shot at each of the counter values 40, 20 and 0 in a
        // 130-frame cycle. ena[1] in 0-5 picks the muzzle order.
        if(ent == 0){
            enlife = 18;                             //耐久力18
            // Group 0-2 for ena[0] = 0 and group 3-5 for ena[0] = 1. Random.Range with ints
            // excludes the top, so the start is 0 or 1 (or 3 or 4).
            ena[1] = ena[0] * 3+Random.Range(0,2);      //発射順初期化
            ena[2] = 130;                           //弾発射インターバル
            encvx = 0;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            // Muzzle flash timers count down to 0. EBorn starts all three at -1, which the > 0
            // test leaves alone.
            for(int i = 0;i < 3;i ++){
                if(anit[i] > 0){anit[i] --;}
            }
            if(anit[0] > 0){
                anic = 1;
            }else if(anit[1] > 0){
                anic = 2;
            }else if(anit[2] > 0){
                anic = 3;
            }else{
                anic = 0;
            }
            enSR.sprite = Chr[anic];
            enSR.flipX = (Mathf.Sign(myMC.GetPos().x - enx) == -1);
            enSR.flipY = false;
        }
       

        if(!endie){
            ena[2] --;
            if(ena[2] == 40){
                soundM.sePlay(21,0.375F*Title_ButtonCtrl.sevol);
                // The three tables give these orders (at 40, 20, 0): 0 top-middle-bottom, 1
                // middle-bottom-top, 2 bottom-top-middle, 3 bottom-middle-top, 4
                // middle-top-bottom, 5 top-bottom-middle. anit[i] = 9 lights that muzzle's sprite
                // for 9 frames.
                switch((int)ena[1]){
                    case 0:
                    case 5:
                        anit[0] = 9;
                        enpEB.EnemyBorn(-1,37,enx + 14 * Mathf.Sign(myMC.GetPos().x - enx),eny + 19,null,new float[]{1,(-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12,5.5F,8});
                        break;
                    case 1:
                    case 4:
                        anit[1] = 9;
                        enpEB.EnemyBorn(-1,37,enx + 14 * Mathf.Sign(myMC.GetPos().x - enx),eny + 4,null,new float[]{1,(-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12,5.5F,8});
                        break;
                    case 2:
                    case 3:
                        anit[2] = 9;
                        enpEB.EnemyBorn(-1,37,enx + 14 * Mathf.Sign(myMC.GetPos().x - enx),eny - 11,null,new float[]{1,(-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12,5.5F,8});
                        break;
                }
            }
            if(ena[2] == 20){
                soundM.sePlay(21,0.375F*Title_ButtonCtrl.sevol);
                switch((int)ena[1]){
                    case 2:
                    case 4:
                        anit[0] = 9;
                        enpEB.EnemyBorn(-1,37,enx + 14 * Mathf.Sign(myMC.GetPos().x - enx),eny + 19,null,new float[]{1,(-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12,5.5F,8});
                        break;
                    case 0:
                    case 3:
                        anit[1] = 9;
                        enpEB.EnemyBorn(-1,37,enx + 14 * Mathf.Sign(myMC.GetPos().x - enx),eny + 4,null,new float[]{1,(-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12,5.5F,8});
                        break;
                    case 1:
                    case 5:
                        anit[2] = 9;
                        enpEB.EnemyBorn(-1,37,enx + 14 * Mathf.Sign(myMC.GetPos().x - enx),eny - 11,null,new float[]{1,(-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12,5.5F,8});
                        break;
                }
            }
            if(ena[2] == 0){
                soundM.sePlay(21,0.375F*Title_ButtonCtrl.sevol);
                switch((int)ena[1]){
                    case 1:
                    case 3:
                        anit[0] = 9;
                        enpEB.EnemyBorn(-1,37,enx + 14 * Mathf.Sign(myMC.GetPos().x - enx),eny + 19,null,new float[]{1,(-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12,5.5F,8});
                        break;
                    case 2:
                    case 5:
                        anit[1] = 9;
                        enpEB.EnemyBorn(-1,37,enx + 14 * Mathf.Sign(myMC.GetPos().x - enx),eny + 4,null,new float[]{1,(-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12,5.5F,8});
                        break;
                    case 0:
                    case 4:
                        anit[2] = 9;
                        enpEB.EnemyBorn(-1,37,enx + 14 * Mathf.Sign(myMC.GetPos().x - enx),eny - 11,null,new float[]{1,(-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12,5.5F,8});
                        break;
                }
            }

            if(ena[2] <= 0){
                // Steps within the group of three: 0→1→2→0 or 3→4→5→3. For example, 5 gives 3 + (2
                // + 1) % 3 = 3.
                ena[1] = Mathf.FloorToInt(ena[1]/3) * 3 + ((int)ena[1]%3+1)%3;      //発射順入れ替え
                ena[2] = 130;                           //弾発射インターバル
            }


            encvy -= 0.1875F;
            if(encvy < -3.375F){
                encvy = -3.375F;
            }
            OffsetLift((encvy == -0.1875F));
            envx += encvx;
            envy += encvy;
            SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
        }else{
            DeadZako();     //死亡時
        }
    }

    //雑魚・工兵　直線運動
    private void En_G_01(){
        // Heavy walker with 18 life and speed 1.75. It is one of the kinds OffsetLift turns around
        // at lift edges, together with kinds 0 and 1.
        if(ent == 0){
            enlife = 18;                             //耐久力18
            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 1.75F;  //移動量
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            anit[0] = (anit[0] + 1)%12;
            anic = anit[0]/3;
            enSR.sprite = Chr[anic];
            enSR.flipX = (encvx < 0);
            enSR.flipY = false;
        }
       
        if(!endie){
            encvy -= 0.1875F;
            if(encvy < -3.375F){
                encvy = -3.375F;
            }
            OffsetLift((encvy == -0.1875F));
            envx += encvx;
            envy += encvy;
            SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
        }else{
            DeadZako();     //死亡時
        }
    }

    //その他・プレス
    private void Press(){
        // Crusher that is never culled and never hurt by shots (EBorn gives it hit types {1, 2},
        // so shots bounce off). ena[1] 0 is the down phase and 1 the up phase; ena[2] counts down.
        // The drop lasts ena[0] * 2 frames at 4 per frame and the rise ena[0] * 8 frames at 1 per
        // frame, both 8 * ena[0]. With ena[0] 5 it drops 40 in 10 frames and climbs 40 in 40.
        if(ent == 0){
            ena[1] = 0;                     //状態
            ena[2] = 20;                    //状態タイマー
            encvx = 0;
            encvy = 0;
            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //移動
            ena[2] --;
            switch((int)ena[1]){
                case 0:
                    // Both phases stop moving at counter 30, leaving a 30-frame pause before the
                    // next phase.
                    if(ena[2] == 30){
                        soundM.sePlay(22,0.375F*Title_ButtonCtrl.sevol);    //到達音
                        encvy = 0;
                    }
                    if(ena[2] <= 0){
                        ena[1] = 1;
                        // It starts in the down phase with counter 20, already below the stop
                        // value, so it waits 20 frames and then rises: its spawn point is the
                        // bottom of its travel.
                        ena[2] = ena[0] * 8 + 30;
                        encvy = 1;
                    }
                    break;
                case 1:
                    if(ena[2] == 30){
                        encvy = 0;
                    }
                    if(ena[2] <= 0){
                        // In stage 17 area 0 the trigger widens to 80 sideways; elsewhere it is
                        // 72. The counter keeps going negative while player 1 is out of range, so
                        // the test repeats every frame.
                        if(Game_WarpJudge.stage == 17 && Game_WarpJudge.area == 0){
                            if(Mathf.Abs(myMC.GetPos().x - enx) < 40 * 2){
                                ena[1] = 0;
                                ena[2] = ena[0] * 2 + 30;
                                encvy = -4;
                            }
                        }else{//通常
                            if(Mathf.Abs(myMC.GetPos().x - enx) < 72){
                                ena[1] = 0;
                                ena[2] = ena[0] * 2 + 30;
                                encvy = -4;
                            }
                        }
                    }
                    break;
            }

            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }else{
            DeadZako();     //死亡時
        }
    }

    //その他・地雷
    private void Landmine(){
        // Mine with hit types {0,0}: touching it does no damage and shots do not hit it. ena[1] 0
        // is waiting and 1 is armed with a 60-frame fuse in ena[2]. It blows up when the fuse runs
        // out, or at once when player 1 is within 8 on both axes.
        if(ent == 0){
            ena[1] = 0;                     //状態
            ena[2] = 0;                     //爆発タイマー
            encvx = 0;
            encvy = 0;
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            // 20-frame cycle. Waiting shows sprites 0 and 1 for 10 frames each; armed switches
            // between them every 2 frames.
            anit[0] = (anit[0] + 1)%(10*2);
            switch((int)ena[1]){
                case 0:
                    anic = anit[0]/10;
                    break;
                case 1:
                    anic = anit[0]/2%2;
                    break;
            }
            enSR.sprite = Chr[anic];
        }

        if(!endie){     //状態遷移
            switch((int)ena[1]){
                case 0:
                    // The arming box reaches 48 each way, measured from player 1's y minus 18 as
                    // the other ground checks do.
                    if(Mathf.Abs(myMC.GetPos().y - 18 - eny) < 24 * 2 && Mathf.Abs(myMC.GetPos().x - enx) < 24 * 2){
                        ena[1] = 1;
                        ena[2] = 60;
                    }
                    break;
                case 1:
                    ena[2] --;
                    // Setting the fuse to 0 makes the test below fire this same frame.
                    if(Mathf.Abs(myMC.GetPos().y - 18 - eny) < 8 && Mathf.Abs(myMC.GetPos().x - enx) < 8){
                        ena[2] = 0;
                    }//時間切れか、踏まれた場合
                    if(ena[2] == 0){
                        soundM.sePlay(30,0.375F*Title_ButtonCtrl.sevol);
                        for(int i = 0;i < 6;i ++){
                            // These explosions carry damage 12 and colour 7, so EBorn enables
                            // their colliders and they hurt players, unlike DeadZako's. They start
                            // 4 higher.
                            enpEB.EnemyBorn(-1,45,enx + px,eny + py + 4,null,new float[]{i * 8 + 4,3,12,7});      //爆発
                        }
                        DestroyEnemy(true);     //自身を消去　死亡フラグ
                    }
                    break;
            }
        }
    }

    //その他・リフト
    private void Lift(){
        // Moving platform. Its pattern is ena[0] % 25, at double speed when ena[0] is 25 or more,
        // and the spawn point is kept as anchor ena[1]/ena[2]. Each frame it works out a target
        // point hensu3, then stores the step from its old position in envx/envy and encvx/encvy,
        // which riders read through GetVec.
        Vector2 hensu3 = new Vector2(enx,eny);
        int hensu1;
        if(ent == 0){
            ena[1] = enx;           //リフト初期位置
            ena[2] = eny;
            // Circular patterns are placed on their circle at spawn. Each case pairs a
            // counterclockwise pattern with the clockwise one that has the same start angle: 8/14
            // at 0°, 9/19 at 90°, 10/18 at 120°, 11/17 at 180°, 12/16 at 240°, 13/15 at 270°.
            // Otherwise the first step would be a 72-unit jump from the anchor, passed on to
            // riders.
            switch((int)ena[0] % 25){       //回転初期位置
                case 8:
                case 14:
                    enx = ena[1] + Mathf.Cos(0 * Mathf.Deg2Rad) * 72;
                    eny = ena[2] + Mathf.Sin(0 * Mathf.Deg2Rad) * 72;
                    break;
                case 9:
                case 19:
                    enx = ena[1] + Mathf.Cos(90 * Mathf.Deg2Rad) * 72;
                    eny = ena[2] + Mathf.Sin(90 * Mathf.Deg2Rad) * 72;
                    break;
                case 10:
                case 18:
                    enx = ena[1] + Mathf.Cos(120 * Mathf.Deg2Rad) * 72;
                    eny = ena[2] + Mathf.Sin(120 * Mathf.Deg2Rad) * 72;
                    break;
                case 11:
                case 17:
                    enx = ena[1] + Mathf.Cos(180 * Mathf.Deg2Rad) * 72;
                    eny = ena[2] + Mathf.Sin(180 * Mathf.Deg2Rad) * 72;
                    break;
                case 12:
                case 16:
                    enx = ena[1] + Mathf.Cos(240 * Mathf.Deg2Rad) * 72;
                    eny = ena[2] + Mathf.Sin(240 * Mathf.Deg2Rad) * 72;
                    break;
                case 13:
                case 15:
                    enx = ena[1] + Mathf.Cos(270 * Mathf.Deg2Rad) * 72;
                    eny = ena[2] + Mathf.Sin(270 * Mathf.Deg2Rad) * 72;
                    break;
            }
            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        // hensu1 is path time: ent, or 2 * ent for fast lifts. Linear lifts thus move 1 or 2 per
        // frame and circular ones 1° or 2°.
        hensu1 = ent;
        if(ena[0] >= 25){hensu1 *= 2;}     //25以上は2倍速
        switch((int)ena[0] % 25){       //移動パターン
            case 0:
                // Linear patterns 0-7 swing 72 either side of the anchor over 288 units. At 0, (0
                // + 72) % 288 = 72 < 144 gives -72 + 72 = 0, so the lift starts on the anchor; it
                // reaches +72 at 72, passes the anchor at 144, reaches -72 at 216 and is back at
                // 288. Directions first: 0 right, 1 up-right, 2 up, 3 up-left, 4 left, 5
                // down-left, 6 down, 7 down-right.
                if((hensu1 + 72) % (144+144) < 144){
                    hensu3 = new Vector2(ena[1]+-72 + (hensu1 + 72) % (144) ,ena[2]);
                }else{
                    hensu3 = new Vector2(ena[1]+72 - (hensu1 + 72) % (144) ,ena[2]);
                }
                break;
            case 1:
                if((hensu1 + 72) % (144+144) < 144){
                    hensu3 = new Vector2(ena[1]+-72 + (hensu1 + 72) % (144) ,ena[2]+-72 + (hensu1 + 72) % (144));
                }else{
                    hensu3 = new Vector2(ena[1]+72 - (hensu1 + 72) % (144) ,ena[2]+72 - (hensu1 + 72) % (144));
                }
                break;
            case 2:
                if((hensu1 + 72) % (144+144) < 144){
                    hensu3 = new Vector2(ena[1] ,ena[2]+-72 + (hensu1 + 72) % (144));
                }else{
                    hensu3 = new Vector2(ena[1] ,ena[2]+72 - (hensu1 + 72) % (144));
                }
                break;
            case 3:
                if((hensu1 + 72) % (144+144) < 144){
                    hensu3 = new Vector2(ena[1]+72 - (hensu1 + 72) % (144) ,ena[2]+-72 + (hensu1 + 72) % (144));
                }else{
                    hensu3 = new Vector2(ena[1]+-72 + (hensu1 + 72) % (144) ,ena[2]+72 - (hensu1 + 72) % (144));
                }
                break;

            case 4:
                if((hensu1 + 72) % (144+144) < 144){
                    hensu3 = new Vector2(ena[1]+72 - (hensu1 + 72) % (144) ,ena[2]);
                }else{
                    hensu3 = new Vector2(ena[1]+-72 + (hensu1 + 72) % (144) ,ena[2]);
                }
                break;
            case 5:
                if((hensu1 + 72) % (144+144) < 144){
                    hensu3 = new Vector2(ena[1]+72 - (hensu1 + 72) % (144) ,ena[2]+72 - (hensu1 + 72) % (144));
                }else{
                    hensu3 = new Vector2(ena[1]+-72 + (hensu1 + 72) % (144) ,ena[2]+-72 + (hensu1 + 72) % (144));
                }
                break;
            case 6:
                if((hensu1 + 72) % (144+144) < 144){
                    hensu3 = new Vector2(ena[1] ,ena[2]+72 - (hensu1 + 72) % (144));
                }else{
                    hensu3 = new Vector2(ena[1] ,ena[2]+-72 + (hensu1 + 72) % (144));
                }
                break;
            case 7:
                if((hensu1 + 72) % (144+144) < 144){
                    hensu3 = new Vector2(ena[1]+-72 + (hensu1 + 72) % (144) ,ena[2]+72 - (hensu1 + 72) % (144));
                }else{
                    hensu3 = new Vector2(ena[1]+72 - (hensu1 + 72) % (144) ,ena[2]+-72 + (hensu1 + 72) % (144));
                }
                break;
            //反時計回り
            case 8:
                // Circle of radius 72 around the anchor, one degree per unit of hensu1; Mathf's
                // trig takes radians, hence Deg2Rad.
                hensu3 = new Vector2(ena[1] + Mathf.Cos(hensu1 * Mathf.Deg2Rad) * 72,ena[2] + Mathf.Sin(hensu1 * Mathf.Deg2Rad) * 72);
                break;
            case 9:
                hensu3 = new Vector2(ena[1] + Mathf.Cos((hensu1+90) * Mathf.Deg2Rad) * 72,ena[2] + Mathf.Sin((hensu1+90) * Mathf.Deg2Rad) * 72);
                break;
            case 10:
                hensu3 = new Vector2(ena[1] + Mathf.Cos((hensu1+120) * Mathf.Deg2Rad) * 72,ena[2] + Mathf.Sin((hensu1+120) * Mathf.Deg2Rad) * 72);
                break;
            case 11:
                hensu3 = new Vector2(ena[1] + Mathf.Cos((hensu1+180) * Mathf.Deg2Rad) * 72,ena[2] + Mathf.Sin((hensu1+180) * Mathf.Deg2Rad) * 72);
                break;
            case 12:
                hensu3 = new Vector2(ena[1] + Mathf.Cos((hensu1+240) * Mathf.Deg2Rad) * 72,ena[2] + Mathf.Sin((hensu1+240) * Mathf.Deg2Rad) * 72);
                break;
            case 13:
                hensu3 = new Vector2(ena[1] + Mathf.Cos((hensu1+270) * Mathf.Deg2Rad) * 72,ena[2] + Mathf.Sin((hensu1+270) * Mathf.Deg2Rad) * 72);
                break;
            //時計回り
            case 14:
                // Negating the angle runs the same circle clockwise.
                hensu3 = new Vector2(ena[1] + Mathf.Cos(-hensu1 * Mathf.Deg2Rad) * 72,ena[2] + Mathf.Sin(-hensu1 * Mathf.Deg2Rad) * 72);
                break;
            case 15:
                hensu3 = new Vector2(ena[1] + Mathf.Cos(-(hensu1+90) * Mathf.Deg2Rad) * 72,ena[2] + Mathf.Sin(-(hensu1+90) * Mathf.Deg2Rad) * 72);
                break;
            case 16:
                hensu3 = new Vector2(ena[1] + Mathf.Cos(-(hensu1+120) * Mathf.Deg2Rad) * 72,ena[2] + Mathf.Sin(-(hensu1+120) * Mathf.Deg2Rad) * 72);
                break;
            case 17:
                hensu3 = new Vector2(ena[1] + Mathf.Cos(-(hensu1+180) * Mathf.Deg2Rad) * 72,ena[2] + Mathf.Sin(-(hensu1+180) * Mathf.Deg2Rad) * 72);
                break;
            case 18:
                hensu3 = new Vector2(ena[1] + Mathf.Cos(-(hensu1+240) * Mathf.Deg2Rad) * 72,ena[2] + Mathf.Sin(-(hensu1+240) * Mathf.Deg2Rad) * 72);
                break;
            case 19:
                hensu3 = new Vector2(ena[1] + Mathf.Cos(-(hensu1+270) * Mathf.Deg2Rad) * 72,ena[2] + Mathf.Sin(-(hensu1+270) * Mathf.Deg2Rad) * 72);
                break;
            // Patterns 20 and 21 drift with no anchor, 0.5 per frame or 1 when fast.
            case 20:    //1fごとに右にスクロール
                if(ena[0] < 25){
                    hensu3 = new Vector2(enx + 0.5F,eny);
                }else{
                    hensu3 = new Vector2(enx + 1,eny);
                }
                break;
            case 21:    //1fごとに上にスクロール
                if(ena[0] < 25){
                    hensu3 = new Vector2(enx,eny + 0.5F);
                }else{
                    hensu3 = new Vector2(enx,eny + 1);
                }
                break;
            case 22:    //乗ると下がる
                // Sinks 1.5 per frame down to y 48 while player 1, or player 2 when a second
                // character is active, stands on it; otherwise it rises 0.5 per frame back up to y
                // 168. Player 2 is looked up by name every frame.
                if(myMC.GetLift() == this.gameObject 
                || (Game_WarpJudge.mychara[1] != -1 && GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>().GetLift() == this.gameObject)){
                    hensu3 = new Vector2(enx,Mathf.Max(eny - 1.5F,24 * 2 ));
                }else{
                    hensu3 = new Vector2(enx,Mathf.Min(eny + 0.5F,24 * 7 ));
                }
                break;
            case 23:    //乗ると上がる
                // Reverse of pattern 22: it rises 1.5 to y 168 while ridden and sinks 0.5 to y 48
                // otherwise.
                if(myMC.GetLift() == this.gameObject 
                || (Game_WarpJudge.mychara[1] != -1 && GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>().GetLift() == this.gameObject)){
                    hensu3 = new Vector2(enx,Mathf.Min(eny + 1.5F,24 * 7 ));
                }else{
                    hensu3 = new Vector2(enx,Mathf.Max(eny - 0.5F,24 * 2 ));
                }
                break;
            // Pattern 24 holds still, since hensu3 keeps the current position.
            case 24:
                break;
        }

        // This frame's step. envx/envy were zeroed above, so they equal encvx/encvy; OffsetLift
        // adds them to riders, and the lift trigger compares a rider's vertical step with envy.
        encvx = hensu3.x - enx;
        encvy = hensu3.y - eny;
        envx += encvx;
        envy += encvy;
        enx = hensu3.x;
        eny = hensu3.y;
    }

    //その他・アイテム
    private void Item(){
        // Pickup whose type is ena[0]. A spawn value of 20 in ena[1] makes it stand still for
        // good, because ena[1] becomes 1 and physics only runs at 0. Any other value is the
        // starting sideways speed, with an upward pop of 2.296875; DamageEnemy passes 0, then 1.5
        // in the shot's direction, to separate two players' drops.
        if(ent == 0){
            if(ena[1] == 20){      //その場に停止
                encvx = 0;
                encvy = 0;
                ena[1] = 1;
            }else{
                encvx = ena[1];     //出現時移動
                encvy = 2.296875F;
                ena[1] = 0;
            }
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        //アニメ
        anit[0] = (anit[0] + 1)%16;
        // 16-frame cycle showing sprites 0-3 for four frames each. Items have no death branch;
        // they are removed on pickup or by culling.
        anic = anit[0]/4;
        enSR.sprite = Chr[anic];

        //武器エネルギー色変更
        if(ena[0] == 2 || ena[0] == 3){
            // Weapon-energy items (types 2 and 3) take player 1's current weapon colour again
            // every frame, so switching weapons recolours them. Weapon 6 is lightened on
            // backgrounds 1 and 2 by averaging with white, so a channel of 0.2 becomes 0.6.
            if(Game_WarpJudge.mywpn[0] == 6){       //黒単色
                if(Game_StageInit.bbg == 1 || Game_StageInit.bbg == 2){
                    enSR.color = new Color((1 + bgWJ.eqClr[Game_WarpJudge.mywpn[0]].r)/2,(1 + bgWJ.eqClr[Game_WarpJudge.mywpn[0]].g)/2,(1 + bgWJ.eqClr[Game_WarpJudge.mywpn[0]].b)/2,1);
                }else{
                    enSR.color = bgWJ.eqClr[Game_WarpJudge.mywpn[0]];
                }
            }else{  //通常
                enSR.color = bgWJ.eqClr[Game_WarpJudge.mywpn[0]];
            }
        }

        if(ena[1] == 0){
            // An encvy of exactly 0 after SpHitBG is treated as landed, and the sideways drift is
            // cancelled.
            if(encvy == 0){
                encvx = 0;  //着地したら停止
            }

            //動き
            encvy -= 0.1875F;
            // Items fall faster than walkers: their cap is -4.5 against -3.375.
            if(encvy < -4.5F){
                encvy = -4.5F;
            }
            OffsetLift((encvy == -0.1875F));
            envx += encvx;
            envy += encvy;
            SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
        }
    }

    
    //ボス系---------------------------------------------------------------------------------

    //（１面）砲台
    private void Boss_0(){
        // First boss with 32 life. The body has hit types {0,0}, so shots damage its core, which
        // passes the damage to this life. State 2 moves away from the centre line y 120 until 108
        // from it, then reappears on the other side at a random column and moves back in state 0;
        // state 0 stops 24 from the centre and waits 90 frames in state 1. The cannon spawned
        // opposite runs the same cycle on its own.
        if(ent == 0){
            enlife = 32;        //耐久力32
            // OnBoss receives enlife, so it is called after the life is set.
            bgWJ.OnBoss(this.gameObject,enlife);
            ena[1] = 2;         //状態
            ena[2] = 0;         //状態タイマー
            encvx = 0;
            encvy = Mathf.Sign(eny - 120) * 1.5F;
            enSR.sprite = Chr[0];
            enSR.flipX = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){
            switch((int)ena[1]){
                case 0:
                    // Stopping snaps eny to exactly 120 ± 24; arriving from below at 97.5 gives
                    // 96.
                    if(Mathf.Abs(eny - 120) <= 16 * 1.5F){     //中央付近で停止
                        ena[1] = 1;
                        ena[2] = 90;
                        eny = Mathf.Sign(eny - 120) * 16 * 1.5F + 120;
                        encvy = 0;
                    }
                    break;
                case 1:
                    ena[2] --;
                    if(ena[2] <= 0){
                        ena[1] = 2;
                        ena[2] = 0;
                        encvy = Mathf.Sign(eny - 120) * 1.5F;
                    }
                    break;
                case 2:
                    if(Mathf.Abs(eny - 120) >= 16 * 6.75F){
                        ena[1] = 0;
                        ena[2] = 0;
                        // Random.Range with ints excludes the top, so the column is 0, 1 or 2,
                        // giving x 84, 204 or 324.
                        enx = (Random.Range(0,3) * 5 + 3) * 24 + 12;            //出現位置をランダムに
                        eny = -Mathf.Sign(eny - 120) * 16 * 6.75F + 120;   //反対側から
                        encvy = -Mathf.Sign(eny - 120) * 1.5F;
                    }
                    break;
            }
            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }else{
            DeadBoss();
        }

        //上下反転
        if(!endie){
            enSR.flipY = (eny >= 120);
        }
    }

    //（２面）羽根
    private void Boss_1(){
        if(ent == 0){
            enlife = 32;        //耐久力32
            bgWJ.OnBoss(this.gameObject,enlife);
            ena[1] = 0;         //状態
            ena[2] = 120;       //状態タイマー
            encvx = -3.5F;
            encvy = 0;
            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){
            switch((int)ena[1]){
                //左右移動
                case 0:
                    ena[2] --;
                    if(Mathf.Abs(enx - 204) >= 16 * 10.25F){     //端で反転
                        enx = Mathf.Sign(enx - 204) * 16 * 10.25F + 204;        
                        encvx = -Mathf.Sign(enx - 204) * 3.5F;
                    }
                    if(ena[2] <= 0){                            //降下開始
                        ena[1] = 1;
                        ena[2] = 0;
                        encvx = 0;
                        encvy = -6;
                    }
                    break;
                //降下
                case 1:
                    if(eny <= 44){                       //落下停止点
                        soundM.sePlay(22,0.375F*Title_ButtonCtrl.sevol);
                        enpEB.EnemyBorn(-1,39,enx - 9 * 2,eny - 8 * 2,null,new float[]{-1,4,3});
                        enpEB.EnemyBorn(-1,39,enx - 3 * 2,eny - 8 * 2,null,new float[]{-1,2,3});
                        enpEB.EnemyBorn(-1,39,enx + 3 * 2,eny - 8 * 2,null,new float[]{1,2,3});
                        enpEB.EnemyBorn(-1,39,enx + 9 * 2,eny - 8 * 2,null,new float[]{1,4,3});
                        ena[1] = 2;
                        ena[2] = 150;
                        eny = 44;
                        encvy = 0;
                    }
                    break;
                //停止
                case 2:
                    ena[2] --;
                    if(ena[2] <= 0){
                        ena[1] = 3;
                        ena[2] = 0;
                        encvx = 0;
                        encvy = 3;
                    }
                    break;
                //上昇
                case 3:
                    if(eny >= 228){
                        ena[1] = 0;
                        ena[2] = Random.Range(0,3) * 60 + 120;
                        eny = 228;
                        encvx = (Random.Range(0,2)*2-1) * 3.5F; //ランダムで左右
                        encvy = 0;
                    }
                    break;
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }else{
            DeadBoss();
        }
    }

    //（３面）歩脚
    private void Boss_2(){
        int hensu1 = 0; //脚状態確認用
        if(ent == 0){
            enlife = 32;         //耐久力32
            bgWJ.OnBoss(this.gameObject,enlife);
            ena[1] = 3;         //行動
            ena[2] = 45;        //行動時間
            encvx = 0;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie){
            switch((int)ena[1]){
                case 0:
                case 1:
                case 2:     anic = 0;   enSR.sprite = Chr[anic];    enSR.flipX = false;      enSR.flipY = false;     break;
                case 3:
                case 4:
                case 5:
                case 6:
                    hensu1 = (int)ena[2]/5-1;
                    switch(hensu1){
                        case 0:
                        case 4:
                        case 8:     anic = 0;   break;
                        case 1:
                        case 3:
                        case 5:
                        case 7:     anic = 1;   break;
                        case 2:
                        case 6:     anic = 2;   break;
                    }
                    if(ena[1] == 3 || ena[1] == 4){
                        if(anic > 0) {anic += 2;}
                    }
                    enSR.sprite = Chr[anic];    enSR.flipX = (ena[1] == 6);   enSR.flipY = (ena[1] == 3);
                    break;
            }
        }

        if(!endie){
            switch((int)ena[1]){
                //上下移動・落下
                case 0:
                case 2:
                    if(encvy == 0){
                        soundM.sePlay(22,0.375F*Title_ButtonCtrl.sevol);    //到着音

                        if(eny < 120){
                            ena[1] = 3;
                        }else{
                            ena[1] = 4;
                        }
                        ena[2] = 45;
                        encvx = 0;
                        encvy = 0;
                    }
                    break;
                //左右移動
                case 1:
                    if(encvx == 0){
                        soundM.sePlay(22,0.375F*Title_ButtonCtrl.sevol);    //到着音

                        if(enx < 204){
                            ena[1] = 5;
                        }else{
                            ena[1] = 6;
                        }
                        ena[2] = 45;
                        encvx = 0;
                        encvy = 0;
                    }
                    break;
                //下面
                case 3:
                    ena[2] --;

                    switch((int)ena[2] / 5){
                        case 0:
                        case 4:
                        case 8:
                            px = 0;     py = 0;   w = 7 * 2 * 2 * 2;     h = 7 * 2 * 2 * 2;
                            enBC.offset = new Vector2(px,py);
                            enBC.size = new Vector2(w,h);
                            break;
                        case 1:
                        case 3:
                        case 5:
                        case 7:
                            px = 0;     py = -4;   w = 7 * 2 * 2 * 2;     h = 6 * 2 * 2 * 2;
                            enBC.offset = new Vector2(px,py);
                            enBC.size = new Vector2(w,h);
                            break;
                        case 2:
                        case 6:
                            px = 0;     py = -8;   w = 7 * 2 * 2 * 2;     h = 5 * 2 * 2 * 2;
                            enBC.offset = new Vector2(px,py);
                            enBC.size = new Vector2(w,h);
                            break;
                    }

                    if(ena[2] <= 0){
                        if(Random.Range(0,2) == 0 && eny <= 19 * 4 ){       //飛び出し
                            ena[1] = 2;
                            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 4;
                            encvy = 23.0625F/4;
                        }else if(Random.Range(0,2) == 0){
                            ena[1] = 0;
                            encvx = 0;
                            encvy = -Mathf.Sign(eny - 120) * 3;
                        }else{
                            ena[1] = 1;
                            encvx = -Mathf.Sign(enx - 204) * 4;
                            encvy = 0;
                        }
                        ena[2] = 0;
                    }
                    break;
                //上面
                case 4:
                    ena[2] --;

                    switch((int)ena[2] / 5){
                        case 0:
                        case 4:
                        case 8:
                            px = 0;     py = 0;   w = 7 * 2 * 2 * 2;     h = 7 * 2 * 2 * 2;
                            enBC.offset = new Vector2(px,py);
                            enBC.size = new Vector2(w,h);
                            break;
                        case 1:
                        case 3:
                        case 5:
                        case 7:
                            px = 0;     py = 4;   w = 7 * 2 * 2 * 2;     h = 6 * 2 * 2 * 2;
                            enBC.offset = new Vector2(px,py);
                            enBC.size = new Vector2(w,h);
                            break;
                        case 2:
                        case 6:
                            px = 0;     py = 8;   w = 7 * 2 * 2 * 2;     h = 5 * 2 * 2 * 2;
                            enBC.offset = new Vector2(px,py);
                            enBC.size = new Vector2(w,h);
                            break;
                    }

                    if(ena[2] <= 0){
                        if(Random.Range(0,2) == 0 && eny <= 19 * 4 ){       //飛び出し
                            ena[1] = 2;
                            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 4;
                            encvy = 23.0625F/4;
                        }else if(Random.Range(0,2) == 0){
                            ena[1] = 0;
                            encvx = 0;
                            encvy = -Mathf.Sign(eny - 120) * 3;
                        }else{
                            ena[1] = 1;
                            encvx = -Mathf.Sign(enx - 204) * 4;
                            encvy = 0;
                        }
                        ena[2] = 0;
                    }
                    break;
                //左面
                case 5:
                    ena[2] --;

                    switch((int)ena[2] / 5){
                        case 0:
                        case 4:
                        case 8:
                            px = 0;     py = 0;   w = 7 * 2 * 2 * 2;     h = 7 * 2 * 2 * 2;
                            enBC.offset = new Vector2(px,py);
                            enBC.size = new Vector2(w,h);
                            break;
                        case 1:
                        case 3:
                        case 5:
                        case 7:
                            px = -4;     py = 0;   w = 6 * 2 * 2 * 2;     h = 7 * 2 * 2 * 2;
                            enBC.offset = new Vector2(px,py);
                            enBC.size = new Vector2(w,h);
                            break;
                        case 2:
                        case 6:
                            px = -8;     py = 0;   w = 5 * 2 * 2 * 2;     h = 7 * 2 * 2 * 2;
                            enBC.offset = new Vector2(px,py);
                            enBC.size = new Vector2(w,h);
                            break;
                    }

                    if(ena[2] <= 0){
                        if(Random.Range(0,2) == 0 && eny <= 19 * 4 ){       //飛び出し
                            ena[1] = 2;
                            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 4;
                            encvy = 23.0625F/4;
                        }else if(Random.Range(0,2) == 0){
                            ena[1] = 0;
                            encvx = 0;
                            encvy = -Mathf.Sign(eny - 120) * 3;
                        }else{
                            ena[1] = 1;
                            encvx = -Mathf.Sign(enx - 204) * 4;
                            encvy = 0;
                        }
                        ena[2] = 0;
                    }
                    break;
                //右面
                case 6:
                    ena[2] --;

                    switch((int)ena[2] / 5){
                        case 0:
                        case 4:
                        case 8:
                            px = 0;     py = 0;   w = 7 * 2 * 2 * 2;     h = 7 * 2 * 2 * 2;
                            enBC.offset = new Vector2(px,py);
                            enBC.size = new Vector2(w,h);
                            break;
                        case 1:
                        case 3:
                        case 5:
                        case 7:
                            px = 4;     py = 0;   w = 6 * 2 * 2 * 2;     h = 7 * 2 * 2 * 2;
                            enBC.offset = new Vector2(px,py);
                            enBC.size = new Vector2(w,h);
                            break;
                        case 2:
                        case 6:
                            px = 8;     py = 0;   w = 5 * 2 * 2 * 2;     h = 7 * 2 * 2 * 2;
                            enBC.offset = new Vector2(px,py);
                            enBC.size = new Vector2(w,h);
                            break;
                    }

                    if(ena[2] <= 0){
                        if(Random.Range(0,2) == 0 && eny <= 19 * 4 ){       //飛び出し
                            ena[1] = 2;
                            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 4;
                            encvy = 23.0625F/4;
                        }else if(Random.Range(0,2) == 0){
                            ena[1] = 0;
                            encvx = 0;
                            encvy = -Mathf.Sign(eny - 120) * 3;
                        }else{
                            ena[1] = 1;
                            encvx = -Mathf.Sign(enx - 204) * 4;
                            encvy = 0;
                        }
                        ena[2] = 0;
                    }
                    break;
            }

            //重力
            if(ena[1] == 2){
                encvy -= 0.28125F;
                if(encvy < -5.0625F){
                    encvy = -5.0625F;
                }
                envx += encvx;
                envy += encvy;
                SHB.SpHitBG(enn + 100,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
                enx = SHB.ret_x;
                eny = SHB.ret_y;
                encvx = SHB.ret_cvx;
                encvy = SHB.ret_cvy;
                enlift = SHB.ret_lift;
            }else{              //直線で判定
                envx += encvx;
                envy += encvy;
                SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);        //通常状態
                enx = SHB.ret_x;
                eny = SHB.ret_y;
                encvx = SHB.ret_cvx;
                encvy = SHB.ret_cvy;
                enlift = SHB.ret_lift;
            }
        }else{
            DeadBoss();
        }
    }
    
    //（４面）洗濯機
    private void Boss_3(){
        if(ent == 0){
            enlife = 32;        //耐久力32
            bgWJ.OnBoss(this.gameObject,enlife);
            ena[1] = 0;         //発射口
            ena[2] = 0;         //発射タイマー
            ena[3] = 60;        //移動タイマー
            encvx = 0;
            encvy = 0;
            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){
            //弾発射
            ena[2] --;
            if(ena[2] <= 0){
                soundM.sePlay(13,0.375F*Title_ButtonCtrl.sevol);         //撃つ音
                enpEB.EnemyBorn(-1,40,enx + ena[1] * 20 * 2 - 10 * 2,eny,null,new float[]{1.75F,3});
                ena[1] = (ena[1]+1) % 2;
                ena[2] = Random.Range(0,13) * 10 + 30;
            }

            //移動
            ena[3] --;
            if(ena[3] == 60){           //移動停止
                encvx = 0;
                encvy = 0;
            }
            if(ena[3] <= 0){            //移動方向決定
                ena[3] = 240;
                encvx = ((Random.Range(5,47)* 8)-enx)/(ena[3]-60);             //目標までの距離/残り時間
                encvy = ((Random.Range(13,26)* 8)-eny)/(ena[3]-60);             //目標までの距離/残り時間
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }else{
            DeadBoss();
        }
    }

    //（５面）振動炉
    private void Boss_4(){
        int hensu1 = 0;
        if(ent == 0){
            enlife = 32;        //耐久力32
            bgWJ.OnBoss(this.gameObject,enlife);
            ena[1] = 3;         //行動パターン
            ena[2] = 30;        //行動タイマー
            ena[3] = 212;       //開閉タイマー
            encvx = 0;
            encvy = 0;
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){
            //アニメ
            if(ena[3] > 92){
                anic = 0;
            }else if(ena[3] > 90 || ena[3] <= 2){
                anic = 1;
            }else{
                anic = 2;
            }
            enSR.sprite = Chr[anic];
        }

        if(!endie){
            ena[2] --;
            if((int)ena[1] == 3){
                if(ena[2] <= 0){
                    ena[1] = Random.Range(0,3);
                    ena[2] = 60;
                    for(int i = 0;i < 4;i ++){
                        enpEB.EnemyBorn(-1,47,(ena[1] * 4 + 3) * 24 + 12,198,null,new float[]{i});      //発射予告
                    }
                }
            }else{
                if(ena[2] <= 0){
                    soundM.sePlay(21,0.375F*Title_ButtonCtrl.sevol);    //発射音
                    hensu1 = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2 - 198, myMC.GetPos().x - ((ena[1] * 4 + 3) * 24 + 12)) / Mathf.PI * 24);
                    if(hensu1 < 0){hensu1 += 48;}
                    enpEB.EnemyBorn(-1, 37,(ena[1] * 4 + 3) * 24 + 12,198, null, new float[]{1,hensu1,7.75F,8});

                    ena[1] = 3;
                    ena[2] = Random.Range(1,13) *10;
                }
            }
            
            if(enmutd > 0 && 92 >= ena[3] && ena[3] > 2){                    //被弾したら閉じる
                ena[3] = 2;
            }else{
                ena[3] --;
            }
            if(ena[3] == 92 || ena[3] == 2){                          //変形
                soundM.sePlay(23,0.375F*Title_ButtonCtrl.sevol);            //変形音
            }
            if(ena[3] == 92){
                enBC.enabled = false;
            }
            if(ena[3] == 0){
                enBC.enabled = true;
            }
            if(ena[3] <= 0){
                ena[3] = Random.Range(0,7)* 30 + 152;
            }
            

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }else{
            DeadBoss();
        }
    }

    //（６-1面）
    private void Boss_5(){
        if(ent == 0){
            enlife = 32;        //耐久力32
            bgWJ.OnBoss(this.gameObject,enlife);
            ena[1] = 1;        //移動パターン
            ena[2] = 60;        //行動タイマー
            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.5F;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            if(encvy != 0){         //ジャンプ中
                anic = 5;
            }else if(encvx == 0){   //停止中
                anic = 0;
            }else{
                anit[0] = (anit[0] + 1)%20;
                if(anit[0] % 10 == 5){
                    soundM.sePlay(6,0.375F*Title_ButtonCtrl.sevol);      //足音
                }
                anic = anit[0]/5+1;
            }
            enSR.sprite = Chr[anic];

            if(encvx == 0){                                     //停止中は自機に向く
                enSR.flipX = (Mathf.Sign(myMC.GetPos().x - enx) == -1);
            }else{
                enSR.flipX = encvx < 0;
            }
            enSR.flipY = false;
        }else{
            anic = 7;
            enSR.sprite = Chr[anic];
        }

        if(!endie){
            switch((int)ena[1]){
                //停止中
                case 0:
                    ena[2] --;
                    if(ena[2] >= 40){
                        if((ena[2]-40)%20 == 18 && Random.Range(0,3) == 0){
                            soundM.sePlay(7,0.375F*Title_ButtonCtrl.sevol);      //ジャンプ音
                            encvy = 6.375F;             //ジャンプする
                        }
                        if((ena[2]-40)%20 == 10){
                            soundM.sePlay(10,0.375F*Title_ButtonCtrl.sevol);
                            enpEB.EnemyBorn(-1,37,enx + 8 * Mathf.Sign(myMC.GetPos().x - enx),eny + 1,null,new float[]{0,(-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12,4.125F,3});
                        }
                    }
                    if(ena[2] <= 0){
                        if(Random.Range(0,3) == 0){
                            soundM.sePlay(7,0.375F*Title_ButtonCtrl.sevol);      //ジャンプ音
                            ena[1] = 3;
                            ena[2] = 0;
                            encvx = Mathf.Sign(myMC.GetPos().x - enx) * (Random.Range(0,3)*0.5F+1);
                            encvy = 7.171875F;
                        }else{
                            ena[1] = 1;
                            ena[2] = 60;
                            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.5F;
                            encvy = 0;
                        }
                    }
                    break;
                //歩行
                case 1:
                    ena[2] --;
                    if(encvx == 0 || ena[2] <= 0){
                        soundM.sePlay(7,0.375F*Title_ButtonCtrl.sevol);      //ジャンプ音
                        ena[1] = 2;
                        ena[2] = 0;
                        encvx = Mathf.Sign(myMC.GetPos().x - enx) * (Random.Range(0,3)*0.5F+1);
                        encvy = 7.171875F;
                    }
                    break;
                //ジャンプ
                case 2:
                case 3:
                    if(encvy == 0){
                        if(ena[1] == 2 && Random.Range(0,3) == 0){
                            ena[1] = 1;
                            ena[2] = 60;
                            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.5F;
                            encvy = 0;
                        }else{
                            ena[1] = 0;
                            ena[2] = Random.Range(1,8) * 20 + 40;
                            encvx = 0;
                            encvy = 0;
                        }
                    }
                    break;
            }

            //重力
            if(ena[1] == 0){
                encvy -= 0.75F;
                if(encvy < -13.5F){
                    encvy = -13.5F;
                }
                OffsetLift((encvy == -0.75F));
                envx += encvx;
                envy += encvy;
                SHB.SpHitBG(enn+100,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
                enx = SHB.ret_x;
                eny = SHB.ret_y;
                encvx = SHB.ret_cvx;
                encvy = SHB.ret_cvy;
                enlift = SHB.ret_lift;
            }else{
                encvy -= 0.28125F;
                if(encvy < -5.0625F){
                    encvy = -5.0625F;
                }
                OffsetLift((encvy == -0.28125F));
                envx += encvx;
                envy += encvy;
                SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
                enx = SHB.ret_x;
                eny = SHB.ret_y;
                encvx = SHB.ret_cvx;
                encvy = SHB.ret_cvy;
                enlift = SHB.ret_lift;
            }
        }else{
            DeadBoss();
        }
    }

    //（６-2面）
    private void Boss_6(){
        int hensu1 = 0;     //行動抽選
        if(ent == 0){
            enlife = 96;        //耐久力96
            bgWJ.OnBoss(this.gameObject,enlife);
            ena[1] = 0;         //移動パターン
            ena[2] = 40;        //攻撃間隔用タイマー
            encvx = 0;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        if(!endie){     //アニメ
            switch((int)ena[1]){
                case 0:                 //通常
                    anic = 0;
                    break;
                case 1:                 //ジャンプ
                case 2:                 //直線移動
                    anic = 2;
                    break;
                case 3:                 //接近
                    anic = 1;
                    break;
                case 4:                 //斬撃
                    anic = 5;
                    break;
                case 5:                 //ビーム
                    anic = 3;
                    break;
            }
            enSR.sprite = Chr[anic];

            if(encvx == 0){                                     //停止中は自機に向く
                enSR.flipX = (Mathf.Sign(myMC.GetPos().x - enx) == -1);
            }else{
                enSR.flipX = encvx < 0;
            }
            enSR.flipY = false;
        }else{
            anic = 4;
            enSR.sprite = Chr[anic];
        }

        if(!endie){
            switch((int)ena[1]){
                //通常
                case 0:
                    ena[2] --;
                    if(ena[2] <= 0){
                        hensu1 = Random.Range(0,4);
                        switch(hensu1){
                            case 0:                 //ジャンプ
                                ena[1] = 1;
                                ena[2] = 0;
                                encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2F;
                                encvy = 8.578125F;
                                break;
                            case 1:                 //直線移動
                                ena[1] = 2;
                                ena[2] = 0;
                                encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3.5F;
                                encvy = 0;
                                break;
                            case 2:                 //接近
                                soundM.sePlay(24,0.375F*Title_ButtonCtrl.sevol);
                                ena[1] = 3;
                                ena[2] = 0;
                                encvx = Mathf.Sign(myMC.GetPos().x - enx) * 4.5F;
                                encvy = 0;
                                break;
                            case 3:                 //ビーム
                                ena[1] = 5;         
                                ena[2] = 25;
                                encvx = 0;
                                encvy = 0;
                                break;
                        }
                    }
                    break;
                //ジャンプ
                case 1:
                    if(encvy == 0){
                        ena[1] = 0;
                        ena[2] = 10;
                        encvx = 0;
                        encvy = 0;
                    }
                    break;
                //直線移動
                case 2:
                    if((enx -204 <= -196 && encvx < 0) || (enx -204 >= 196 && encvx >= 0)){       //画面端でジャンプ
                        ena[1] = 1;
                        ena[2] = 0;
                        encvx = Mathf.Min((Mathf.Max(-8F,(myMC.GetPos().x - enx) / 51F)),8F);
                        encvy = 7.171875F;
                    }
                    break;
                //接近
                case 3:
                    if(Mathf.Abs(myMC.GetPos().x - enx) < 16 * 2.5F){             //範囲内にいたら斬撃
                        soundM.sePlay(25,0.375F*Title_ButtonCtrl.sevol);
                        enpEB.EnemyBorn(-1,41,enx,eny,this.gameObject,new float[]{8});                  //サーベル生成
                        ena[1] = 4;
                        ena[2] = 13;
                        encvx = 0;
                        encvy = 0;
                    }
                    break;
                //斬撃
                case 4:
                    ena[2] --;
                    if(ena[2] <= 0){
                        ena[1] = 0;
                        ena[2] = 40;
                        encvx = 0;
                        encvy = 0;
                    }
                    break;
                //ビーム
                case 5:
                    ena[2] --;
                    if(ena[2] == 5){
                        soundM.sePlay(14,0.375F*Title_ButtonCtrl.sevol);
                        soundM.sePlay(21,0.1875F*Title_ButtonCtrl.sevol);
                        enpEB.EnemyBorn(-1,42,enx-5 * Mathf.Sign(myMC.GetPos().x - enx),eny+3,null,new float[]{Mathf.Sign(myMC.GetPos().x - enx),7.75F,6});      //ビーム生成
                    }
                    
                    if(ena[2] <= 0){
                        ena[1] = 0;
                        ena[2] = 25;                        //停止時間
                        encvx = 0;
                        encvy = 0;
                    }
                    break;
            }

            //重力
            encvy -= 0.28125F;
            if(encvy < -5.0625F){
                encvy = -5.0625F;
            }
            OffsetLift((encvy == -0.28125F));
            envx += encvx;
            envy += encvy;
            SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;

            enx = Mathf.Min(Mathf.Max(0,enx),24 * 17);

        }else{
            DeadBoss();
        }
    }

    //コアたち
    //砲台用
    private void Boss_Core_0(){
        envx = 0;
        envy = 0;

        //親消滅時
        if(enp == null){
            DestroyEnemy(false);
            return;
        }

        //パラメータ引継ぎ
        Vector2 hensu1 = enp.GetComponent<Game_EnemyCtrl>().GetPos();
        if(!enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            anit[0] = (anit[0] + 1)%12;
            anic = anit[0]/4;
            enSR.sprite = Chr[anic];
            enSR.flipX = false;
        }else{
            anic = 3;
            enSR.sprite = Chr[anic];
            enSR.flipX = false;
            enSR.color = enp.GetComponent<SpriteRenderer>().color;
        }
        if(enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            endie = true;
        }
        enx = hensu1.x;
        eny = hensu1.y;
        if(!enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            enSR.flipY = (eny >= 120);
        }
    }

    //羽根用
    private void Boss_Core_1(){
        envx = 0;
        envy = 0;

        //親消滅時
        if(enp == null){
            DestroyEnemy(false);
            return;
        }

        //パラメータ引継ぎ
        Vector2 hensu1 = enp.GetComponent<Game_EnemyCtrl>().GetPos();
        if(!enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            anit[0] = (anit[0] + 1)%12;
            anic = anit[0]/4;
            enSR.sprite = Chr[anic];
            enSR.flipX = false;
            enSR.flipY = false;
        }else{
            anic = 3;
            enSR.sprite = Chr[anic];
            enSR.flipX = false;
            enSR.flipY = false;
            enSR.color = enp.GetComponent<SpriteRenderer>().color;
        }
        if(enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            endie = true;
        }
        enx = hensu1.x;
        eny = hensu1.y+16*1.875F;
    }

    //歩脚用
    private void Boss_Core_2(){
        envx = 0;
        envy = 0;

        //親消滅時
        if(enp == null){
            DestroyEnemy(false);
            return;
        }

        //パラメータ引継ぎ
        Vector2 hensu1 = enp.GetComponent<Game_EnemyCtrl>().GetPos();
        if(!enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            anit[0] = (anit[0] + 1)%12;
            anic = anit[0]/4;
            enSR.sprite = Chr[anic];
            enSR.flipX = false;
            enSR.flipY = false;
        }else{
            anic = 3;
            enSR.sprite = Chr[anic];
            enSR.flipX = false;
            enSR.flipY = false;
            enSR.color = enp.GetComponent<SpriteRenderer>().color;
        }
        if(enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            endie = true;
        }
        enx = hensu1.x;
        eny = hensu1.y;
    }

    //洗濯機用
    private void Boss_Core_3(){
        int hensu1 = 0;
        Vector2 hensu2;
        if(ent == 0){
            hensu1 = Random.Range(0,3);
            ena[1] = 1;         //0待機 1移動
            ena[2] = 30/(hensu1+1)+1;         //行動タイマー
            hensu2 = enp.GetComponent<Game_EnemyCtrl>().GetPos();
            enx = hensu2.x;
            eny = hensu2.y;
            encvx = 0;
            encvy = Mathf.Sign(hensu2.y - eny) * (hensu1 + 1);
            enSR.sprite = Chr[0];
            enSR.flipX = false;
        }

        envx = 0;
        envy = 0;

        if(enp == null){
            DestroyEnemy(false);
            return;
        }

        //パラメータ引継ぎ
        Vector2 hensu3 = enp.GetComponent<Game_EnemyCtrl>().GetPos();
        Vector2 hensu4 = enp.GetComponent<Game_EnemyCtrl>().GetVec();
        if(!enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            anit[0] = (anit[0] + 1)%12;
            anic = anit[0]/4;
            enSR.sprite = Chr[anic];
            enSR.flipX = false;
            enSR.flipY = false;
        }else{
            anic = 3;
            enSR.sprite = Chr[anic];
            enSR.flipX = false;
            enSR.flipY = false;
            enSR.color = enp.GetComponent<SpriteRenderer>().color;
        }
        if(enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            endie = true;
        }

        if(!enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            ena[2] --;
            switch((int)ena[1]){
                //待機
                case 0:
                    if(ena[2] <= 0){
                        hensu1 = Random.Range(0,3);
                        ena[1] = 1;
                        ena[2] = 60/(hensu1+1);
                        encvy = Mathf.Sign(hensu3.y - eny) * (hensu1 + 1);   //親の方向へ
                    }
                    break;
                //移動
                case 1:
                    if(ena[2] <= 0){
                        ena[1] = 0;
                        ena[2] = 60;
                        encvy = 0;
                    }
                    break;
            }
            enx += hensu4.x + encvx;
            eny += hensu4.y + encvy;
            
            //移動
            enx += envx;
            eny += envy;
        }else{
            enx += hensu4.x;
            eny += hensu4.y;
            
            //移動
            enx += envx;
            eny += envy;
        }
    }

    //振動炉用
    private void Boss_Core_4(){
        envx = 0;
        envy = 0;

        //親消滅時
        if(enp == null){
            DestroyEnemy(false);
            return;
        }

        //パラメータ引継ぎ
        Vector2 hensu1 = enp.GetComponent<Game_EnemyCtrl>().GetPos();
        if(!enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            anit[0] = (anit[0] + 1)%12;
            anic = anit[0]/4;
            enSR.sprite = Chr[anic];
            enSR.flipX = false;
            enSR.flipY = false;
        }else{
            anic = 3;
            enSR.sprite = Chr[anic];
            enSR.flipX = false;
            enSR.flipY = false;
            enSR.color = enp.GetComponent<SpriteRenderer>().color;
        }
        if(enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            endie = true;
        }
        enx = hensu1.x + 56;
        eny = hensu1.y;
    }

    
    //ボスの付属物
    //砲台用
    private void Boss_0_Cannon(){
        int hensu1 = 0;
        //初期化
        if(ent == 0){
            ena[1] = 2;         //状態
            ena[2] = 0;         //状態タイマー
            encvx = 0;
            encvy = Mathf.Sign(eny - 120) * 1.5F;
            enSR.sprite = Chr[0];
            enSR.flipX = false;
        }

        envx = 0;
        envy = 0;

        //親消滅時
        if(enp == null){
            DestroyEnemy(false);
            return;
        }

        //親の死亡反映
        if(enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            endie = true;
            enSR.color = enp.GetComponent<SpriteRenderer>().color;
        }

        if(!enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            switch((int)ena[1]){
                case 0:
                    if(Mathf.Abs(eny - 120) <= 16 * 1.5F){     //中央付近で停止
                        ena[1] = 1;
                        ena[2] = 90;
                        eny = Mathf.Sign(eny - 120) * 16 * 1.5F + 120;
                        encvy = 0;
                    }
                    break;
                case 1:
                    ena[2] --;

                    //撃つ
                    if(ena[2] == 89 || ena[2] == 81 || ena[2] == 73){
                        soundM.sePlay(12,0.375F*Title_ButtonCtrl.sevol);
                        hensu1 = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2 - eny, myMC.GetPos().x - enx) / Mathf.PI * 24);
                        if(hensu1 < 0){hensu1 += 48;}
                        enpEB.EnemyBorn(-1, 37, enx, eny, null, new float[]{0,hensu1,3F,4});
                    }

                    if(ena[2] <= 0){
                        ena[1] = 2;
                        ena[2] = 0;
                        encvy = Mathf.Sign(eny - 120) * 1.5F;
                    }
                    break;
                case 2:
                    if(Mathf.Abs(eny - 120) >= 16 * 6.75F){
                        ena[1] = 0;
                        ena[2] = 0;
                        enx = (Random.Range(0,3) * 5 + 3) * 24 + 12;            //出現位置をランダムに
                        eny = -Mathf.Sign(eny - 120) * 16 * 6.75F + 120;   //反対側から
                        encvy = -Mathf.Sign(eny - 120) * 1.5F;
                    }
                    break;
            }
            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }

        //上下反転
        if(!enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            enSR.flipY = (eny >= 120);
        }
    }

    //羽根用送風機
    private void Boss_1_Pipe(){
        //初期化
        if(ent == 0){
            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        //親消滅時
        if(enp == null){
            DestroyEnemy(false);
            return;
        }

        //親の死亡反映
        if(enp.GetComponent<Game_EnemyCtrl>().GetDie()){
            endie = true;
            enSR.color = enp.GetComponent<SpriteRenderer>().color;
        }

        enx = enp.GetComponent<Game_EnemyCtrl>().GetPos().x;
        eny = 228;
    }

    //自機弾
    //通常
    private void My_Normal(){
        //初期化
        if(ent == 0){
            encvx = 5.125F * ena[1];      //移動量
            encvy = 0;
            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        envx += encvx;
        envy += encvy;
        SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);        //通常状態
        enx = SHB.ret_x;
        eny = SHB.ret_y;
        encvx = SHB.ret_cvx;
        encvy = SHB.ret_cvy;
        enlift = SHB.ret_lift;

        //消失（エフェクト生成と自身の消去）
        if(encvx == 100){
            enpEB.EnemyBorn(-1, 44, enx + px, eny + py, null, new float[]{0});
            DestroyEnemy(false);
        }
    }

    //拡散
    private void My_Spread(){
        //初期化
        if(ent == 0){
            switch((int)ena[2]){
                case 0:
                    encvx = 3.624F;      //移動量
                    encvy = 3.624F;
                    break;
                case 1:
                    encvx = 4.735F;
                    encvy = 1.961F;
                    break;
                case 2:
                    encvx = 5.125F;
                    encvy = 0;
                    break;
                case 3:
                    encvx = 4.735F;
                    encvy = -1.961F;
                    break;
                case 4:
                    encvx = 3.624F;
                    encvy = -3.624F;
                    break;
            }
            encvx *= ena[1];    //向き反映
            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        envx += encvx;
        envy += encvy;
        SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);        //通常状態
        enx = SHB.ret_x;
        eny = SHB.ret_y;
        encvx = SHB.ret_cvx;
        encvy = SHB.ret_cvy;
        enlift = SHB.ret_lift;

        //消失（エフェクト生成と自身の消去）
        if(encvx == 100){
            enpEB.EnemyBorn(-1, 44, enx + px, eny + py, null, new float[]{1});      //拡散弾エフェクト
            DestroyEnemy(false);
        }
    }

    private void My_Wave(){
        //初期化
        if(ent == 0){
            encvx = 4.5F * ena[1];              //横に動く
            encvy = 12F * ena[2];
            //親が入っていたら親の座標記憶
            if(enp != null){
                ena[3] =  enp.GetComponent<Game_MyCtrl>().GetPos().x;
                ena[4] =  enp.GetComponent<Game_MyCtrl>().GetPos().y;
            }
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie){
            anic = Mathf.Min(ent / 4,2);
            enSR.sprite = Chr[anic];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        //上下往復
        if(ent >= 1){
            if(ena[2] == 1 && encvy <= -12F || ena[2] == -1 && encvy >= 12F){        //端まで来たら反転
                ena[2] = -ena[2];
            }else{
                encvy -= 6F * ena[2];
            }
        }

        envx += encvx;
        envy += encvy;

        //親の移動分足す
        if(enp != null){
            envx += enp.GetComponent<Game_MyCtrl>().GetPos().x - ena[3];
            envy += enp.GetComponent<Game_MyCtrl>().GetPos().y - ena[4];
            ena[3] =  enp.GetComponent<Game_MyCtrl>().GetPos().x;
            ena[4] =  enp.GetComponent<Game_MyCtrl>().GetPos().y;
        }
        
        enx += envx;
        eny += envy;

        //消失（エフェクト生成と自身の消去）
        if(ent >= 12 || encvx == 100){
            if(encvx == 100){
                enpEB.EnemyBorn(-1, 44, enx + px, eny + py, null, new float[]{2});
            }
            DestroyEnemy(false);
        }
    }

    //高速
    private void My_Rapid(){
        //初期化
        if(ent == 0){
            encvx = 7 * ena[1];      //移動量
            encvy = 0;
            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        envx += encvx;
        envy += encvy;
        SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);        //通常状態
        enx = SHB.ret_x;
        eny = SHB.ret_y;
        encvx = SHB.ret_cvx;
        encvy = SHB.ret_cvy;
        enlift = SHB.ret_lift;

        //消失（エフェクト生成と自身の消去）
        if(encvx == 100){
            enpEB.EnemyBorn(-1, 44, enx + px, eny + py, null, new float[]{3});
            DestroyEnemy(false);
        }
    }

    //追尾
    private void My_Homing(){
        int hensu1 = 0;     //弾の向き表示用の角度値
        float hensu2 = 0;   //弾角度
        float hensu3 = 0;   //弾からターゲットへの角度
        float hensu4 = 0;     //弾からターゲットへの角度と弾の角度の差
        //初期化
        if(ent == 0){
            encvx = 5.125F * ena[1];      //移動量
            encvy = 0;
            enp = enpEB.SearchTarget(this.gameObject);
        }

        envx = 0;
        envy = 0;

        //アニメ 弾行動に依存
        if(!endie){
            hensu1 = Mathf.RoundToInt(Mathf.Atan2(encvy,encvx)/Mathf.PI * 8);
            if(hensu1 < 0){hensu1 += 16;}
        }
        if(!endie){
            switch(hensu1){
                case 0:
                    anic = 0;   enSR.flipX = false;     enSR.flipY = false;     break;
                case 1:
                    anic = 1;   enSR.flipX = false;     enSR.flipY = false;     break;
                case 2:
                    anic = 2;   enSR.flipX = false;     enSR.flipY = false;     break;
                case 3:
                    anic = 3;   enSR.flipX = false;     enSR.flipY = false;     break;
                case 4:
                    anic = 4;   enSR.flipX = false;     enSR.flipY = false;     break;
                case 5:
                    anic = 3;   enSR.flipX = true;      enSR.flipY = false;     break;
                case 6:
                    anic = 2;   enSR.flipX = true;      enSR.flipY = false;     break;
                case 7:
                    anic = 1;   enSR.flipX = true;      enSR.flipY = false;     break;
                case 8:
                    anic = 0;   enSR.flipX = true;      enSR.flipY = false;     break;
                case 9:
                    anic = 1;   enSR.flipX = true;      enSR.flipY = true;      break;
                case 10:
                    anic = 2;   enSR.flipX = true;      enSR.flipY = true;      break;
                case 11:
                    anic = 3;   enSR.flipX = true;      enSR.flipY = true;      break;
                case 12:
                    anic = 4;   enSR.flipX = false;     enSR.flipY = true;      break;
                case 13:
                    anic = 3;   enSR.flipX = false;     enSR.flipY = true;      break;
                case 14:
                    anic = 2;   enSR.flipX = false;     enSR.flipY = true;      break;
                case 15:
                    anic = 1;   enSR.flipX = false;     enSR.flipY = true;      break;
            }
            enSR.sprite = Chr[anic];
        }

        //ターゲット追尾
        if(enp != null){
            //弾角度
            hensu2 = Mathf.Atan2(encvy,encvx);

            //ターゲットの位置から角度
            hensu3 = Mathf.Atan2(enp.GetComponent<Game_EnemyCtrl>().GetPos().y - eny, enp.GetComponent<Game_EnemyCtrl>().GetPos().x - enx);
            //その差を求める
            hensu4 = hensu3 - hensu2;
            while(hensu4 < -Mathf.PI){
                hensu4 += 2 * Mathf.PI;
            }
            while(hensu4 >= Mathf.PI){
                hensu4 -= 2 * Mathf.PI;
            }

            //弾の角度を目標へ変化
            encvx = Mathf.Cos(hensu2 + Mathf.Sign(hensu4) * 30F * Mathf.PI/180) * 5.5F;
            encvy = Mathf.Sin(hensu2 + Mathf.Sign(hensu4) * 30F * Mathf.PI/180) * 5.5F;
        }
        
        envx += encvx;
        envy += encvy;
        SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);        //通常状態
        enx = SHB.ret_x;
        eny = SHB.ret_y;
        encvx = SHB.ret_cvx;
        encvy = SHB.ret_cvy;
        enlift = SHB.ret_lift;

        //消失（エフェクト生成と自身の消去）
        if(encvx == 100){
            enpEB.EnemyBorn(-1, 44, enx + px, eny + py, null, new float[]{4});
            DestroyEnemy(false);
        }
    }

    //貫通
    private void My_Penetration(){
        //初期化
        if(ent == 0){
            encvx = 0;      //移動量
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie){
            anit[0] = (anit[0] + 1)%6;
            if(ent < 3){
                anic = 0;
            }else if(ent < 6){
                anic = 1;
            }else{
                anic = 2;
            }
            enSR.sprite = Chr[anic];
            enSR.flipX = (ena[1] == -1);        //左右
            enSR.flipY = (ent >= 6 && anit[0] < 3);   //移動中点滅
        }

        
        //6フレーム後に移動
        if(ent == 6){
            encvx = 5.5F * ena[1];      //移動量
        }

        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;

        //消失（エフェクト生成と自身の消去）
        if(encvx == 100){
            enpEB.EnemyBorn(-1, 44, enx + px, eny + py, null, new float[]{5});
            DestroyEnemy(false);
        }
    }

    //炸裂
    private void My_Exploding(){
        //初期化
        if(ent == 0){
            encvx = 0.125F * ena[1];      //移動量
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie){
            anit[0] = (anit[0] + 1)%6;
            anic = 0;
            enSR.sprite = Chr[anic];
            enSR.flipX = (ena[1] == -1);        //左右
            enSR.flipY = (anit[0] < 3);   //点滅
        }

        //加速移動
        if(Mathf.Abs(encvx) < 5.5F){
            encvx += 0.125F * ena[1];
        }

        envx += encvx;
        envy += encvy;
        SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);        //通常状態
        enx = SHB.ret_x;
        eny = SHB.ret_y;
        encvx = SHB.ret_cvx;
        encvy = SHB.ret_cvy;
        enlift = SHB.ret_lift;

        //消失（爆発生成と自身の消去）
        if(encvx == 100){
            soundM.sePlay(30,0.375F*Title_ButtonCtrl.sevol);      //爆発音
            enpEB.EnemyBorn(-1, 36, enx + px, eny + py, null, new float[]{ena[0],0,0});
            DestroyEnemy(false);
        }
    }

    //だんまく
    private void My_Clash(){
        //初期化
        if(ent == 0){
            encvx = Mathf.Cos(ena[1] / 24 * Mathf.PI) * ena[2];      //移動量[角度,速度]
            encvy = Mathf.Sin(ena[1] / 24 * Mathf.PI) * ena[2];
        }

        envx = 0;
        envy = 0;

        //12フレーム後消失
        if(ent == 12){
            DestroyEnemy(false);
            return;
        }
        
        enSR.sprite = Chr[ent / 3];

        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
    }

    //敵弾
    //直射
    private void En_StraightS(){
        //初期化
        if(ent == 0){
            enlife = 1;
            encvx = Mathf.Cos(ena[0] / 24 * Mathf.PI) * ena[1];      //移動量[角度,速度]
            encvy = Mathf.Sin(ena[0] / 24 * Mathf.PI) * ena[1];
            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){
            if(encvx != 100){   //消滅予定でなければ移動
            envx += encvx;
            envy += encvy;
            SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);        //通常状態
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            }
            //消失
            if(encvx == 100){
                enpEB.EnemyBorn(-1, 44, enx + px, eny + py, null, new float[]{7});
                DestroyEnemy(false);
            }
        }else{
            DestroyEnemy(false);
            return;
        }
    }

    //落下
    private void En_DropS(){
        //初期化
        if(ent == 0){
            enlife = 1;
            encvx = ena[0];      //x移動量
            encvy = (ena[1]+0.5F) * 0.28125F;      //y移動量
            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){
            //移動
            if(encvy != 0 && encvx != 100){   //着地・消滅予定でなければ移動
                encvy -= 0.28125F;
                if(encvy < -5.0625F){
                    encvy = -5.0625F;
                }
                if(encvy <= -(ena[1]+0.5f) * 0.28125F){  //落下に転じたらx移動量を減速
                    encvx = Mathf.Sign(encvx) * Mathf.Max(Mathf.Abs(encvx) - 0.5F,0);
                }
                envx += encvx;
                envy += encvy;
                SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);        //通常状態
                enx = SHB.ret_x;
                eny = SHB.ret_y;
                encvx = SHB.ret_cvx;
                encvy = SHB.ret_cvy;
                enlift = SHB.ret_lift;
            }
            
            //消失
            if(encvy == 0 || encvx == 100){
                enpEB.EnemyBorn(-1, 44, enx + px, eny + py, null, new float[]{7});
                DestroyEnemy(false);
            }
        }else{
            DestroyEnemy(false);
            return;
        }
    }

    //長弾
    private void En_Laser(){
        //初期化
        if(ent == 0){
            enlife = 1;
            encvx = 0;      //x移動量
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie){
            anit[0] = (anit[0] + 1)%6;
            if(ent < 3){
                anic = 0;
            }else if(ent < 6){
                anic = 1;
            }else{
                anic = 2;
            }
            enSR.sprite = Chr[anic];
            enSR.flipX = (ena[0] == -1);        //左右
            enSR.flipY = (ent >= 6 && anit[0] < 3);   //移動中点滅
        }

        if(!endie){
            //6フレーム止まってから移動
            if(encvx != 100){
                    if(ent == 6){
                        encvx = ena[0]*ena[1];      //x移動量
                    }
                    envx += encvx;
                    envy += encvy;
                    enx += envx;
                    eny += envy;
            }
            
            //消失
            if(encvx == 100){
                enpEB.EnemyBorn(-1, 44, enx + px, eny + py, null, new float[]{7});
                DestroyEnemy(false);
            }
        }else{
            DestroyEnemy(false);
            return;
        }
    }

    //追尾
    private void En_HomingS(){
        int hensu1 = 0;     //弾の向き表示用の角度値
        float hensu2 = 0;   //弾角度
        float hensu3 = 0;   //弾からターゲットへの角度
        float hensu4 = 0;
        //初期化
        if(ent == 0){
            enlife = 1;
            enp = myMC.gameObject;
            //初期発射は自機狙い
            hensu3 = Mathf.Atan2(enp.GetComponent<Game_MyCtrl>().GetPos().y - 2 - eny, enp.GetComponent<Game_MyCtrl>().GetPos().x - enx);
            encvx = Mathf.Cos(hensu3) * ena[0];
            encvy = Mathf.Sin(hensu3) * ena[0];
        }

        envx = 0;
        envy = 0;

        //アニメ 弾行動に依存
        if(!endie){
            hensu1 = Mathf.RoundToInt(Mathf.Atan2(encvy,encvx)/Mathf.PI * 8);
            if(hensu1 < 0){hensu1 += 16;}
        }
        if(!endie){
            switch(hensu1){
                case 0:
                    anic = 0;   enSR.flipX = false;     enSR.flipY = false;     break;
                case 1:
                    anic = 1;   enSR.flipX = false;     enSR.flipY = false;     break;
                case 2:
                    anic = 2;   enSR.flipX = false;     enSR.flipY = false;     break;
                case 3:
                    anic = 3;   enSR.flipX = false;     enSR.flipY = false;     break;
                case 4:
                    anic = 4;   enSR.flipX = false;     enSR.flipY = false;     break;
                case 5:
                    anic = 3;   enSR.flipX = true;      enSR.flipY = false;     break;
                case 6:
                    anic = 2;   enSR.flipX = true;      enSR.flipY = false;     break;
                case 7:
                    anic = 1;   enSR.flipX = true;      enSR.flipY = false;     break;
                case 8:
                    anic = 0;   enSR.flipX = true;      enSR.flipY = false;     break;
                case 9:
                    anic = 1;   enSR.flipX = true;      enSR.flipY = true;      break;
                case 10:
                    anic = 2;   enSR.flipX = true;      enSR.flipY = true;      break;
                case 11:
                    anic = 3;   enSR.flipX = true;      enSR.flipY = true;      break;
                case 12:
                    anic = 4;   enSR.flipX = false;     enSR.flipY = true;      break;
                case 13:
                    anic = 3;   enSR.flipX = false;     enSR.flipY = true;      break;
                case 14:
                    anic = 2;   enSR.flipX = false;     enSR.flipY = true;      break;
                case 15:
                    anic = 1;   enSR.flipX = false;     enSR.flipY = true;      break;
            }
            enSR.sprite = Chr[anic];
        }

        if(!endie){
            //ターゲット追尾
            if(enp == null){    //ターゲットがいなくなったら消去
                enpEB.EnemyBorn(-1, 44, enx + px, eny + py, null, new float[]{7});
                DestroyEnemy(false);
                return;
            }else{
                if(encvx != 100){       //消滅予定でなければ誘導して移動
                hensu2 = Mathf.Atan2(encvy,encvx);

                //ターゲットの位置から角度
                hensu3 = Mathf.Atan2(enp.GetComponent<Game_MyCtrl>().GetPos().y - 2 - eny, enp.GetComponent<Game_MyCtrl>().GetPos().x - enx);
                
                //その差を求める
                hensu4 = hensu3 - hensu2;
                while(hensu4 < -Mathf.PI){
                    hensu4 += 2 * Mathf.PI;
                }
                while(hensu4 >= Mathf.PI){
                    hensu4 -= 2 * Mathf.PI;
                }

                //弾の角度を目標へ変化
                encvx = Mathf.Cos(hensu2 + Mathf.Sign(hensu4) * 2 * Mathf.PI/180) * ena[0];
                encvy = Mathf.Sin(hensu2 + Mathf.Sign(hensu4) * 2 * Mathf.PI/180) * ena[0];

                envx += encvx;
                envy += encvy;
                SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);        //通常状態
                enx = SHB.ret_x;
                eny = SHB.ret_y;
                encvx = SHB.ret_cvx;
                encvy = SHB.ret_cvy;
                enlift = SHB.ret_lift;
                }
            }

            //消失（エフェクト生成と自身の消去）　時間切れでも消える
            if(encvx == 100 || ent >= 300){
                enpEB.EnemyBorn(-1, 44, enx + px, eny + py, null, new float[]{7});
                DestroyEnemy(false);
            }
        }else{
            DestroyEnemy(false);
            return;
        }
    }

    //サーベル
    private void En_Saber_Slash(){
        if(enp == null){DestroyEnemy(false);    return;}
        //初期化
        if(ent == 0){
            encvx = 0;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie){
            anic = Mathf.Min(Mathf.Max(0,5-(int)(enp.GetComponent<Game_EnemyCtrl>().GetAct(2)-1)/2),5);
            enSR.sprite = Chr[anic];
            
            //親参照
            enSR.flipX = enp.GetComponent<SpriteRenderer>().flipX;
            enSR.flipY = false;
        }

        if(!endie){
            //親が斬撃中でなければ消去
            if(enp.GetComponent<Game_EnemyCtrl>().GetAct(1) != 4){
                DestroyEnemy(false);
                return;
            }

            //攻撃時間で判定を切り替える
            enBC.enabled = (8 >= enp.GetComponent<Game_EnemyCtrl>().GetAct(2) && enp.GetComponent<Game_EnemyCtrl>().GetAct(2) > 4);

            //向きに合わせて判定位置変更
            if(enBC.enabled){
                if(enp.GetComponent<SpriteRenderer>().flipX){
                    px = -Mathf.Abs(px);
                }else{
                    px = Mathf.Abs(px);
                }
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
            }

            //親参照
            Vector2 hensu1 = enp.GetComponent<Game_EnemyCtrl>().GetPos();
            enx = hensu1.x;
            eny = hensu1.y;
        }else{
            DestroyEnemy(false);
            return;
        }
        
    }

    //ビーム弾
    private void En_Saber_Beam(){
        //初期化
        if(ent == 0){
            enlife = 1;
            encvx = ena[0] * ena[1];      //x移動量
            encvy = 0;      //y移動量
            enSR.sprite = Chr[0];
            enSR.flipX = (ena[0] == -1);
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        if(!endie){
            if(encvx != 100){
                    envx += encvx;
                    envy += encvy;
                    SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,px,py,w,h,bghx,bghy);        //通常状態
                    enx = SHB.ret_x;
                    eny = SHB.ret_y;
                    encvx = SHB.ret_cvx;
                    encvy = SHB.ret_cvy;
                    enlift = SHB.ret_lift;
            }
            
            //消失
            if(encvx == 100){
                enpEB.EnemyBorn(-1, 44, enx + px, eny + py, null, new float[]{0});
                DestroyEnemy(false);
            }
        }else{
            DestroyEnemy(false);
            return;
        }
    }

    //テレポーター
    private void Teleporter(){
        envx = 0;
        envy = 0;
        anic = Mathf.Min((int)ena[1],1);
        enSR.sprite = Chr[anic];
        if(ent % 12 < 6){
        enSR.color = new Color(enSR.color.r,enSR.color.g,enSR.color.b,1);
        }else{
        enSR.color = new Color(enSR.color.r,enSR.color.g,enSR.color.b,0.75F);
        }
       
        //乗っている状態でキー入力があれば転送
        if(ena[1] == 1 && myMC.GetBtnHojoDoor() > 0){
            soundM.sePlay(34,0.375F*Title_ButtonCtrl.sevol);                    //転送音
            Game_WarpJudge.gamef = 6;               //ステージ開始デモへ
            Game_WarpJudge.stage_m = Mathf.FloorToInt(enx / 144) - 1;

            FadeChange.isFadeOut = true;
        }
    }

    //当たり判定表示用
    private void Effect_Hit(){
        if(ent == 8){
            DestroyEnemy(false);  //アニメ終了
            return;
        }
   
        enSR.sprite = Chr[ent / 2];
    }

    //だんまくエフェクト
    private void Effect_Clash(){
        //初期化
        if(ent == 0){
            encvx = Mathf.Cos(ena[0] / 24 * Mathf.PI) * ena[1];      //移動量[角度,速度]
            encvy = Mathf.Sin(ena[0] / 24 * Mathf.PI) * ena[1];
        }

        envx = 0;
        envy = 0;

        //12フレーム後消失
        if(ent == 12){
            DestroyEnemy(false);
            return;
        }
        
        enSR.sprite = Chr[ent / 3];

        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
    }

    //ジャックスパークエフェクト
    private void Effect_Copy(){
        if(ent == 9){
            DestroyEnemy(false);  //アニメ終了
            return;
        }
        enSR.sprite = Chr[ent / 3];
    }

    //エナジー球初期化エフェクト
    private void Effect_Energy_Spin(){
        //初期化
        if(ent == 0){
            for(int i = 0;i < 60;i ++){
                enx += Mathf.Cos((ena[0]*12 + i+1) / 24 * Mathf.PI) * (i+1) * 0.125F;
                eny += Mathf.Sin((ena[0]*12 + i+1) / 24 * Mathf.PI) * (i+1) * 0.125F;
            }
            enSR.sprite = Chr[0];
        }

        envx = 0;
        envy = 0;

        if(ent == 60){
            DestroyEnemy(false);
            return;
        }

        //渦を巻いて中心へ
        encvx = Mathf.Cos((ena[0]*12 + 60-ent) / 24 * Mathf.PI) * -(60-ent) * 0.125F;
        encvy = Mathf.Sin((ena[0]*12 + 60-ent) / 24 * Mathf.PI) * -(60-ent) * 0.125F;

        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
    }

    //リフトに乗っているときの移動
    private void OffsetLift(bool standf){
        bool hensu1 = false;
        if(enlift != null){
            if(0 <= enn && enn < 2 || enn == 14){      //リフト端で折り返す敵
                if(enx + bghx[1] > enlift.GetComponent<Game_EnemyCtrl>().GetPos().x + enlift.GetComponent<Game_EnemyCtrl>().GetColP(2)/2 - 1){
                        encvx = -Mathf.Abs(encvx);
                        envx = encvx;
                }else if(enx + bghx[0] < enlift.GetComponent<Game_EnemyCtrl>().GetPos().x - enlift.GetComponent<Game_EnemyCtrl>().GetColP(2)/2 + 1){
                        encvx = Mathf.Abs(encvx);
                        envx = encvx;
                }
            }
            if(!hensu1 && encvy <= 0){
                encvy = 0;
            }
            Vector2 hensu2 = enlift.GetComponent<Game_EnemyCtrl>().GetVec();
            envx += hensu2.x;
            envy += hensu2.y;
            
            if(hensu1){
                enlift = null;
            }
        }
    }

    //雑魚撃破
    private void DeadZako(){
        soundM.sePlay(28,0.375F*Title_ButtonCtrl.sevol);      //爆発音
        for(int i = 0;i < 6;i ++){
            enpEB.EnemyBorn(-1,45,enx + px,eny + py,null,new float[]{i * 8 + 4,3,0,ena[1]});      //爆発
        }
        DestroyEnemy(true);     //自身を消去　死亡フラグ
    }

    //ボス撃破
    private void DeadBoss(){
        ena[2] --;
        if(ena[2] == 0){
            Game_WarpJudge.gamef = 3;
            Game_WarpJudge.clearc = 1;
        }else if(ena[2] == 160 &&  Game_WarpJudge.stage != 22){
            if(Game_WarpJudge.stage == 21){
                Game_WarpJudge.gamef = 2;
                FadeChange.isFadeOut = true;
            }else{
                soundM.bgmPlay(9,0.25F*Title_ButtonCtrl.bgmvol);
                Game_WarpJudge.gamef = 3;
                Game_WarpJudge.clearc = 265;
            }
        }else if(ena[2] == 179){
            if(Game_WarpJudge.stage == 21){         //耐久回復
                soundM.sePlay(17,0.375F*Title_ButtonCtrl.sevol);      //回復音
                Game_WarpJudge.mylife[0] = Mathf.Min(Game_WarpJudge.mylife[0] + 8,12*2*2);
                bgWJ.DrawGuage(0);
                if(Game_WarpJudge.mychara[1] != -1){
                    Game_WarpJudge.mylife[1] = Mathf.Min(Game_WarpJudge.mylife[1] + 8,12*2*2);
                    bgWJ.DrawGuage(1);
                }
            }
        }else if(ena[2] >= 180){
            enSR.color = new Color(1,1,1,Mathf.Min(1,(ena[2]-180)/360F));    //フェードアウト
            if((int)ena[2] % 4 == 0){
                enpEB.EnemyBorn(-1, 45, enx + px + Random.Range(-w/2-8,w/2+8), eny + py + Random.Range(-h/2-8,h/2+8), null, new float[]{0,0,0,ena[1]});      //爆発
            }
        }
    }

    //当たり判定
    private void OnTriggerStay2D(Collider2D col){
        int[] hensu1 = new int[2];
        //何も入っていなければ処理しない
        if(col.gameObject == null){return;}

        //相手が生成直後、または自身が生成直後の場合処理しない
        if(col.gameObject.tag == "Enemy"){
            if(col.gameObject.GetComponent<Game_EnemyCtrl>().GetTimer() <= 0 || ent <= 0)   {return;}
        }else if(col.gameObject.tag != "LiftCol_E" && ent <= 0){
            return;
        }

        if(Game_WarpJudge.gamef != 1){return;}  //メインゲーム中のみ実行
        px = enBC.offset.x; py = enBC.offset.y; w = enBC.size.x; h = enBC.size.y;       //コライダ情報反映
        if(transform.localScale.x != 0.01F){w *= transform.localScale.x * 100;}    //拡大率適応
        if(transform.localScale.y != 0.01F){h *= transform.localScale.y * 100;}

        if(!Game_WarpJudge.pausef){
            //自機判定
            if(enhitt[0] == 1){
                if(col.gameObject.tag == "1P" || col.gameObject.tag == "2P"){
                    Game_MyCtrl colMC = col.gameObject.GetComponent<Game_MyCtrl>();
                    if(colMC.GetDie() == 0){
                    //アイテム
                    if(enn == 18){
                        if(ent >= 10){
                            switch((int)ena[0]){
                                case 0:     //小回復
                                    soundM.sePlay(17,0.375F*Title_ButtonCtrl.sevol);      //回復音
                                    Game_WarpJudge.mylife[colMC.GetID()] = Mathf.Min(Game_WarpJudge.mylife[colMC.GetID()] + 2,12*2*2);
                                    bgWJ.DrawGuage(colMC.GetID());
                                    break;
                                case 1:     //大回復
                                    soundM.sePlay(17,0.375F*Title_ButtonCtrl.sevol);      //回復音
                                    Game_WarpJudge.mylife[colMC.GetID()] = Mathf.Min(Game_WarpJudge.mylife[colMC.GetID()] + 2*4,12*2*2);
                                    bgWJ.DrawGuage(colMC.GetID());
                                    break;
                                case 2:     //武器小回復
                                    soundM.sePlay(17,0.375F*Title_ButtonCtrl.sevol);      //回復音
                                    if(Game_WarpJudge.mywpne[colMC.GetID(),Game_WarpJudge.mywpn[colMC.GetID()]] < 24*4){    //装備中の武器が満タンでなければ
                                        Game_WarpJudge.mywpne[colMC.GetID(),Game_WarpJudge.mywpn[colMC.GetID()]] = Mathf.Min(Game_WarpJudge.mywpne[colMC.GetID(),Game_WarpJudge.mywpn[colMC.GetID()]] + 1*4,24*4);
                                        bgWJ.DrawGuage(colMC.GetID() + 2);
                                    }else{
                                        Game_WarpJudge.mywpne[colMC.GetID(),bgWJ.MinWeapon(colMC.GetID())] = Mathf.Min(Game_WarpJudge.mywpne[colMC.GetID(),bgWJ.MinWeapon(colMC.GetID())] + 1*4,24*4);
                                    }
                                    break;
                                case 3:     //武器大回復
                                    soundM.sePlay(17,0.375F*Title_ButtonCtrl.sevol);      //回復音
                                    if(Game_WarpJudge.mywpne[colMC.GetID(),Game_WarpJudge.mywpn[colMC.GetID()]] < 24*4){    //装備中の武器が満タンでなければ
                                        Game_WarpJudge.mywpne[colMC.GetID(),Game_WarpJudge.mywpn[colMC.GetID()]] = Mathf.Min(Game_WarpJudge.mywpne[colMC.GetID(),Game_WarpJudge.mywpn[colMC.GetID()]] + 16,24*4);
                                        bgWJ.DrawGuage(colMC.GetID() + 2);
                                    }else{
                                        Game_WarpJudge.mywpne[colMC.GetID(),bgWJ.MinWeapon(colMC.GetID())] = Mathf.Min(Game_WarpJudge.mywpne[colMC.GetID(),bgWJ.MinWeapon(colMC.GetID())] + 16,24*4);
                                    }
                                    break;
                                case 4:     //残機
                                    soundM.sePlay(18,0.375F*Title_ButtonCtrl.sevol);      //増加音
                                    Game_WarpJudge.zanki = Mathf.Min(Game_WarpJudge.zanki + 1,10);
                                    break;
                                case 5:     //フルタンク
                                    soundM.sePlay(18,0.375F*Title_ButtonCtrl.sevol);      //増加音
                                    Game_WarpJudge.fullp = Mathf.Min(Game_WarpJudge.fullp + 1,9);
                                    break;
                                case 6:     //武器取得
                                    soundM.sePlay(18,0.375F*Title_ButtonCtrl.sevol);      //増加音
                                    Game_WarpJudge.weapon[Game_WarpJudge.stage_m] = true;      //武器取得フラグ
                                    Game_WarpJudge.mywpn[colMC.GetID()] = Game_WarpJudge.stage_m;
                                    colMC.SetWeapon();
                                    break;
                            }
                            Destroy(this.gameObject);
                            return;
                        }
                    }else if(enn == 43){     //テレポーター
                        if(colMC.GetID() == 0){
                            if(ena[1] == 0){
                                if(colMC.GetJump() == 0){
                                    ena[1] = 1;
                                }
                            }else{
                                if(colMC.GetJump() != 0){      //ジャンプ検知で状態変化
                                    ena[1] = 0;
                                }
                            }
                
                        }
                    }else if(!endie){
                        if(colMC.GetMuteki() <= 0){
                            soundM.sePlay(15,0.375F*Title_ButtonCtrl.sevol);      //被弾音
                            Game_WarpJudge.mylife[colMC.GetID()] = Mathf.Max(Game_WarpJudge.mylife[colMC.GetID()] - enhitp,0);
                            bgWJ.DrawGuage(colMC.GetID());
                            colMC.SetAttackNum(0);
                            colMC.SetAttackTime(0);
                            if(Game_WarpJudge.mylife[colMC.GetID()] > 0){
                                colMC.SetDamage(10);      //ダメージ時間
                                colMC.SetMuteki(86);      //無敵時間
                            }else{
                                soundM.sePlay(16,0.375F*Title_ButtonCtrl.sevol);      //死亡音
                                colMC.SetDie(1);
                                colMC.SetCVec(new Vector2(0,colMC.GetPos().y));
                                colMC.SetLift(null);               //リフトから剥がす
                            }
                        }
                        if(enn == 37 || enn == 38 || enn == 40 || enn == 42){
                            encvx = 100;        //あたったら消去する用
                        }
                    }
                    }
                }
            }

            //リフト判定
            if(enhitt[0] == 3){
                if(col.gameObject.tag == "LiftCol_E"){    //敵
                    Game_EnemyCtrl colEC = col.gameObject.transform.parent.GetComponent<Game_EnemyCtrl>();
                    if(!colEC.GetDie() && colEC.GetHitB() && (this.gameObject != colEC.gameObject)){
                        if(colEC.GetLift() == null){
                            if(colEC.GetVec().y <= envy){
                                colEC.SetPos(new Vector2(colEC.GetPos().x,eny - colEC.GetLiftHeight()));
                                colEC.SetLift(this.gameObject);
                                colEC.transform.position = new Vector3(
                                    Mathf.Round((colEC.GetPos().x - Game_FieldScrl.scrx - 200)*2F) * 0.005F,Mathf.Round((colEC.GetPos().y - Game_FieldScrl.scry - 120)*2F) * 0.005F,0
                                    );
                            }
                        }else if(colEC.GetLift() == this.gameObject){
                            if(!colEC.GetSHB().ret_vhrec[0] || envy > 0 || !colEC.GetSHB().ret_vhrec[1] || envy < 0)
                            {
                                colEC.SetPos(new Vector2(colEC.GetPos().x,eny - colEC.GetLiftHeight()));   //場所は固定
                                
                                colEC.transform.position = new Vector3(
                                    Mathf.Round((colEC.GetPos().x - Game_FieldScrl.scrx - 200)*2F) * 0.005F,Mathf.Round((colEC.GetPos().y - Game_FieldScrl.scry - 120)*2F) * 0.005F,0
                                    );
                            }
                        }
                    }
                }else if(col.gameObject.tag == "LiftCol_1" || col.gameObject.tag == "LiftCol_2"){
                    //自機リフト
                    Game_MyCtrl colMC = col.gameObject.transform.parent.GetComponent<Game_MyCtrl>();
                    if(colMC.GetDie() == 0){
                        if(colMC.GetLift() == null){
                            if(colMC.GetVec().y <= envy){
                                colMC.SetPos(new Vector2(colMC.GetPos().x,eny + 22));
                                colMC.SetLift(this.gameObject);
                                colMC.transform.position = new Vector3(
                                    Mathf.Round((colMC.GetPos().x - Game_FieldScrl.scrx - 200)*2F) * 0.005F,Mathf.Round((colMC.GetPos().y - Game_FieldScrl.scry - 120)*2F) * 0.005F,0
                                    );
                            }
                        }else if(colMC.GetLift() == this.gameObject){
                            if(!colMC.GetSHB().ret_vhrec[0] || envy > 0 || !colMC.GetSHB().ret_vhrec[1] || envy < 0)
                            {
                                colMC.SetPos(new Vector2(colMC.GetPos().x,eny + 22));   //場所は固定
                                colMC.transform.position = new Vector3(
                                    Mathf.Round((colMC.GetPos().x - Game_FieldScrl.scrx - 200)*2F) * 0.005F,Mathf.Round((colMC.GetPos().y - Game_FieldScrl.scry - 120)*2F) * 0.005F,0
                                    );
                            }
                        }
                    }
                }
            }

            //弾判定
            if(enhitt[1] != 0 && !endie){
                if(col.gameObject.tag == "Enemy"){
                    //自機弾
                    Game_EnemyCtrl colEC = col.gameObject.GetComponent<Game_EnemyCtrl>();
                    if(colEC.GetHitType(0) == 2){     //自機弾の場合
                        if(enmuta[(int)colEC.GetAct(0)] <= 0){
                            hensu1[0] = Mathf.Min(colEC.GetNum()-29,6);         //エフェクトの種類
                            if(colEC.GetVec().x == 0){
                                hensu1[1] = (int)Mathf.Sign(enx - colEC.GetPos().x);    //移動量がない場合は位置から取得
                            }else{
                                hensu1[1] = (int)Mathf.Sign(colEC.GetVec().x);    //移動量がある場合は使用
                            }
                            enpEB.EnemyBorn(-1, 44, (colEC.GetPos().x + colEC.GetColP(0) + enx + px) * 0.5F, (colEC.GetPos().y + colEC.GetColP(1) + eny + py) * 0.5F, null, new float[]{hensu1[0]});
                            enmuta[(int)colEC.GetAct(0)] = 48;     //同じ弾番号からの連続ヒットを防ぐ
                            
                            if(enhitt[1] == 2 || eng){         //弾かれる
                                if(enmutd <= 0 && enmutg <= 0){
                                    soundM.sePlay(27,0.375F*Title_ButtonCtrl.sevol);      //反射音
                                }
                            }else{
                                if(!endie && enmutd <= 0 && enmutg <= 0){
                                    if(19 <= enn && enn < 29 && colEC.GetHitPower() > 6){       //ボス系はダメージ上限6
                                        DamageEnemy(colEC,hensu1[0],hensu1[1],true,6);
                                    }else{
                                        DamageEnemy(colEC,hensu1[0],hensu1[1],true,colEC.GetHitPower());
                                    }
                                }
                            }
                            switch(colEC.GetNum()){    //弾ごとの処理
                                case 29:
                                case 30:
                                case 31:
                                case 32:
                                case 33:
                                    colEC.DestroyEnemy(false);    //消える
                                    break;
                                case 34:        //貫通弾
                                    break;
                                case 35:        //炸裂弾
                                    soundM.sePlay(30,0.375F*Title_ButtonCtrl.sevol);      //爆発音
                                    enpEB.EnemyBorn(-1, 36, colEC.GetPos().x + colEC.GetColP(0), colEC.GetPos().y + colEC.GetColP(1), null, new float[]{colEC.GetAct(0),0,0});
                                    colEC.DestroyEnemy(false);
                                    break;
                                case 36:        //だんまく
                                    colEC.SetDamage(30);
                                    break;
                                default:
                                    return;
                            }
                        }else{  //無敵中
                            if(colEC.GetNum() == 30){
                                if(enhitt[1] == 2 && enmutd <= 0 && enmutg <= 0){
                                    enpEB.EnemyBorn(-1, 44, (colEC.GetPos().x + colEC.GetColP(0) + enx + px) * 0.5F, (colEC.GetPos().y + colEC.GetColP(1) + eny + py) * 0.5F, null, new float[]{1});   //エフェクト
                                    colEC.DestroyEnemy(false);    //消去する
                                    return;
                                }
                            }else if(colEC.GetNum() == 33){
                                enpEB.EnemyBorn(-1, 44, (colEC.GetPos().x + colEC.GetColP(0) + enx + px) * 0.5F, (colEC.GetPos().y + colEC.GetColP(1) + eny + py) * 0.5F, null, new float[]{4});   //エフェクト
                                colEC.DestroyEnemy(false);    //消去する
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
   
    //ダメージ処理
    public void DamageEnemy(Game_EnemyCtrl clEC,int beatpn,int beatph,bool shotf,int minusl){ //(相手の情報、撃破時動作種別、向き、ショットか、ダメージ量)
        int[] hensu1 = new int[3];    //0:生成数,1:アイテム種類,2:抽選値
        int[] hensu2 = new int[7];    //アイテム出現の重み

        //親のいないコアは除く
        if(enn == 26 && enp == null){return;}

        //耐久力減少
        if(enn == 26){
            enp.GetComponent<Game_EnemyCtrl>().SetLife(enp.GetComponent<Game_EnemyCtrl>().GetLife() - minusl);
        }else{
            enlife -= minusl;
        }
        

        if((enn != 26 && enlife > 0) || (enn == 26 && enp.GetComponent<Game_EnemyCtrl>().GetLife() > 0)){     //生存
            soundM.sePlay(26,0.375F*Title_ButtonCtrl.sevol);      //ダメージ音

            if(19 <= enn && enn < 26){    //ボス
                bgWJ.DrawGuage(4); //ゲージ更新
                endam = 0;
                if(clEC.GetNum() == 31){
                    enmutd = 20;
                }else if(clEC.GetNum() == 32){
                    enmutd = 10;
                }else{
                    enmutd = 20;
                }
            }else if(enn == 26){    //コア
                bgWJ.DrawGuage(4); //ゲージ更新
                endam = 0;
                if(clEC.GetNum() == 31){
                    enmutd = 20;
                }else if(clEC.GetNum() == 32){
                    enmutd = 10;
                }else{
                    enmutd = 20;
                }
                enp.GetComponent<Game_EnemyCtrl>().SetDamage(0);
                enp.GetComponent<Game_EnemyCtrl>().SetMuteki(enmutd);
            }else{
                endam = 0;
                enmutd = 0;
            }
        }else{
            //撃破時
            if(19 <= enn && enn < 26){    //ボス
                soundM.sePlay(29,0.375F*Title_ButtonCtrl.sevol);      //撃破音
                
                if(Game_WarpJudge.stage != 21){
                    soundM.bgmStop();       //bgmストップ
                }
                bgWJ.DrawGuage(4); //ゲージ更新
                ena[1] = beatpn;
                endie = true;
                encvx = 0;
                encvy = 0;
                ena[2] = 601;  //撃破演出時間
            }else if(enn == 26){    //コア
                soundM.sePlay(29,0.375F*Title_ButtonCtrl.sevol);      //撃破音

                if(Game_WarpJudge.stage != 21){
                    soundM.bgmStop();       //bgmストップ
                }

                bgWJ.DrawGuage(4); //ゲージ更新
                enp.GetComponent<Game_EnemyCtrl>().SetAct(1,beatpn);
                enp.GetComponent<Game_EnemyCtrl>().SetDie(true);    //親を撃破状態に
                enp.GetComponent<Game_EnemyCtrl>().SetCVec(new Vector2(0,0));
                enp.GetComponent<Game_EnemyCtrl>().SetAct(2,601);  //撃破演出時間
                endie = true;
            }else{
                if((37 <= enn && enn < 43)){    //一般敵弾は消滅音
                    soundM.sePlay(26,0.375F*Title_ButtonCtrl.sevol);
                }
                //アイテムドロップ
                if(enn == 13 || enn == 14){     //確定ドロップ
                    hensu1[0] = 0;
                    //自機数分
                    for(int i = 0;i < 2;i ++){
                        if(Game_WarpJudge.mychara[i] != -1){
                            if(Random.Range(0,7) == 0){
                                hensu1[1] = 1;      //大回復
                            }else{
                                hensu1[1] = 3;      //武器大回復
                            }
                            if(hensu1[1] != -1){
                                enpEB.EnemyBorn(-1, 18, (enx + px), (eny + py), null, new float[]{hensu1[1],hensu1[0] * beatph * 1.5F});
                                hensu1[0] += 1;
                            }
                        }
                    }
                }else if(enn < 17){
                    if(enn != 1 || ena[0] != 2){
                        hensu1[0] = 0;
                        //自機数分
                        for(int i = 0;i < 2;i ++){
                            if(Game_WarpJudge.mychara[i] != -1){
                                if(beatpn == 0){
                                    hensu2 = new int[]{800,20,4800,240,20,1,7000};
                                }else{
                                    hensu2 = new int[]{800,20,1600,80,0,0,10381};
                                }
                                hensu1[2] = Random.Range(0,hensu2[0]+hensu2[1]+hensu2[2]+hensu2[3]+hensu2[4]+hensu2[5]+hensu2[6]);
                                if(hensu1[2] < hensu2[0]){
                                    hensu1[1] = 0;
                                }else if(hensu1[2] < hensu2[0] + hensu2[1]){
                                    hensu1[1] = 1;
                                }else if(hensu1[2] < hensu2[0] + hensu2[1] + hensu2[2]){
                                    hensu1[1] = 2;
                                }else if(hensu1[2] < hensu2[0] + hensu2[1] + hensu2[2] + hensu2[3]){
                                    hensu1[1] = 3;
                                }else if(hensu1[2] < hensu2[0] + hensu2[1] + hensu2[2] + hensu2[3] + hensu2[4]){
                                    hensu1[1] = 4;
                                }else if(hensu1[2] < hensu2[0] + hensu2[1] + hensu2[2] + hensu2[3] + hensu2[4] + hensu2[5]){
                                    hensu1[1] = 5;      //フルタンク
                                }else{
                                    hensu1[1] = -1;
                                }
                                if(hensu1[1] != -1){
                                    enpEB.EnemyBorn(-1, 18, (enx + px), (eny + py), null, new float[]{hensu1[1],hensu1[0] * beatph * 1.5F});
                                    hensu1[0] += 1;
                                }
                            }
                        }
                    }
                }
                ena[1] = beatpn;
                endie = true;
            }
        }
    }

    //接触開始
    private void OnTriggerEnter2D(Collider2D col){
        //何も入っていなければ処理しない
        if(col.gameObject == null){return;}
        OnTriggerStay2D(col);
    }

    //はなれる
    private void OnTriggerExit2D(Collider2D col){
        //何も入っていなければ処理しない
        if(col.gameObject == null){return;}

        if(Game_WarpJudge.gamef != 1){return;}  //メインゲーム中のみ実行
        px = enBC.offset.x; py = enBC.offset.y; w = enBC.size.x; h = enBC.size.y;       //コライダ情報反映
        if(transform.localScale.x != 0.01F){w *= transform.localScale.x * 100;}    //拡大率適応
        if(transform.localScale.y != 0.01F){h *= transform.localScale.y * 100;}

        if(!Game_WarpJudge.pausef){
            //自機判定
            if(enhitt[0] == 1){
                if(col.gameObject.tag == "1P" || col.gameObject.tag == "2P"){
                    Game_MyCtrl colMC = col.gameObject.GetComponent<Game_MyCtrl>();
                    if(colMC.GetDie() == 0){   //自機生存判定
                        if(enn == 43){     //テレポーター
                            if(colMC.GetID() == 0){
                                if(ena[1] != 0){
                                    ena[1] = 0;
                                }
                            }
                        }
                    }
                }
            }

            //リフト判定
            if(enhitt[0] == 3){
                if(col.gameObject.tag == "LiftCol_E"){
                    Game_EnemyCtrl colEC = col.gameObject.transform.parent.GetComponent<Game_EnemyCtrl>();
                    if(!colEC.GetDie() && colEC.GetHitB() && (this.gameObject != colEC.gameObject) && colEC.GetLift() == this.gameObject){
                        colEC.SetLift(null);   //落ちる
                    }
                }else if(col.gameObject.tag == "LiftCol_1" || col.gameObject.tag == "LiftCol_2"){
                    //自機リフト
                    Game_MyCtrl colMC = col.gameObject.transform.parent.GetComponent<Game_MyCtrl>();
                    if(colMC.GetDie() == 0){
                        if(colMC.GetLift() == this.gameObject){
                            colMC.SetLift(null);   //落ちる
                        }
                    }
                }
            }
        }
    }
    
    //生成時の初期化
    public void EBorn(int id,int num , float x, float y, GameObject parent,float[] settei){
        //参照取得
        SHB = new Game_SpHitBG();
        myMC = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>();
        enSR = GetComponent<SpriteRenderer>();
        enBC = GetComponent<BoxCollider2D>();
        enBC.enabled = true;    //当たり判定がオフだったら有効に
        enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
        mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
        bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        switch(num){
            case 0:
                bghx = new float[]{-10,9,-10,9,-10,-10,9,9,0};
                bghy = new float[]{-18,-18,13,13,-18,13,-18,13,0};
                bghx[0] += 2;
                bghx[1] -= 2;
                bghx[2] += 6;
                bghx[3] -= 6;
                bghy[4] += 6;
                bghy[5] -= 6;
                bghy[6] += 6;
                bghy[7] -= 6;
                px = 0;     py = -2;   w = 20;     h = 32;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 3*2;
                enhitb = true;
                enhitt = new[]{1,1};
                enhitp = 4;
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,(int)settei[0]);
            break;
            case 1:
                bghx = new float[]{-10,9,-10,9,-10,-10,9,9,0};
                bghy = new float[]{-4,-4,11,11,-4,11,-4,11,0};
                bghx[0] += 2;
                bghx[1] -= 2;
                bghx[2] += 6;
                bghx[3] -= 6;
                bghy[4] += 6;
                bghy[5] -= 6;
                bghy[6] += 6;
                bghy[7] -= 6;
                if(settei[0] == 2){
                    bghy[0] -= 5;
                    bghy[1] -= 5;
                    bghy[2] -= 5;
                    bghy[3] -= 5;
                    bghy[4] -= 5;
                    bghy[5] -= 5;
                    bghy[6] -= 5;
                    bghy[7] -= 5;
                }
                if(settei[0] == 2){
                    px = 0;     py = -3;   w = 20;     h = 6;
                }else{
                    px = 0;     py = 0;   w = 20;     h = 8;
                }
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                if(settei[0] == 2){
                    x += 0;
                    y -= 3;
                }else{
                    x += 0;
                    y -= 8;
                }
                enhitb = true;
                if(settei[0] == 2){
                    enhitt = new[]{3,1};
                }else{
                    enhitt = new[]{1,1};
                }
                enhitp = 4;
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,(int)settei[0]);
            break;
            case 2:
                bghx = new float[]{-10,9,-10,9,-10,-10,9,9,0};
                bghy = new float[]{-18,-18,13,13,-18,13,-18,13,0};
                bghx[0] += 2;
                bghx[1] -= 2;
                bghx[2] += 6;
                bghx[3] -= 6;
                bghy[4] += 6;
                bghy[5] -= 6;
                bghy[6] += 6;
                bghy[7] -= 6;
                px = 0;     py = -2;   w = 20;     h = 32;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 3*2;
                enhitb = true;
                enhitt = new[]{1,1};
                enhitp = 3;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            case 3:
                bghx = new float[]{-10,9,-10,9,-10,-10,9,9,0};
                bghy = new float[]{-8,-8,7,7,-8,7,-8,7,0};
                bghx[0] += 2;
                bghx[1] -= 2;
                bghx[2] += 6;
                bghx[3] -= 6;
                bghy[4] += 6;
                bghy[5] -= 6;
                bghy[6] += 6;
                bghy[7] -= 6;
                px = 0;     py = -7;       w = 20;     h = 2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y -= 4;
                enhitb = true;
                enhitt = new[]{1,1};
                enhitp = 2;
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,(int)settei[0]);
            break;
            case 4:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = -3 * settei[0];     py = 0;       w = 6;     h = 20;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,1};
                enhitp = 2;
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            case 5:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 12;     h = 8;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,1};
                enhitp = 6;
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            case 6:
                bghx = new float[]{-14,13,-14,13,-14,-14,13,13,0};
                bghy = new float[]{-18,-18,13,13,-18,13,-18,13,0};
                bghx[0] += 2;
                bghx[1] -= 2;
                bghx[2] += 6;
                bghx[3] -= 6;
                bghy[4] += 6;
                bghy[5] -= 6;
                bghy[6] += 6;
                bghy[7] -= 6;
                px = 0;     py = -2;   w = 28;     h = 32;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 3*2;
                enhitb = true;
                enhitt = new[]{1,1};
                enhitp = 8;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            case 7:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 20;     h = 20;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{0,1};
                enhitp = 3;
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,(int)settei[0]);
            break;
            case 8:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 20;     h = 20;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,1};
                enhitp = 4;
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,(int)settei[0]);
            break;
            case 9:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 24;     h = 12;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,1};
                enhitp = 4;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            case 10:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 20;     h = 28;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,1};
                enhitp = 5;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            case 11:
                bghx = new float[]{-10,9,-10,9,-10,-10,9,9,0};
                bghy = new float[]{-10,-10,9,9,-10,9,-10,9,0};
                bghx[0] += 2;
                bghx[1] -= 2;
                bghx[2] += 6;
                bghx[3] -= 6;
                bghy[4] += 6;
                bghy[5] -= 6;
                bghy[6] += 6;
                bghy[7] -= 6;
                px = 0;     py = 0;   w = 20;     h = 20;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,1};
                enhitp = 3;
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,(int)settei[0]);
            break;
            case 12:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 20;     h = 28;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,1};
                enhitp = 6;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            case 13:
                bghx = new float[]{-14,13,-14,13,-14,-14,13,13,0};
                bghy = new float[]{-26,-26,25,25,-26,25,-26,25,0};
                bghx[0] += 2;
                bghx[1] -= 2;
                bghx[2] += 6;
                bghx[3] -= 6;
                bghy[4] += 6;
                bghy[5] -= 6;
                bghy[6] += 6;
                bghy[7] -= 6;
                px = 0;     py = 0;   w = 28;     h = 52;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 14;
                enhitb = true;
                enhitt = new[]{1,1};
                enhitp = 12;
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1,-1,-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            case 14:
                bghx = new float[]{-14,13,-14,13,-14,-14,13,13,0};
                bghy = new float[]{-34,-34,30,30,-34,30,-34,30,0};
                bghx[0] += 2;
                bghx[1] -= 2;
                bghx[2] += 6;
                bghx[3] -= 6;
                bghy[4] += 6;
                bghy[5] -= 6;
                bghy[6] += 6;
                bghy[7] -= 6;
                px = 0;     py = -2;   w = 28;     h = 64;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 11*2;
                enhitb = true;
                enhitt = new[]{1,1};
                enhitp = 12;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            //プレス
            case 15:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;     w = 72;     h = 24;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,2};
                enhitp = 12;
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            //地雷
            case 16:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 2;     h = 2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y -= 8;
                enhitb = false;
                enhitt = new int[2];
                enhitp = 0;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            //リフト
            case 17:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = -4;     h = 8;
                switch((int)settei[1]){
                    case 0:     w = 72;   break;
                    case 1:     w = 360;   break;
                }
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 6*2;
                enhitb = false;
                enhitt = new[]{3,0};
                enhitp = 0;
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 198;
                Chr = enpEB.ChrPreset(num,(int)settei[1]);
            break;
            //アイテム
            case 18:
                bghx = new float[]{-8,7,-8,7,-8,-8,7,7,0};
                bghy = new float[]{-8,-8,7,7,-8,7,-8,7,0};
                bghx[0] += 2;
                bghx[1] -= 2;
                bghx[2] += 6;
                bghx[3] -= 6;
                bghy[4] += 6;
                bghy[5] -= 6;
                bghy[6] += 6;
                bghy[7] -= 6;
                switch((int)settei[0]){
                    case 0:
                    case 2:
                        px = 0;     py = -4;   w = 12;     h = 8; 
                    break;
                    case 1:
                    case 3:
                    case 6:
                        px = 0;     py = -2;   w = 16;     h = 12; 
                    break;
                    case 4:
                    case 5:
                        px = 0;     py = 0;   w = 16;     h = 16; 
                    break;
                }
                w += 8;     //取得判定を広げる
                h += 8;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = (settei[1] != 20);
                enhitt = new[]{1,0};
                enhitp = 0;
                ena = new[]{settei[0],settei[1],0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,(int)settei[0]);
                switch((int)settei[0]){
                    case 0:
                    case 1:
                    case 5:
                        enSR.color = bgWJ.eqClr[7];
                    break;
                    case 2:
                    case 3:
                        if(Game_WarpJudge.mywpn[0] == 6){
                            if(Game_StageInit.bbg == 1 || Game_StageInit.bbg == 2){
                                enSR.color = new Color((1 + bgWJ.eqClr[Game_WarpJudge.mywpn[0]].r)/2,(1 + bgWJ.eqClr[Game_WarpJudge.mywpn[0]].g)/2,(1 + bgWJ.eqClr[Game_WarpJudge.mywpn[0]].b)/2,1);
                            }else{
                                enSR.color = bgWJ.eqClr[Game_WarpJudge.mywpn[0]];
                            }
                        }else{
                            enSR.color = bgWJ.eqClr[Game_WarpJudge.mywpn[0]];
                        }
                    break;
                    case 4:
                        enSR.color = new Color(1,1,1,1);
                    break;
                    case 6:
                        if(Game_WarpJudge.stage_m == 6){
                            if(Game_StageInit.bbg == 1 || Game_StageInit.bbg == 2){
                                enSR.color = new Color((1 + bgWJ.eqClr[Game_WarpJudge.stage_m].r)/2,(1 + bgWJ.eqClr[Game_WarpJudge.stage_m].g)/2,(1 + bgWJ.eqClr[Game_WarpJudge.stage_m].b)/2,1);
                            }else{
                                enSR.color = bgWJ.eqClr[Game_WarpJudge.stage_m];
                            }
                        }else{
                            enSR.color = bgWJ.eqClr[Game_WarpJudge.stage_m];
                        }
                    break;
                }
            break;
            //ボス本体
            case 19:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 20;     h = 16;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new int[2];
                enhitp = 0;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 178;
                Chr = enpEB.ChrPreset(num,0);
                enpEB.EnemyBorn(-1,26,x,y,this.gameObject,new float[]{0});       //コア
                enpEB.EnemyBorn(-1,27,x,-Mathf.Sign(y - 120) * 108 + 120,this.gameObject,new float[]{0});       //砲門
            break;
            case 20:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 36*2;     h = 20*2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y -= 4;
                enhitb = false;
                enhitt = new[]{1,0};
                enhitp = 8;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 178;
                Chr = enpEB.ChrPreset(num,0);
                enpEB.EnemyBorn(-1,26,x,y+30,this.gameObject,new float[]{1});       //コア
                enpEB.EnemyBorn(-1,28,x,228,this.gameObject,new float[]{0});       //送風機
            break;
            case 21:
                bghx = new float[]{-28,27,-28,27,-28,-28,27,27,0};
                bghy = new float[]{-28,-28,27,27,-28,27,-28,27,0};
                bghx[0] += 2;
                bghx[1] -= 2;
                bghx[2] += 6;
                bghx[3] -= 6;
                bghy[4] += 6;
                bghy[5] -= 6;
                bghy[6] += 6;
                bghy[7] -= 6;
                px = 0;     py = 0;   w = 28*2;     h = 28*2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x -= 8*2;
                y += 8*2;
                enhitb = false;
                enhitt = new[]{1,0};
                enhitp = 6;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 178;
                Chr = enpEB.ChrPreset(num,0);
                enpEB.EnemyBorn(-1,26,x,y,this.gameObject,new float[]{2});       //コア
            break;
            case 22:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 20 * 4;     h = 20 * 4;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,0};
                enhitp = 6;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 181;
                Chr = enpEB.ChrPreset(num,0);
                enpEB.EnemyBorn(-1,26,x,y,this.gameObject,new float[]{3});       //コア
                break;
            case 23:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 8 * 2;     h = 36 * 2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 2*2;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,2};
                enhitp = 8;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 178;
                Chr = enpEB.ChrPreset(num,0);
                enpEB.EnemyBorn(-1,26,x + 28*2,y,this.gameObject,new float[]{4});       //コア
            break;
            case 24:
                bghx = new float[]{-8,7,-8,7,-8,-8,7,7,0};
                bghy = new float[]{-22,-22,17,17,-22,17,-22,17,0};
                bghx[0] += 2;
                bghx[1] -= 2;
                bghx[2] += 6;
                bghx[3] -= 6;
                bghy[4] += 6;
                bghy[5] -= 6;
                bghy[6] += 6;
                bghy[7] -= 6;
                px = 0;     py = -2;   w = 16;     h = 40;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 5*2;
                enhitb = true;
                enhitt = new[]{1,1};
                enhitp = 6;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            case 25:
                bghx = new float[]{-8,7,-8,7,-8,-8,7,7,0};
                bghy = new float[]{-22,-22,17,17,-22,17,-22,17,0};
                bghx[0] += 2;
                bghx[1] -= 2;
                bghx[2] += 6;
                bghx[3] -= 6;
                bghy[4] += 6;
                bghy[5] -= 6;
                bghy[6] += 6;
                bghy[7] -= 6;
                px = 0;     py = 1*2;   w = 16;     h = 24*2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 5*2;
                enhitb = true;
                enhitt = new[]{1,1};
                enhitp = 4;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
            break;
            //コア
            case 26:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 20;     h = 20;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                enhitb = false;
                enhitt = new[]{0,1};
                enhitp = 0;
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1};                       //アニメ用
                if(settei[0] == 3){     enSR.sortingOrder = (182);
                }else{                  enSR.sortingOrder = (179); }
                Chr = enpEB.ChrPreset(num,(int)settei[0]);
            break;
            case 27:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 20;     h = 16;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                enhitb = false;
                enhitt = new int[2];
                enhitp = 0;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 178;
                Chr = enpEB.ChrPreset(num,0);
            break;
            case 28:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 11*2 * 4;     h = 3*2*4;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                enhitb = false;
                enhitt = new[]{1,2};
                enhitp = 1;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 181;
                Chr = enpEB.ChrPreset(num,0);
            break;
            //自機弾
            case 29:
            case 30:
            case 31:
            case 32:
            case 33:
            case 34:
            case 35:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                switch(num){
                    case 31:
                        px = 0;     py = 0;     w = 16;     h = 16;
                        break;
                    case 34:
                        px = 0;     py = 0;     w = 12 * 2;     h = 4 * 2;
                        break;
                    case 35:
                        px = 0;     py = 0;     w = 20;     h = 12;
                        break;
                    default:
                        px = 0;     py = 0;     w = 4 * 2;     h = 4 * 2;
                        break;
                }
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{2,0};
                switch(num){
                    case 29:
                        enhitp = 1;
                        break;
                    case 30:
                        enhitp = 2;
                        break;
                    case 31:
                        enhitp = 2;
                        break;
                    case 32:
                        enhitp = 1;
                        break;
                    case 33:
                        enhitp = 2;
                        break;
                    case 34:
                        enhitp = 3;
                        break;
                    case 35:
                        enhitp = 9;
                        break;
                }
                if(num == 30 || num == 31){
                    ena = new[]{settei[0],settei[1],settei[2],0,0};
                }else{
                    ena = new[]{settei[0],settei[1],0,0,0};
                }
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 201;
                Chr = enpEB.ChrPreset(num,0);
                if(num - 29 == 6){      //黒は背景によって明るく
                    if(Game_StageInit.bbg == 1 || Game_StageInit.bbg == 2){
                        enSR.color = new Color((1 + bgWJ.eqClr[num - 29].r)/2,(1 + bgWJ.eqClr[num - 29].g)/2,(1 + bgWJ.eqClr[num - 29].b)/2,1);
                    }else{
                        enSR.color = bgWJ.eqClr[num - 29];
                    }
                }else{
                    enSR.color = bgWJ.eqClr[num - 29];
                }
                Game_EnemyBorn.myshotc[Mathf.FloorToInt(settei[0]/16)] ++;      //自機弾数カウント
            break;
            //だんまく弾
            case 36:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;     w = 7 * 2 * 2;     h = 7 * 2 * 2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{2,0};
                enhitp = 6;
                ena = new[]{settei[0],settei[1],0,0,0};
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 206;
                Chr = enpEB.ChrPreset(num,0);
                if(Game_StageInit.bbg == 1 || Game_StageInit.bbg == 2){
                    enSR.color = new Color((1 + bgWJ.eqClr[6].r)/2,(1 + bgWJ.eqClr[6].g)/2,(1 + bgWJ.eqClr[6].b)/2,1);
                }else{
                    enSR.color = bgWJ.eqClr[6];
                }
            break;
            //敵小弾
            case 37:
            case 38:
                px = 0;     py = 0;
                switch((int)settei[0]){
                    case 0:
                        bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                        bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                        w = 2 * 2 * 2;     h = 2 * 2 * 2;
                        break;
                    case 1:
                        bghx = new float[]{-4,3,-4,3,-4,-4,3,3,0};
                        bghy = new float[]{-4,-4,3,3,-4,3,-4,3,0};
                        w = 14;     h = 14;
                        break;
                }
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,0};
                enhitp = (int)settei[3];
                ena = new[]{settei[1],settei[2],0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,(int)settei[0]);
                enSR.color = bgWJ.eqClr[7];
            break;
            //長弾
            case 39:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;     w = 20;     h = 8;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,0};
                enhitp = (int)settei[2];
                ena = new[]{settei[0],settei[1],0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
                enSR.color = bgWJ.eqClr[7];
            break;
            //誘導弾
            case 40:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;     w = 2 * 2 * 2;     h = 2 * 2 * 2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,1};
                enhitp = (int)settei[1];
                ena = new[]{settei[0],0,0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
                enSR.color = bgWJ.eqClr[7];
            break;
            //サーベル
            case 41:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 14.5F;     py = 17;       w = 7 * 2 * 2 * 2;     h = 7 * 2 * 2 * 2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                enBC.enabled = false;
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,0};
                enSR.sortingOrder = 205;
                enhitp = (int)settei[0];
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
                enSR.color = bgWJ.eqClr[0];
            break;
            //ビーム弾
            case 42:
                bghx = new float[]{-7,6,-7,6,-7,-7,6,6,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;       w = 20;     h = 8; 
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,0};
                enhitp = (int)settei[2];
                ena = new[]{settei[0],settei[1],0,0,0};
                anit = new[]{-1};                       //アニメ用
                Chr = enpEB.ChrPreset(num,0);
                enSR.color = bgWJ.eqClr[0];
            break;
            //テレポーター
            case 43:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;   w = 24;     h = 24;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new[]{1,0};
                enhitp = 0;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 207;
                Chr = enpEB.ChrPreset(num,0);
                if(0 <= Mathf.FloorToInt(x/144) - 1 && Mathf.FloorToInt(x/144) - 1 < 8){
                    if(Game_WarpJudge.goalf[Mathf.FloorToInt(x/144) - 1]){
                        enSR.color = bgWJ.eqClr[0];
                    }else{
                        enSR.color = bgWJ.eqClr[2];
                    }
                }else{
                    enSR.color = bgWJ.eqClr[0];
                }
            break;
            //エフェクト系
            //当たりエフェクト
            case 44:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;     w = 2;     h = 2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                enBC.enabled = false;
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new int[2];
                enhitp = 0;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 207;
                Chr = enpEB.ChrPreset(num,0);
                //色は弾の固有色に依存
                if((int)settei[0] == 6){     //黒
                    if(Game_StageInit.bbg == 1 || Game_StageInit.bbg == 2){
                        enSR.color = new Color((1 + bgWJ.eqClr[(int)settei[0]].r)/2,(1 + bgWJ.eqClr[(int)settei[0]].g)/2,(1 + bgWJ.eqClr[(int)settei[0]].b)/2,1);
                    }else{
                        enSR.color = bgWJ.eqClr[(int)settei[0]];
                    }
                }else{
                    enSR.color = bgWJ.eqClr[(int)settei[0]];
                }
            break;
            //爆発
            case 45:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;     w = 9 * 2 * 2;     h = 9 * 2 * 2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                enBC.enabled = !(settei[2] == 0);
                x += 0;
                y += 0;
                enhitb = false;
                if(settei[2] <= 0){
                    enhitt = new int[2];
                }else{
                    enhitt = new[]{1,0};
                }
                enhitp = (int)settei[2];
                ena = new[]{settei[0],settei[1],0,0,0};
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 206;
                Chr = enpEB.ChrPreset(num,0);
                //色は撃破した弾の固有色に依存
                if((int)settei[3] == 6){     //黒
                    if(Game_StageInit.bbg == 1 || Game_StageInit.bbg == 2){
                        enSR.color = new Color((1 + bgWJ.eqClr[(int)settei[3]].r)/2,(1 + bgWJ.eqClr[(int)settei[3]].g)/2,(1 + bgWJ.eqClr[(int)settei[3]].b)/2,1);
                    }else{
                        enSR.color = bgWJ.eqClr[(int)settei[3]];
                    }
                }else{
                    enSR.color = bgWJ.eqClr[(int)settei[3]];
                }
            break;
            case 46:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;     w = 2;     h = 2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                enBC.enabled = false;
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new int[2];
                enhitp = 0;
                ena = new float[5];
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 206;
                Chr = enpEB.ChrPreset(num,0);
                //色は武器の固有色に依存
                if((int)settei[0] == 6){     //黒
                    if(Game_StageInit.bbg == 1 || Game_StageInit.bbg == 2){
                        enSR.color = new Color((1 + bgWJ.eqClr[(int)settei[0]].r)/2,(1 + bgWJ.eqClr[(int)settei[0]].g)/2,(1 + bgWJ.eqClr[(int)settei[0]].b)/2,1);
                    }else{
                        enSR.color = bgWJ.eqClr[(int)settei[0]];
                    }
                }else{
                    enSR.color = bgWJ.eqClr[(int)settei[0]];
                }
            break;
            case 47:
                bghx = new float[]{-1,0,-1,0,-1,-1,0,0,0};
                bghy = new float[]{-1,-1,0,0,-1,0,-1,0,0};
                px = 0;     py = 0;     w = 2;     h = 2;
                enBC.offset = new Vector2(px,py);
                enBC.size = new Vector2(w,h);
                enBC.enabled = false;
                x += 0;
                y += 0;
                enhitb = false;
                enhitt = new int[2];
                enhitp = 0;
                ena = new[]{settei[0],0,0,0,0};     //回転開始位置
                anit = new[]{-1};                       //アニメ用
                enSR.sortingOrder = 206;
                Chr = enpEB.ChrPreset(num,0);
                enSR.color = bgWJ.eqClr[7];
            break;
        }
        //リフト判定設定
        if(enhitb){
            transform.Find("LiftCol").localPosition = new Vector3((bghx[0] + bghx[1] + 1)/2,(bghy[0] + bghy[1])/2 - 1,0);
            transform.Find("LiftCol").GetComponent<BoxCollider2D>().size = new Vector2(Mathf.Abs(-bghx[0] + bghx[1]) + 1 ,1);    
        }

        //敵の座標反映
        transform.position = new Vector3(
            Mathf.Round((x - Game_FieldScrl.scrx - 200)*2F) * 0.005F,Mathf.Round((y - Game_FieldScrl.scry - 120)*2F) * 0.005F,0
        );

        //共通初期化
        enid = id;                      //生成元ID
        enn = num;                      //種類
        enx = x;                        //位置
        eny = y;
        envx = 0;                       //移動量
        envy = 0;
        encvx = 0;
        encvy = 0;
        endie = false;                  //死亡
        ent = 0;                        //タイマー
        eng = false;                    //ガード
        enlife = 1;                     //耐久力
        endam = 0;                      //ダメージ減速
        enmutd = 0;                     //無敵
        enmutg = 0;                     //ガード無敵
        for(int i = 0;i < 32;i ++){
            enmuta[i] = 0;                  //対象無敵
        }
        enlift = null;                  //リフトから離れる
        enp = parent;                   //親設定
        destroyf = false;               //消去フラグ
    }

    //外部参照
    public void SetID(int val){             enid = val; }
    public void SetNum(int val){            enn = val; }
    public void SetHitType(int pt, int val){   enhitt[pt] = val; }
    public void SetHitPower(int val){           enhitp = val; }
    public void SetHitB(bool val){         enhitb = val; }
    public void SetPos(Vector2 val){          enx = val.x; eny = val.y; }
    public void SetVec(Vector2 val){          envx = val.x; envy = val.y; }
    public void SetCVec(Vector2 val){         encvx = val.x; encvy = val.y; }
    public void SetDie(bool val){          endie = val; }
    public void SetTimer(int val){           ent = val; }
    public void SetAct(int pt, float val){        ena[pt] = val; }
    public void SetGuard(bool val){         eng = val; }
    public void SetLife(int val){           enlife = val; }
    public void SetDamage(int val){          endam = val; }
    public void SetMuteki(int val){          enmutd = val; }
    public void SetMutekiG(int val){         enmutg = val; }
    public void SetMutekiA(int pt, int val){      enmuta[pt] = val; }
    public void SetLift(GameObject val){         enlift = val; }
    public void SetParent(GameObject val){        enp = val; }

    //外部参照
    public int GetID(){ return enid; }
    public int GetNum(){ return enn; }
    public int GetHitType(int pt){ return enhitt[pt]; }
    public int GetHitPower(){ return enhitp; }
    public bool GetHitB(){ return enhitb; }
    public Vector2 GetPos(){ return new Vector2(enx,eny); }
    public Vector2 GetVec(){ return new Vector2(envx,envy); }
    public Vector2 GetCVec(){ return new Vector2(encvx,encvy); }
    public bool GetDie(){ return endie; }
    public int GetTimer(){ return ent; }
    public float GetAct(int pt){ return ena[pt]; }
    public bool GetGuard(){ return eng; }
    public int GetLife(){ return enlife; }
    public int GetDamage(){ return endam; }
    public int GetMuteki(){ return enmutd; }
    public int GetMutekiG(){ return enmutg; }
    public int GetMutekiA(int pt){ return enmuta[pt]; }
    public GameObject GetLift(){ return enlift; }
    public GameObject GetParent(){ return enp; }
    public float GetColP(int pt){
        switch(pt){     //当たり判定情報
            case 0: return px; case 1: return py; case 2: return w; case 3: return h;
            default: return 0;
        }
    }
    public Game_SpHitBG GetSHB(){ return SHB; }
    public float GetLiftHeight(){ return (bghy[0] + bghy[1])/2; }
    
    //自身を消去するときに使う
    public void DestroyEnemy(bool beatf){
        if(Game_WarpJudge.bossob == this.gameObject){
            Game_WarpJudge.bossob = null;   //ボスの参照を切る
        }
        if(enid != -1){     //配置された敵
            Game_StageInit.fldenf[enid] = false;
            //撃破時は再出現までの時間を設定
            if(beatf){
                if(enn != 1 || ena[0] != 2){
                    if(enn == 6 || (enn == 7 && ena[0] == 1) || enn == 12){
                        Game_StageInit.fldenrc[enid] = 1800;
                    }else if(enn == 13 || enn == 14){
                        Game_StageInit.fldenrc[enid] = 3600;
                    }else{
                        Game_StageInit.fldenrc[enid] = 900;         //通常雑魚
                    }
                }
            }
        }

        //自機弾数カウント減少
        if(29 <= enn && enn < 36){
            Game_EnemyBorn.myshotc[Mathf.FloorToInt(ena[0]/16)] = Mathf.Max(Game_EnemyBorn.myshotc[Mathf.FloorToInt(ena[0]/16)] - 1,0);
        }

        destroyf = true;    //消去フラグ
        Destroy(this.gameObject);
    }
}
