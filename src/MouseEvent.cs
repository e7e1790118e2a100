using UnityEngine;

public class MouseEvent : MonoBehaviour
{
    public int clickNumber;
    public int second;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        GameObject.Find("/QTESystem/QTEManager").GetComponent<QTEManager>()
            .QTEEvent = this.gameObject;
        // Uses the two-argument overload, so the goal is clickNumber exactly, without the minimum
        // of 10.
        GameObject.Find("/QTESystem/QTECanvas/QTEMouse").
            GetComponent<QTEMouse>().SetQTE(clickNumber, second);
    }
}
