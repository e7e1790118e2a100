/*
 * Orbits the camera around a target. While the right mouse button is held, mouse motion turns yaw
 * and pitch. Every frame the scroll wheel sets the distance, and the camera is placed that far
 * behind the target along its current rotation.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    
    public Transform target;
    public float Xsensitivity = 50;
    public float Ysensitivity = 50;
    public float backwardDis = 3.0f;
    public float scrollWheelSpeed = 30.0f;

    float x, y;
    Quaternion rotationEuler;
    Vector3 camPos;

    void Start()
    {
        x = 0;
        y = 0;
    }

    void LateUpdate()
    {
        if (Input.GetMouseButton(1)) //look
        {
            x += Input.GetAxis("Mouse X") * Xsensitivity * Time.deltaTime;
            y -= Input.GetAxis("Mouse Y") * Ysensitivity * Time.deltaTime;

            // Yaw wraps back into 0..360, so 365 becomes 5. Pitch is clamped to 0..60, which keeps
            // the camera between level and tilted downward.
            if (x > 360)
            {
                x -= 360;
            }
            else if (x < 0)
            {
                x += 360;
            }

            if (y > 60)
            {
                y = 60;
            }
            else if (y < 0)
            {
                y = 0;
            }

            rotationEuler = Quaternion.Euler(y, x, 0);
            transform.rotation = rotationEuler;
        }
        else
        {
            rotationEuler = transform.rotation;
        }

        backwardDis -= Input.GetAxis("Mouse ScrollWheel") * scrollWheelSpeed * Time.deltaTime;
        // Zoom distance is held between 1 and 10 units.
        backwardDis = Mathf.Clamp(backwardDis, 1, 10);
        camPos = rotationEuler * new Vector3(0, 0, -backwardDis) + target.position;
        transform.position = camPos;

    }
}
