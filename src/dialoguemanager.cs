/*
 * Shows a Dialogue one sentence at a time. StartDialogue loads the sentences into a queue and
 * shows the first, and each DisplayNextStence call shows the next. The call after the last
 * sentence ends the dialogue and sets the StoryManager's conversationState to -1 so the story can
 * move on. For example, with two sentences, the second call ends the dialogue.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Dialogue
{
    public string name;

    [TextArea(3,10)]
    public string[] sentences;
}

public class dialoguemanager : MonoBehaviour
{
    private Queue<string> sentences;
    public Text nameText;
    public Text dialogueText;
    public GameObject canvas;
    public bool Ondialogue;

    // Start is called before the first frame update
    void Start()
    {
        sentences = new Queue<string>();
    }

    public void StartDialogue(Dialogue dialogue)
    {
        // During a story, StartStory shows the canvas and EndConversation hides it, so here the
        // canvas is toggled only for dialogues outside a story.
        if(!GameObject.Find("StoryManager").GetComponent<StoryManager>().duringStory){
            canvas.SetActive(true);
        }
        Ondialogue = true;
        Debug.Log("starting conversation with "+ dialogue.name);
        nameText.text = dialogue.name;

        // Drops any sentences left over from a dialogue that was not read to the end.
        sentences.Clear();

        // push sentence into queue
        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextStence();
    }

    public void DisplayNextStence()
    {
        
        if (sentences.Count == 0)
        {
            //End
            EndDialogue();
            return;
        }

        // Play next senetence
        string sentence = sentences.Dequeue();
        dialogueText.text = sentence;
        
    }
    private void EndDialogue()
    {
        Ondialogue = false;
        if(!GameObject.Find("StoryManager").GetComponent<StoryManager>().duringStory){
            canvas.SetActive(false);
        }
        GameObject.Find("StoryManager").GetComponent<StoryManager>().conversationState = -1;
        Debug.Log("End of conversation");

    }

}
