/*
 * Runs the board's yes/no prompt on the dialogue buttons. TriggerBoard opens the board's second
 * dialogue and attaches new handlers. Both answers hide the yes/no panel and advance the dialogue
 * manager. Yes also calls changdestoryable, calls destorycontrol.yes and shows the particle
 * object, while no calls destorycontrol.no.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class BoardControl : MonoBehaviour
{
    public Button continueButton;
    public Button yesButton;
    public Button noButton;
    public GameObject YESNO;
    public GameObject dialogueManager;
    public GameObject partical;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    public void TriggerBoard(BaseEventData baseEvent)
    {
        // TriggerBoard runs on every click of the board, so without clearing first, each call
        // would stack another copy of both handlers.
        yesButton.onClick.RemoveAllListeners();
        noButton.onClick.RemoveAllListeners();
        // With continue hidden, the yes/no buttons are the only way forward in this dialogue.
        continueButton.gameObject.SetActive(false);

        gameObject.GetComponent<NPC>().TriggerDialogue2();
        yesButton.onClick.AddListener(() =>
        {
            YESNO.SetActive(false);
            GetComponent<destory>().changdestoryable();
            dialogueManager.GetComponent<destorycontrol>().yes();
            partical.SetActive(true);
            GameObject.Find("/dialoguesystem/dialoguemanager").GetComponent<dialoguemanager>().DisplayNextStence();
        });
        noButton.onClick.AddListener(() => {
            YESNO.SetActive(false);
            GameObject.Find("/dialoguesystem/dialoguemanager").GetComponent<dialoguemanager>().DisplayNextStence();
            dialogueManager.GetComponent<destorycontrol>().no();
        });
    }
}
