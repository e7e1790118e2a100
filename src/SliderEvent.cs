using UnityEngine;

public class SliderEvent : MonoBehaviour
{
    public int x, y, second;
    public int angle;
    public float len;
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
        GameObject.Find("/QTESystem/QTEManager").GetComponent<QTEManager>().QTEEvent = gameObject;
        
        if (len == 0)
        {
            GameObject.Find("/QTESystem/QTECanvas/QTESlider").GetComponent<QTESlider>().SetQTE(x, y, second);
        }
        else
        {
            GameObject.Find("/QTESystem/QTECanvas/QTESlider").GetComponent<QTESlider>().SetQTE(x, y, len, angle, second);
        }
    }
}
