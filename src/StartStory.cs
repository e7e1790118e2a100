using UnityEngine;

public class StartStory : MonoBehaviour
{
    public bool start;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!start)
        {
            start = true;
            GameObject.Find("StoryManager").GetComponent<StoryManager>().audio.Play();
            GameObject.Find("Story").GetComponent<StoryControl>().StartStory();
        }
    }
}
