using UnityEngine;

public class RotateTarget : MonoBehaviour
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
         float a = player.transform.rotation.eulerAngles.y;
         Quaternion x = Quaternion.Euler(0, -a, 0);
         transform.rotation = x;
    }
}
