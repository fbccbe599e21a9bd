using UnityEngine;

// ブルボード用
// 対象に向けるように回転
public class Billbord : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // ターゲットが向かう方向を決める
        var target = Camera.main.transform.position;
        // Keeping the target at this object's own height turns it only around the vertical axis,
        // so it never tilts.
        target.y = transform.position.y;

        // targetに指定した方を向くように回転
        transform.LookAt(target);
    }
}
