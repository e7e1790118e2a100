/*
 * Polls QTEState each frame: 1 calls QTESuccess on the ChairEvent of the object in QTEEvent, and
 * -1 reloads the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class QTEManager : MonoBehaviour
{
    public int QTEState;
    public bool QTE;

    public GameObject QTEEvent;
    public Image success;
    public Image fail;

    // Start is called before the first frame update
    void Start()
    {
        QTEState = 0;
        QTE = false;

        success.gameObject.SetActive(false);
        fail.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (QTEState == 1)
        {
            // State is reset before acting so each result is handled once.
            QTEState = 0;
            QTE = false;
            QTEEvent.GetComponent<ChairEvent>().QTESuccess();
        } else if (QTEState == -1)
        {
            QTEState = 0;
            QTE = false;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
