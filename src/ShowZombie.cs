using UnityEngine;

public class ShowZombie : MonoBehaviour
{
    public GameObject zombie;
    public GameObject position;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        Destroy(Instantiate(zombie, position.transform.position, new Quaternion(0, 180, 0, 0)),10.0f);
    }
}
