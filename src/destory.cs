/*
 * Destroys destorytarget when the yes flag on the dialoguemanager's destorycontrol is set while
 * this object is marked destoryable, then clears that flag. When the no flag is set instead, this
 * object is unmarked and the flag is cleared in the same frame.
 */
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
        // The flags are read every frame, so a yes only has an effect once changdestoryable has
        // been called.
        destorybool = GameObject.Find("dialoguemanager").GetComponent<destorycontrol>().destorycontrolbool;
        if(destorybool && destoryable){
            Destroy(destorytarget);
            GameObject.Find("dialoguemanager").GetComponent<destorycontrol>().destorycontrolbool = false;
        }
        if(GameObject.Find("dialoguemanager").GetComponent<destorycontrol>().destoryablecontrl && destoryable){
            destoryable = false;
        }
         if(GameObject.Find("dialoguemanager").GetComponent<destorycontrol>().destoryablecontrl && !destoryable){
            GameObject.Find("dialoguemanager").GetComponent<destorycontrol>().destoryablecontrl = false;
        }
    }
}
