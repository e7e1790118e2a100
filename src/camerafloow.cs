/*
 * Follows the target with smoothing and can be turned by mouse. Each late frame the camera moves a
 * fixed fraction of the way toward the target plus the rotated offset. Holding the right mouse
 * button changes the rotation by mouse motion.
 */
using UnityEngine;

public class camerafloow : MonoBehaviour
{
    public Transform target;//主角
    public Vector3 offset;//相机偏移量
    public float smoothspees = 0.125f;
    public float xspeed = 1.0f;
    public float yspeed = 1.0f;
    public float x;
    public float y;
    Quaternion rotationEuler;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void LateUpdate()
    {  //追踪目标
        Vector3 desiredPosition = target.position+rotationEuler*offset;
        // With smoothspees at 0.125, the camera closes an eighth of the remaining gap each frame,
        // so it trails the target.
        Vector3 smoothposition = Vector3.Lerp(transform.position, desiredPosition, smoothspees);
        transform.position = smoothposition;

        //让相机围绕目标水平360旋转
        if (Input.GetMouseButton(1))
        {
            
            y += Input.GetAxis("Mouse Y") * yspeed * Time.deltaTime;
            x += Input.GetAxis("Mouse X") * xspeed * Time.deltaTime;
            if (x > 360) //left and right
            {
                x = x - 360;
            }
            if (x < 0)
            {
                x = x + 360;
            }
            rotationEuler = Quaternion.Euler(y, x, 0);
            transform.rotation = rotationEuler;
        }
    }
}
