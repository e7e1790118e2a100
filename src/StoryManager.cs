/*
 * Drives the active story one conversation at a time from Update. A conversationState of 0 starts
 * the next conversation and 1 waits. Any other value, such as the -1 set when a dialogue ends,
 * closes the conversation and advances the index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoryManager : MonoBehaviour
{
    public int conversationState;
    public bool duringStory;
    public StoryControl storycontroller;
    public AudioSource audio;
    // Start is called before the first frame update
    void Start()
    {
        conversationState = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(duringStory){
            if(conversationState == 0){
                storycontroller.StartConversation();
                conversationState = 1;
            }
            else if(conversationState == 1){

            } else {
                storycontroller.EndConversation();
                storycontroller.index ++;
                conversationState = 0;
            }
            // Audio new&Previous House && stage1
            if(storycontroller.index == 1)
            {
                // Stops the audio once the story reaches its second conversation, but only in the
                // scene at build index 1.
                if(SceneManager.GetActiveScene().buildIndex == 1){
                    audio.Stop();
                }
            } 
        }
    }
}
