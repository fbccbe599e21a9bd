/*
 * Food pickup that turns to face the main camera. When the player touches it, it calls the Temari
 * method matching number (0–7) and then hides for 120 frames. Update counts that timer down and
 * restores the mesh and effects one frame before the pickup can be collected again. Number 7 uses
 * the two efSSD effects instead of the single effect object.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public int number;
    public bool RotOnly;
    public bool find;
    [SerializeField, Tooltip("対象物(向く方向)")]
    public GameObject target;
    public GameObject player;
    public GameObject marker;
    public GameObject effect;
    public GameObject efSSD01;
    public GameObject efSSD02;
    public int responeCnt;
    SpriteRenderer sr;
    MeshRenderer mr;
    [SerializeField]
    Transform targetTran;
    public GameObject saradaBall;
    Transform _me;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Temari");
        target = GameObject.Find("Main Camera"); //向き固定用
        marker = transform.Find("32x32yellow").gameObject;
        marker.SetActive(false);
        sr = GetComponent<SpriteRenderer>();
        mr = GetComponent<MeshRenderer>();
        _me = transform;
    }

    // Update is called once per frame
    void Update()
    {
        Muki();
        if (responeCnt > 0) { responeCnt--; }
        // Reappearance happens at 1, not 0: from 120 the mesh returns after 119 frames, and on the
        // next frame the counter reaches 0, when OnTriggerEnter accepts the player again.
        if (responeCnt == 1)
        {
            mr.enabled = true;
            if (number == 7)
            {
                efSSD01.SetActive(true);
                efSSD02.SetActive(true);
            }
            else
            {
                effect.SetActive(true);
            }
        }

    }

    // target の方向に向かせたい
    void Muki()
    {
        var speed = 5.1f;
        // The extra Euler(-90, 0, 0) turns the LookRotation result a quarter turn about its local
        // X axis before it is applied.
        Quaternion _lookRotation = Quaternion.LookRotation(target.transform.position - transform.position) * Quaternion.Euler(-90, 0, 0);
        // Quaternion.Slerp clamps t to 1, so a speed of 5.1 snaps straight to the target rotation
        // every frame.
        transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, speed);
    }
    void OnTriggerEnter(Collider other) {
        Temari foods;
        foods = player.GetComponent<Temari>();
        // While responeCnt is above zero the item is hidden, so touches during that time are
        // ignored.
        if (other.tag == "Player" && responeCnt == 0)
        {
            if(number == 0 ) {

                foods.GetCurry();
            }
            if(number == 1 ) {
                foods.GetPizza();
            }
            if(number == 2 ) {
                foods.GetTonkatsu();
            }
            if(number == 3 ) {
                foods.GetKaraage();
            }
            if(number == 4 ) {
                foods.GetRamen();
            }
            if(number == 5 ) {
                foods.GetSald();
            }
            if(number == 6 ) {
                foods.GetSuppli();
            }
            if(number == 7 ) {
                foods.GetSSD();
            }


            responeCnt = 120;
            mr.enabled = false;
            if (number == 7)
            {
                efSSD01.SetActive(false);
                efSSD02.SetActive(false);
            }
            else
            {
                effect.SetActive(false);
            }
        }
    }
}
