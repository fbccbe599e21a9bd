using UnityEngine;

public class FirstTarget : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void deth()
    {
        // A zero delay removes the object at the end of the current frame.
        Destroy(this.gameObject, 0.0f);
    }
}
