using UnityEngine;

public class FallSomeone : MonoBehaviour
{
    public GameObject position;
    public GameObject people;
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
        Destroy(Instantiate(people, position.transform.position, new Quaternion(0, 0, 180, 0)),3.0f);
    }
}
