/*
 * Counts searched books. Each Search shows this book's dialogue and, only the first time per book,
 * bumps a shared static counter. The fourth distinct book shows the hint and sets LeaveRoom.found.
 */
using UnityEngine;
using UnityEngine.UI;

public class SearchBook : MonoBehaviour
{
    private bool searched;
    public GameObject hint;
    static int searchedBooks=0;
    // Start is called before the first frame update
    void Start()
    {
        searched = false;
        searchedBooks = 0;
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
            searchedBooks++;
            if (searchedBooks == 4)
            {
                hint.GetComponent<NPC>().TriggerDialogue();
                GameObject.Find("LeaveRoom").GetComponent<LeaveRoom>().found = true;
            }
        }
    }
}
