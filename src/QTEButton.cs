/*
 * Presents a one-button timed prompt on the shared QTESys base: SetQTE shows the button with a
 * full counter, a pointer-down sets a flag, and IsSuccess hands that flag to the base.
 */
using UnityEngine;
using UnityEngine.UI;

public class QTEButton : QTESys<Button>
{
    bool mouseClick;

    public override void SetQTE(int x, int y, float sec) {
        base.SetQTE(x, y, sec);
        counter.fillAmount = 1;
        interactor.gameObject.SetActive(true);
    }

    /// <summary>
    /// Public so a UI pointer event on the button can call it; this is the only place the flag
    /// becomes true.
    /// </summary>
    public void OnPointerDown() {
        mouseClick = true;
    }

    protected override void Start()
    {
        base.Start();
        counter.fillAmount = 1;
        interactor.transform.localPosition = new Vector3(0, 0, 0);
        counter.transform.localPosition = new Vector3(0, 0, 0);
        interactor.gameObject.SetActive(false);
        mouseClick = false;
    }

    protected override bool IsSuccess()
    {
        return mouseClick;
    }

    protected override void UpdateCounterImage()
    {
        // Each whole range of waiting picks a colour band: with range 1, waiting 2.4 gives band 2,
        // which keeps red and lowers green toward 0.5. Band 0 and bands 5 and above leave the
        // colour unchanged.
        colorState = (int)(waiting / range);
        switch (colorState) {
            case 1:
                counter.color = new Color(1.0f, 
                    Mathf.Max(counter.color.g - 0.5f * Time.deltaTime / range, 0), 0, 1.0f);
                break;
            case 2:
                counter.color = new Color(1.0f, 
                    Mathf.Max(counter.color.g - 0.5f * Time.deltaTime / range, 0.5f),
                    0, 1.0f);
                break;
            case 3:
                counter.color = new Color(
                    Mathf.Min(counter.color.r + Time.deltaTime / range, 1), 1.0f, 0, 1.0f);
                break;
            case 4:
                counter.color = new Color(0, 
                    Mathf.Min(counter.color.g + Time.deltaTime / range, 1), 
                    Mathf.Max(counter.color.b - Time.deltaTime / range, 0), 1.0f);
                break;
        }
        // The fill is waiting as a share of maxWait, so waiting 3 of 6 gives half.
        counter.fillAmount = waiting / maxWait;
    }
}
