using UnityEngine;
using UnityEngine.UI;

public class NumberControl : MonoBehaviour
{
    public Button continueButton;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void TriggerNumber()
    {
        GameObject.Find("LeaveRoom").GetComponent<LeaveRoom>().found = true;
        GetComponent<NPC>().TriggerDialogue();
        continueButton.gameObject.SetActive(true);
    }
}
