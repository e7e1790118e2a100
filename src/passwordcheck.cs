/*
 * Checks a four-character code built each frame from four Text fields. choosedialouge compares it
 * to 1015 and, on a match, plays the success dialogue and sets LeaveRoom.found. Otherwise it plays
 * the failure dialogue.
 */
using UnityEngine;
using UnityEngine.UI;


public class passwordcheck : MonoBehaviour
{
    public Text a;
    public Text b;
    public Text c;
    public Text d;
    public string password;
    public void choosedialouge()
    {
        if (password == "1015") {
            GameObject.Find("sucess").GetComponent<NPC>().TriggerDialogue();
            GameObject.Find("/LeaveSystem/LeaveRoom").GetComponent<LeaveRoom>().found = true;
        }
        if (password != "1015")
        {
            GameObject.Find("fail").GetComponent<NPC>().TriggerDialogue();
        }
    }

    void Start()
    {
        
    }
    void Update()
    {
        password = a.text + b.text + c.text + d.text;
    }
}
