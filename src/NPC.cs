using UnityEngine;
using UnityEngine.UI;

public class NPC : MonoBehaviour
{
    public Dialogue dialouge;
    public GameObject yesno;
    public Image image;

    public void TriggerDialogue()
    {
        // FindObjectOfType gives you access to any object in the scene and so can call the StartDialogue
        FindObjectOfType<dialoguemanager>().StartDialogue(dialouge);
    }

    public void TriggerDialogue2()
    {
        //  FindObjectOfType gives you access to any object in the scene and so can call the StartDialogue
        yesno.SetActive(true);
        FindObjectOfType<dialoguemanager>().StartDialogue(dialouge);

    }
}
