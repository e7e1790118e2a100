/*
 * Base for timed quick-time events. SetQTE flags the QTEManager, starts the countdown and shows
 * the counter. Update then polls IsSuccess each frame while the subclass redraws the counter.
 * Whichever comes first, success or timeout, shows its image for a second, resets through Start
 * and sets QTEState to 1 or -1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class QTESys<T> : MonoBehaviour
{	
	public T interactor;
	public Image counter;
	public Image success;
	public Image fail;

	protected float waiting, maxWait;
	protected float range;
	protected int colorState;
	protected bool QTE;

	protected abstract bool IsSuccess();
	protected abstract void UpdateCounterImage();

	public virtual void SetQTE(int x, int y, float sec)
    {
		GameObject.Find("/QTESystem/QTEManager").GetComponent<QTEManager>().QTE = true;

		transform.localPosition = new Vector3(x, y, 0);
		counter.color = new Color(0, 0, 1, 1);
		
		waiting = sec;
		maxWait = sec;
		// Fifths of the total time drive the subclass colour stages, and colorState 5 matches a
		// full timer.
		range = sec / 5;
		colorState = 5;

		counter.gameObject.SetActive(true);

		QTE = true;
	}

	protected virtual void Start()
	{
		waiting = 0;
		maxWait = 0;
		QTE = false;

		counter.color = new Color(1, 1, 1, 0);
		counter.gameObject.SetActive(false);
		success.gameObject.SetActive(false);
		fail.gameObject.SetActive(false);
	}

	void Update()
	{
		if(QTE)
        {
			if (waiting > 0)
			{
				if (IsSuccess())
				{
					QTE = false;
					StartCoroutine(Success());
				}
				else
				{
					waiting = Mathf.Max(waiting - Time.deltaTime, 0);
					UpdateCounterImage();
				}
			}
			else
			{
				QTE = false;
				StartCoroutine(Fail());
			}
		}
	}

	IEnumerator Success()
	{
		success.gameObject.SetActive(true);
		yield return new WaitForSeconds(1);
		// Start is virtual, so this also runs the subclass's reset.
		Start();
		GameObject.Find("/QTESystem/QTEManager").GetComponent<QTEManager>().QTEState = 1;
	
	}

	IEnumerator Fail()
	{ 
		fail.gameObject.SetActive(true);
		yield return new WaitForSeconds(1);
		Start();
		GameObject.Find("/QTESystem/QTEManager").GetComponent<QTEManager>().QTEState = -1;

	}
}
