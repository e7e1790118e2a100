using UnityEngine;

public class ButtonEvent : MonoBehaviour
{
    public int x;
    public int y;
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
        // Registers this object as the event owner before starting the button challenge, so the
        // manager knows whom to notify.
        GameObject.Find("/QTESystem/QTEManager").GetComponent<QTEManager>()
            .QTEEvent = this.gameObject;
        GameObject.Find("/QTESystem/QTECanvas/QTEButton").
            GetComponent<QTEButton>().SetQTE(x, y, second);
    }
}
