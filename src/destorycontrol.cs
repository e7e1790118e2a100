using UnityEngine;

public class destorycontrol : MonoBehaviour
{
    public bool destorycontrolbool;
    public bool destoryablecontrl;

    // Start is called before the first frame update
    void Start()
    {
        destorycontrolbool = false;
        destoryablecontrl = false;
    } 

    public void yes(){
        destorycontrolbool = true;
    }
    public void no(){
        destoryablecontrl =true;
    }
}
