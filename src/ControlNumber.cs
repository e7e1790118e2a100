/*
 * Runs a three-digit dial lock. The public add and sub methods step each Text digit with
 * wraparound. Update watches for the digits 5, 3 and 9, then sets LeaveGameManager.open.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlNumber : MonoBehaviour
{
    public Text firstNumber;
    public Text secondNumber;
    public Text thirdNumber;
    /// <summary>
    /// Set once the code matches, so LeaveGameManager.open is written a single time.
    /// </summary>
    bool opened;


    // Start is called before the first frame update
    void Start()
    {
        opened = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(!opened && firstNumber.text == "5" && secondNumber.text == "3" && thirdNumber.text == "9" )
        {
            GameObject.Find("LeaveGameManager").GetComponent<LeaveGameManager>().open = true;
            opened = true;
        }
    }

    void addOne(Text number)
    {
        int n = int.Parse(number.text);
        n = (n + 1) % 10;
        number.text = n.ToString();
    }

    void subOne(Text number)
    {
        int n = int.Parse(number.text);
        // Adding 10 before the modulo keeps the result non-negative, so 0 steps down to 9 rather
        // than -1.
        n = (n - 1 + 10) % 10;
        number.text = n.ToString();
    }

    public void firstNumberAdd()
    {
        addOne(firstNumber);
    }

    public void firstNumberSub()
    {
        subOne(firstNumber);
    }

    public void secondNumberAdd()
    {
        addOne(secondNumber);
    }

    public void secondNumberSub()
    {
        subOne(secondNumber);
    }

    public void thirdNumberAdd()
    {
        addOne(thirdNumber);
    }

    public void thirdNumberSub()
    {
        subOne(thirdNumber);
    }
}
