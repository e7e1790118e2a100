/*
 * Sequences the scene's stories as a state machine on index. It starts Story1 and shows the lock
 * once Story1's index reads 1. After open is set it starts Story2, and once Story2 reaches 3 it
 * offers the diary decision. throwDiary or keepDiary then picks the Throw or Keep story. When
 * either reads 1, Story3 plays, and after that the Menu scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LeaveGameManager : MonoBehaviour
{
    /// <summary>
    /// Stage of the sequence. Each branch checks one value, and most increment it, so each fires
    /// once.
    /// </summary>
    int index;
    public bool open;
    public GameObject openLock;
    /// <summary>
    /// Stays 0 until a choice is made. throwDiary sets 1 and keepDiary sets -1, and stage 4 waits
    /// for either.
    /// </summary>
    int diaryDecision;
    public AudioSource audio;

    // Start is called before the first frame update
    void Start()
    {
        open = false;
        index = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (index == 0)
        {
            index++;
            GameObject.Find("/Story/Story1").GetComponent<StoryControl>().StartStory();
        }
        else if (index == 1 && GameObject.Find("/Story/Story1").GetComponent<StoryControl>().index == 1)
        {
            index++;
            openLock.SetActive(true);
            openLock.transform.parent.gameObject.SetActive(true);
        }
        else if (index == 2 && open)
        {
            index++;
            GameObject.Find("/Story/Story2").GetComponent<StoryControl>().StartStory();
            openLock.transform.parent.gameObject.SetActive(true);
        }
        else if (index == 3 && openLock.activeSelf && GameObject.Find("/Story/Story2").GetComponent<StoryControl>().index == 1)
        {
            // This branch does not advance index. The activeSelf check lets the lock hide and the
            // sound play just once, instead of every frame while Story2's index is 1.
            openLock.SetActive(false);
            audio.Play();
        }
        else if (index == 3 && GameObject.Find("/Story/Story2").GetComponent<StoryControl>().index == 3)
        {
            index++;
            // Continue is hidden so the decision can only be answered through its own choices.
            GameObject.Find("/dialoguesystem/Canvas/dialoguebox/ContinueButton").SetActive(false);
            GameObject.Find("/Story/Decision").GetComponent<NPC>().TriggerDialogue2();
            openLock.transform.parent.gameObject.SetActive(true);
        }
        else if (index == 4 && diaryDecision == 1)
        {
            index++;
            GameObject.Find("/dialoguesystem/Canvas/dialoguebox/ContinueButton").SetActive(true);
            GameObject.Find("/Story/Throw").GetComponent<StoryControl>().StartStory();
            openLock.transform.parent.gameObject.SetActive(true);
        }
        else if (index == 4 && diaryDecision == -1)
        {
            index++;
            GameObject.Find("/dialoguesystem/Canvas/dialoguebox/ContinueButton").SetActive(true);
            GameObject.Find("/Story/Keep").GetComponent<StoryControl>().StartStory();
            openLock.transform.parent.gameObject.SetActive(true);
        }
        else if (index == 5 && (GameObject.Find("/Story/Throw").GetComponent<StoryControl>().index == 1 || GameObject.Find("/Story/Keep").GetComponent<StoryControl>().index == 1))
        {
            index++;
            GameObject.Find("/Story/Story3").GetComponent<StoryControl>().StartStory();
            openLock.transform.parent.gameObject.SetActive(true);
        }
        else if(index == 6 && GameObject.Find("/Story/Story3").GetComponent<StoryControl>().index == 1)
        {
            //跳转到下一场景
            SceneManager.LoadScene("Menu");
        }
    }

    public void throwDiary()
    {
        diaryDecision = 1;
    }

    public void keepDiary()
    {
        diaryDecision = -1;
    }
}
