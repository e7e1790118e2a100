/*
 * Plays a story made of this object's children, each with an NPC whose dialogue is one
 * conversation, and index picks the current child. StartStory opens the dialogue canvas and
 * registers this object with the StoryManager. The StoryManager's Update then calls
 * StartConversation, waits for the dialogue to end, calls EndConversation and increments index. On
 * the last child EndConversation closes the canvas and ends the story; otherwise it hides the
 * speaker image unless the next child uses the same one.
 */
using UnityEngine;

public class StoryControl : MonoBehaviour
{
    public int index;
    private int childNumber;
    public GameObject imageCanvas;

    // Start is called before the first frame update
    void Start()
    {
        index = 0;
        // Counted only once here, so children added after Start are not part of the story.
        childNumber = gameObject.transform.childCount;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartConversation()
    {
        if(index < childNumber){
            GameObject current = gameObject.transform.GetChild(index).gameObject;
            imageCanvas.SetActive(true);
            current.GetComponent<NPC>().TriggerDialogue();
        }
    }

    public void EndConversation()
    {
        GameObject current = transform.GetChild(index).gameObject;
        // With three children this branch runs when index is 2.
        if(index == childNumber - 1){
            GameObject.Find("dialoguemanager").GetComponent<dialoguemanager>().canvas.SetActive(false);
            GameObject.Find("StoryManager").GetComponent<StoryManager>().duringStory = false;
            current.GetComponent<NPC>().image.gameObject.SetActive(false);
            imageCanvas.SetActive(false);
        }
        else if(index + 1 < childNumber){
            GameObject next = transform.GetChild(index + 1).gameObject;
            // hide the current image only when the next speaker uses a different one
            if(current.GetComponent<NPC>().image != next.GetComponent<NPC>().image){
                current.GetComponent<NPC>().image.gameObject.SetActive(false);
            }
        }
    }

    public void StartStory()
    {
        GameObject.Find("dialoguemanager").GetComponent<dialoguemanager>().canvas.SetActive(true);
        GameObject.Find("StoryManager").GetComponent<StoryManager>().storycontroller = this;
        GameObject.Find("StoryManager").GetComponent<StoryManager>().duringStory = true;
        GameObject.Find("StoryManager").GetComponent<StoryManager>().conversationState = 0;
        index = 0;
        // Reactivates every child of imageCanvas except the one named OpenLock, whose state is
        // left as it is.
        int count = imageCanvas.transform.childCount;
        for(int i = 0; i < count; i++){
            if(imageCanvas.transform.GetChild(i).name == "OpenLock"){
                continue;
            }
            imageCanvas.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
