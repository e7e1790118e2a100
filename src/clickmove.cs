/*
 * Moves a model to clicked ground. A left click whose ray hits an object tagged GROUND sets the
 * target and the run animation. Each frame the model then turns and steps toward the target at
 * speed until within 0.3 units. Nothing runs while Qtestate is true.
 */
using UnityEngine;

public class clickmove : MonoBehaviour
{
    public float speed = 1f;
    public GameObject model;
    private Vector3 target = new Vector3();//将Vector3赋值给target(其中有坐标位置)后才能调用target.x等
    private bool moveState;
    public bool Qtestate;
    public Animator anim;
    public AnimatorStateInfo bs;
    public int idle = Animator.StringToHash("Base Layer.HumanoidIdle");
    public int run = Animator.StringToHash("Base Layer.HumanoidRun");



    // Update is called once per frame
    void Update()
    {
        if (!Qtestate) { 
       
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);//定义一条鼠标所指方向的射线
        if (Physics.Raycast(ray, out RaycastHit hit))//hit射线碰撞到的物体
        {
            if (Input.GetMouseButtonDown(0) && hit.transform.gameObject.tag == "GROUND")//按键+射线碰撞的物体为地面
            {
                    moveState = true;
                    anim.SetBool("run", true);
                    target = hit.point;//射线碰撞物体的位置(x,y,z坐标)

            }
        }
        float step = speed * Time.deltaTime;
        //让model看向floor
        Vector3 targetDir = target - model.transform.position;
        // Turning is capped at ten times the movement step, in radians per frame, so the model
        // swings round over several frames.
        Vector3 newDir = Vector3.RotateTowards(model.transform.forward, targetDir, step * 10, 0.0f);
        if (moveState) model.transform.rotation = Quaternion.LookRotation(newDir);
        //使model与floor位置重合
        if (moveState) { 
           

                // Inside 0.3 units the run ends. This frame's MoveTowards still applies, and after
                // that moveState blocks further movement.
                if (Vector3.Distance(model.transform.position, target) < 0.3f)
                {
                    moveState = false;
                    anim.SetBool("run", false);
                }
            model.transform.position = Vector3.MoveTowards(model.transform.position, target, step);
        }
    }
    }
}
