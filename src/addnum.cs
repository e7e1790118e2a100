/*
 * Steps the single digit shown in Num from 0 up to 9, wrapping 9 back to 0 on the next add.
 */
using UnityEngine;
using UnityEngine.UI;

public class addnum : MonoBehaviour
{
    public Text Num;
    public int a;
    public void add()
    {
        if (a < 9)
        {
            a++;
            Num.text = a.ToString();
        }
        else
        {
            a = 0;
            Num.text = a.ToString();
        }

    }
    void Start()
    {
        a = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
