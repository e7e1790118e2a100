using UnityEngine;

public class destory : MonoBehaviour
{
        public bool destorybool;
        public bool destoryable;
        public GameObject destorytarget;
    // Start is called before the first frame update

    public void changdestoryable(){
        destoryable = true;
    }
    void Start()
    {
        destorybool = false;
    } 

    // Update is called once per frame
    void Update()
    {
        bool trueboolean = true;
        destorybool = GameObject.Find("dialoguemanager").GetComponent<destorycontrol>().destorycontrolbool;
        if(destorybool && destoryable){
            Destroy(destorytarget);
            GameObject.Find("dialoguemanager").GetComponent<destorycontrol>().destorycontrolbool = false;
        }
        while(GameObject.Find("dialoguemanager").GetComponent<destorycontrol>().destoryablecontrl == trueboolean && destoryable == trueboolean){
            destoryable = false;
        }
         while(GameObject.Find("dialoguemanager").GetComponent<destorycontrol>().destoryablecontrl == trueboolean && destoryable == false){
            GameObject.Find("dialoguemanager").GetComponent<destorycontrol>().destoryablecontrl = false;
        }
    }
}
