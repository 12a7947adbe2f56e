/*
 * Opens the privacy page in a browser only when a click or tap lands on this object's own 2D
 * collider.
 */
using UnityEngine;

public class Title_PrivacyLink : MonoBehaviour
{
    // 入力座標
    private Vector2 tp;

    private Collider2D col;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Screen coordinates are converted to world space so OverlapPoint can test them
            // against 2D colliders.
            tp = Camera.main.ScreenToWorldPoint( Input.mousePosition);
            //タップした場所にコライダー（透明の壁あるいは切り取り線）があるか
            col = Physics2D.OverlapPoint( tp );
            //当たったコライダーがある場合
            if ( (col != null) && (col.gameObject == this.gameObject) ) {
              // オンラインアップデートで一部内容が変わったり追加したりするかもしれないしなー
              Application.OpenURL("https://sites.google.com/view/brinobex/unity/privacy");
            }
        }
    }
}
