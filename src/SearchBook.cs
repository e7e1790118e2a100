using UnityEngine;
using UnityEngine.UI;

public class SearchBook : MonoBehaviour
{
    private bool searched;
    public GameObject hint;
    static int n=0;
    // Start is called before the first frame update
    void Start()
    {
        searched = false;
        n = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Search()
    {
        GetComponent<NPC>().TriggerDialogue();
        if (!searched)
        {
            searched = true;
            n++;
            if (n == 4)
            {
                hint.GetComponent<NPC>().TriggerDialogue();
                GameObject.Find("LeaveRoom").GetComponent<LeaveRoom>().found = true;
            }
        }
    }
}
