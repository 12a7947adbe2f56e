/*
 * Static fields keep 1P's x position and facing across scene loads.
 */
using UnityEngine;

// エンディングデモ（demo_2）：最終ステージから1Pの位置と向きを引き継ぐ
public class Demo2_ButtonCtrl : MonoBehaviour {
	public static float	s_myx;		// 1PのX座標
	public static int	s_myh;		// 1Pの向き
}
