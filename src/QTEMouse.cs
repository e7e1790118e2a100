/*
 * Runs a click-counting timed prompt on the QTESys base. A SetQTE overload sets the goal and shows
 * the left-button picture. IsSuccess counts left-then-right click pairs toward that goal.
 * UpdateCounterImage alternates the left and right pictures and sizes a bar by waiting over
 * maxWait.
 */
using UnityEngine;
using UnityEngine.UI;

public class QTEMouse : QTESys<Input>
{
    bool mouseLeftClick;
    int clickNumber;
    int goalNumber;

    float width;
    float height;

    public Image mouseLeftImage;
    public Image mouseRightImage;

    public override void SetQTE(int x, int y, float sec) {
        // Position is passed as zero, and the goal is at least 10: x 3 and y 12 give 12 pairs, and
        // x 3 and y 4 give 10.
        base.SetQTE(0, 0, sec);
        mouseLeftImage.gameObject.SetActive(true);

        goalNumber = Mathf.Max(x, y, 10);
        clickNumber = 0;
        mouseLeftClick = false;
    }

    /// <summary>
    /// Called by MouseEvent. Unlike the override, n is taken as is, so a goal of zero or less
    /// succeeds on the first check.
    /// </summary>
    public void SetQTE(int n, float sec) {
        base.SetQTE(0, 0, sec);

        goalNumber = n;
        clickNumber = 0;
        mouseLeftClick = false;

        mouseLeftImage.gameObject.SetActive(true);
    }

    protected override void Start()
    {
        base.Start();

        width = 50;
        height = 70;

        mouseLeftImage.transform.localPosition = new Vector3(0, 30, 0);
        mouseRightImage.transform.localPosition = new Vector3(0, 30, 0);

        mouseLeftImage.rectTransform.sizeDelta = new Vector2(width, height);
        mouseRightImage.rectTransform.sizeDelta = new Vector2(width, height);

        // Anchored to the parent's left middle so the width set in UpdateCounterImage sizes a
        // horizontal bar.
        counter.rectTransform.anchoredPosition = new Vector3(-50, -30, 0);
        counter.rectTransform.sizeDelta = new Vector2(200, 10);
        counter.rectTransform.anchorMax = new Vector2(0, 0.5f);
        counter.rectTransform.anchorMin = new Vector2(0, 0.5f);

        mouseLeftImage.gameObject.SetActive(false);
        mouseRightImage.gameObject.SetActive(false);
    }

    protected override bool IsSuccess()
    {
        // A left press arms a pair and a later right press completes it: left, left, right counts
        // one, and a right press with nothing armed counts nothing.
        if (Input.GetMouseButtonDown(0) && !mouseLeftClick) {
            mouseLeftClick = true;
        } else if (Input.GetMouseButtonDown(1) && mouseLeftClick) {
            mouseLeftClick = false;
            clickNumber++;
        }
        return clickNumber >= goalNumber;
    }

    protected override void UpdateCounterImage()
    {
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
        
        // Swaps pictures every 0.3 of waiting: 0.45 gives 1, which is odd, so the left picture
        // shows; 0.7 gives 2, so the right one shows.
        if ((int)(waiting / 0.3f) % 2 == 1) {
            mouseLeftImage.gameObject.SetActive(true);
            mouseRightImage.gameObject.SetActive(false);
        }
        else {
            mouseLeftImage.gameObject.SetActive(false);
            mouseRightImage.gameObject.SetActive(true);
        }

        counter.rectTransform.sizeDelta = new Vector2(200 * (waiting / maxWait), 10);
    }
}
