using UnityEngine;

public class Mob : MonoBehaviour
{
    public int num;
    Animator animator;//アニメーター
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        // num 1 or 2 turns on one alternate animation flag; any other value clears both.
        switch (num)
        {
            case 1: //オウンティア２体目のアニメーション変更
                animator.SetBool("Ouen02", true);
                break;
            case 2: //オウンティア３体目のアニメーション変更
                animator.SetBool("Ouen03", true);
                break;
            default:
                animator.SetBool("Ouen02", false);
                animator.SetBool("Ouen03", false);
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
