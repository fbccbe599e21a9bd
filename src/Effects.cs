using UnityEngine;

public class Effects : MonoBehaviour
{
    public int num;
    private int lifeCnt;

    // Start is called before the first frame update
    void Start()
    {
        // Destroyed after 120 frames; num 1 also spins 10 degrees per frame around z.
        lifeCnt = 120;
    }

    // Update is called once per frame
    void Update()
    {
        if (num == 1)
        {
            transform.Rotate(0, 0, 10);
        }
        if (lifeCnt > 0) { lifeCnt--; }
        if (lifeCnt == 0)
        {
            Destroy(this.gameObject, 0.0f);
        }
    }
}
