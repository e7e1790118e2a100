/*
 * A timed slider quick-time event on QTESys that succeeds when the slider's value reaches exactly
 * 1. Start hides the slider and anchors the counter bar at its left. SetQTE either sizes the
 * slider and bar at defaults or scales and rotates them. UpdateCounterImage shrinks and recolours
 * the bar as time drains.
 */
using UnityEngine;
using UnityEngine.UI;

public class QTESlider : QTESys<Slider>
{
	private float counterWidth;
	private float counterHeight;
	private float interactorWidth;
	public override void SetQTE(int x, int y, float sec)
	{
		base.SetQTE(x, y, sec);

		counterWidth = 100;
		interactorWidth = 160;

		counter.rectTransform.sizeDelta = new Vector2(counterWidth, counterHeight);
		interactor.GetComponent<RectTransform>().sizeDelta = new Vector2(interactorWidth, interactor.GetComponent<RectTransform>().rect.height);
		interactor.GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 0);
		counter.rectTransform.anchoredPosition = new Vector3(0, -10, 0);

		interactor.gameObject.SetActive(true);
	}

	public void SetQTE(int x, int y, float len, float angle, float sec)
    {
		// Widths are multiplied, so this relies on Start having reset them to 100 and 160. For
		// example, len 1.5 gives 150 and 240.
		counterWidth *= len;
		interactorWidth *= len;

		counter.rectTransform.sizeDelta = new Vector2(counterWidth, counterHeight);
		interactor.GetComponent<RectTransform>().sizeDelta = new Vector2(interactorWidth, interactor.GetComponent<RectTransform>().rect.height);
		interactor.GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, angle);
		// Half the vertical extent of the rotated slider, used to place the bar 10 below it. A
		// width of 160 at 30 degrees gives 160 * 0.5 / 2 = 40.
		float turnedHalfHeight = (interactor.GetComponent<RectTransform>().rect.width * Mathf.Sin(angle / 180 * Mathf.PI)) / 2;
		counter.rectTransform.anchoredPosition = new Vector3(-(counterWidth - 100) / 2, -Mathf.Abs(turnedHalfHeight) - 10, 0);
	
		base.SetQTE(x, y, sec);

		interactor.gameObject.SetActive(true);
    }

	protected override void Start()
	{
		base.Start();

		counterWidth = 100;
		interactorWidth = 160;
		counterHeight = 10;

		counter.rectTransform.anchorMax = new Vector2(0, 0.5f);
		counter.rectTransform.anchorMin = new Vector2(0, 0.5f);
		interactor.transform.localPosition = new Vector3(0, 15, 0);
		interactor.gameObject.SetActive(false);

		interactor.value = 0;
	}

	protected override bool IsSuccess()
	{
		return interactor.value == 1;
	}

	protected override void UpdateCounterImage()
	{
		// range is a fifth of the time, so colorState counts the fifths left: with 5 s, 3.5 s left
		// gives state 3. As states fall from 4 to 1, the colour moves from blue to green, yellow,
		// orange and red.
		colorState = (int)(waiting / range);
		switch (colorState)
		{
			case 1:
				counter.color = new Color(1, Mathf.Max(counter.color.g - 0.5f * Time.deltaTime / range, 0), 0, 1);
				break;
			case 2:
				counter.color = new Color(1, Mathf.Max(counter.color.g - 0.5f * Time.deltaTime / range, 0.5f), 0, 1);
				break;
			case 3:
				counter.color = new Color(Mathf.Min(counter.color.r + Time.deltaTime / range, 1), 1, 0, 1);
				break;
			case 4:
				counter.color = new Color(0, Mathf.Min(counter.color.g + Time.deltaTime / range, 1), Mathf.Max(counter.color.b - Time.deltaTime / range, 0), 1);
				break;
			default:
				break;
		}
		counter.rectTransform.sizeDelta = new Vector2(counterWidth * (waiting / maxWait), counterHeight);
	}
}
