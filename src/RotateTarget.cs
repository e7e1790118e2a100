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
         float playerAngle = player.transform.rotation.eulerAngles.y;
         transform.rotation = Quaternion.Euler(0, -playerAngle, 0);
    }
}
