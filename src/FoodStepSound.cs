using UnityEngine;

public class FoodStepSound : MonoBehaviour
{
    public Animator anim;
    public AudioSource audio;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (anim.GetFloat("Forward") > 0.5f && !audio.isPlaying)
        {
            audio.Play();
        }
        else if(anim.GetFloat("Forward") <= 0.5f)
        {
            audio.Stop();
        }
    }
}
