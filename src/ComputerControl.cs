/*
 * Offers the computer's yes/no prompt. TriggerComputer hides continue, opens the second dialogue
 * and rewires yes and no. Yes restores continue and starts the ComputerStory story. No hides the
 * panel and advances the dialogue manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ComputerControl : MonoBehaviour
{
    public Button continueButton;
    public Button yesButton;
    public Button noButton;
    public GameObject YESNO;
    public GameObject ComputerStory;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void TriggerComputer()
    {
        // Clearing first stops repeated calls from stacking copies of the handlers.
        yesButton.onClick.RemoveAllListeners();
        noButton.onClick.RemoveAllListeners();
        continueButton.gameObject.SetActive(false);

        gameObject.GetComponent<NPC>().TriggerDialogue2();
        yesButton.onClick.AddListener(() => {
            continueButton.gameObject.SetActive(true);
            ComputerStory.GetComponent<StoryControl>().StartStory();
            YESNO.SetActive(false);
        });
        noButton.onClick.AddListener(() => {
            YESNO.SetActive(false);
            GameObject.Find("/dialoguesystem/dialoguemanager").GetComponent<dialoguemanager>().DisplayNextStence();
        });
    }
}
