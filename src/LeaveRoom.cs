/*
 * Guards the room exit. Entering the trigger shows the cantLeave dialogue until found is set.
 * After that it asks, through the yes/no buttons found by path, whether to leave. Yes loads the
 * next scene by build index, while no restores continue and plays the stay dialogue.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class LeaveRoom : MonoBehaviour
{
    public GameObject askLeave;
    public GameObject cantLeave;
    public GameObject stay;
    /// <summary>
    /// Set true by SearchBook, NumberControl or passwordcheck. Until then the exit only shows the
    /// refusal dialogue.
    /// </summary>
    public bool found;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void OnTriggerEnter(Collider other)
    {
        if (found)
        {
            Button yesbutton = GameObject.Find("/dialoguesystem/Canvas/YES_NO/YES").GetComponent<Button>();
            Button nobutton = GameObject.Find("/dialoguesystem/Canvas/YES_NO/NO").GetComponent<Button>();
            Button continueButton = GameObject.Find("/dialoguesystem/Canvas/dialoguebox/ContinueButton").GetComponent<Button>();
            GameObject YESNO = GameObject.Find("/dialoguesystem/Canvas/YES_NO");

            // Clearing first drops handlers from any earlier entry, so one click runs a single
            // leave or stay action.
            yesbutton.onClick.RemoveAllListeners();
            nobutton.onClick.RemoveAllListeners();
            continueButton.gameObject.SetActive(false);

            yesbutton.onClick.AddListener(() => {
                leaveRoom();
                YESNO.SetActive(false);
            });
            nobutton.onClick.AddListener(() => {
                dontLeave();
                YESNO.SetActive(false);
            });
            askLeave.GetComponent<NPC>().TriggerDialogue2();
            GameObject.Find("/dialoguesystem/Canvas/dialoguebox/ContinueButton").SetActive(false);
        }
        else
        {
            cantLeave.GetComponent<NPC>().TriggerDialogue();
        }
    }

    public void leaveRoom()
    {
        // Build index plus 1 relies on the next scene following this one in the build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void dontLeave()
    {
        GameObject.Find("/dialoguesystem/Canvas/dialoguebox/ContinueButton").SetActive(true);
        stay.GetComponent<NPC>().TriggerDialogue();
    }
}
