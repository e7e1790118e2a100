using UnityEngine;

public class Classroom3Start : MonoBehaviour
{
    bool start;
    // Start is called before the first frame update
    void Start()
    {
        start = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!start)
        {
            start = true;
            gameObject.GetComponent<NPC>().TriggerDialogue();
        }
    }
}
