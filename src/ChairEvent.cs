/*
 * Drives the chair event. Entering the trigger swaps to the chair camera and starts the animation.
 * QTESuccess restores the main camera, removes the event object, tilts the board and shows the
 * particles. It also makes the board clickable, then starts this object's dialogue. Leaving the
 * trigger destroys this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class ChairEvent : MonoBehaviour
{
    public Animator anim;
    public Camera mainCamera;
    public Camera chairCamera;
    public GameObject eventObj;
    public GameObject board;
    public GameObject partical;

    // Start is called before the first frame update
    void Start()
    {
        chairCamera.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    public void QTESuccess()
    {
        mainCamera.gameObject.SetActive(true);
        chairCamera.gameObject.SetActive(false);
        Destroy(eventObj);
        board.transform.Rotate(new Vector3(0, 0, 6));
        partical.SetActive(true);

        // The board's EventTrigger gains a pointer-click entry here, so clicking the board calls
        // TriggerBoard only after QTESuccess has run.
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback = new EventTrigger.TriggerEvent();
        UnityAction<BaseEventData> action = new UnityAction<BaseEventData>(board.GetComponent<BoardControl>().TriggerBoard);
        entry.callback.AddListener(action);
        board.GetComponent<EventTrigger>().triggers.Add(entry);

        GetComponent<NPC>().TriggerDialogue();
    }

    public void OnTriggerEnter(Collider other)
    {
        mainCamera.gameObject.SetActive(false);
        chairCamera.gameObject.SetActive(true);
        anim.SetBool("happend", true);
    }
    
    public void OnTriggerExit(Collider other)
    {
        Destroy(gameObject);  
    }
}
