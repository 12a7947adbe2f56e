/*
 * Holds a map of chip numbers and colours sized by ChangeScr, which must run before SetChip, and
 * moves itself to the scroll offset given to OfsBG.
 */
using UnityEngine;

// 背景（マップチップ）の親：渡されたマップを持ち、スクロール位置に動かす
public class BGParent : MonoBehaviour {

	private int		bgw, bgh, bgpal;		// 横と縦のチップ数、パレット番号
	private int[]	chip = new int[0];		// チップ番号
	private Color[]	chipClr = new Color[0];	// チップの色
	private int		prio;					// 表示順

	public	void	ChangeScr(int w, int h, int pal) {
		bgw = w;
		bgh = h;
		bgpal = pal;
		chip = new int[w * h];
		chipClr = new Color[w * h];
	}

	public	void	SetChip(int x, int y, int num, float r, float g, float b) {
		// Chips are stored row by row, so with bgw 20, chip (3, 2) is index 43.
		chip[y * bgw + x] = num;
		chipClr[y * bgw + x] = new Color(r, g, b, 1f);
	}

	public	void	PrioBG(int order) {
		prio = order;
	}

	public	void	OfsBG(Vector3 ofs) {
		transform.position = ofs;
	}
}
