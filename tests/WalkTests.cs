/*
 * Covers click-to-move walking with its footstep sound, and the two follow cameras. Ground sets up
 * a camera looking straight down on a GROUND-tagged collider with a crate on it, and ClickAt
 * clicks the screen at a chosen x. The model then runs toward the point that was hit. The camera
 * tests hold the right button, feed mouse axes through Input.axes, and use Near to compare
 * directions and positions within 0.01.
 */
using UnityEngine;
using Xunit;
using static Play;

public class WalkTests
{
    // A camera 10 above the ground looking straight down; a crate on the ground at x -4.
    static void Ground()
    {
        var camera = Scenes.Add<Camera>("Main Camera", null);
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 10, 0);
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        var ground = Scenes.Add<Collider>("Ground", null);
        ground.gameObject.tag = "GROUND";
        // A box 1 high centred at y -0.5, so its top face is the y 0 plane the model walks on.
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.size = new Vector3(20, 1, 20);
        Scenes.Add<Collider>("Crate", null).transform.position = new Vector3(-4, 0, 0);
        var walker = Scenes.Add<clickmove>("Player", null);
        walker.model = Scenes.Make("Model", null);
        walker.anim = walker.gameObject.AddComponent<Animator>();
        var steps = walker.gameObject.AddComponent<FoodStepSound>();
        steps.anim = walker.anim;
        steps.audio = walker.gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Only x varies; y stays 300 and the left button is tapped.
    /// </summary>
    static void ClickAt(float x)
    {
        Input.mousePosition = new Vector3(x, 300, 0);
        Tap(0);
    }

    static Vector3 Model() => Find("Model").transform.position;

    [Fact]
    public void ClickOnTheGroundRunsTheModelThereTurningAndFootstepsFollowForward()
    {
        Play.Scene(Ground);
        var anim = Find("Player").GetComponent<Animator>();
        ClickAt(600);
        Assert.True(anim.GetBool("run"));
        // One second in, the model faces +x; by five seconds it has stopped, 0.25 to 0.3 from
        // (3.849, 0, 0).
        Engine.Run(1);
        Assert.InRange(Find("Model").transform.forward.x, 0.99f, 1);
        Engine.Run(4);
        Assert.False(anim.GetBool("run"));
        Assert.InRange(Vector3.Distance(Model(), new Vector3(3.849f, 0, 0)), 0.25f, 0.3f);
        // Footsteps play while the animator's Forward is above 0.5 and stop at 0.5 itself.
        anim.SetFloat("Forward", 0.6f);
        Engine.Frame();
        Assert.True(Find("Player").GetComponent<AudioSource>().isPlaying);
        anim.SetFloat("Forward", 0.5f);
        Engine.Frame();
        Assert.False(Find("Player").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ClickOffTheGroundOrDuringAQteMovesNothing()
    {
        Play.Scene(Ground);
        // This click leaves the model at the origin.
        ClickAt(181);
        Engine.Run(1);
        Assert.Equal(new Vector3(), Model());
        // Setting Qtestate blocks a click that otherwise moves the model, and the run flag stays
        // off.
        Find("Player").GetComponent<clickmove>().Qtestate = true;
        ClickAt(600);
        Engine.Run(1);
        Assert.Equal(new Vector3(), Model());
        Assert.False(Find("Player").GetComponent<Animator>().GetBool("run"));
    }

    /// <summary>
    /// Passes when the two vectors are within 0.01 of each other.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.InRange(Vector3.Distance(expected, actual), 0, 0.01f);

    [Fact]
    public void CameraFollowTurnsWithinItsPitchAndYawAndZoomsWithinItsDistance()
    {
        Play.Scene(() =>
        {
            Scenes.Add<CameraFollow>("Camera", null).target = Scenes.Make("Target", null).transform;
            Find("Target").transform.position = new Vector3(1, 2, 3);
        });
        var camera = Find("Camera").transform;
        // With the right button held: two seconds of Mouse X 8, one second of Mouse Y -1, then one
        // second of Mouse Y -5 with the scroll wheel at 1.
        Input.Press(1);
        Input.axes["Mouse X"] = 8;
        Input.axes["Mouse Y"] = -1;
        Engine.Run(1);
        Input.axes["Mouse Y"] = -5;
        Input.axes["Mouse ScrollWheel"] = 1;
        Engine.Run(1);
        Input.Release(1);
        Input.axes.Clear();
        // The camera ends up looking along Euler(60, 80, 0), one unit back from the target at (1,
        // 2, 3).
        Near(Quaternion.Euler(60, 80, 0) * new Vector3(0, 0, 1), camera.forward);
        Near(new Vector3(1, 2, 3) - camera.forward, camera.position);
    }

    [Fact]
    public void CamerafloowFollowsAtItsOffsetAndRotateTargetTurnsAgainstThePlayer()
    {
        Play.Scene(() =>
        {
            var follow = Scenes.Add<camerafloow>("Camera", null);
            follow.target = Scenes.Make("Player", null).transform;
            follow.target.position = new Vector3(8, 0, 0);
            follow.offset = new Vector3(0, 2, -4);
            Scenes.Add<RotateTarget>("Pointer", null).player = follow.target.gameObject;
        });
        var camera = Find("Camera").transform;
        // Before any Run, the camera is one eighth of the way from the origin to (8, 2, -4), the
        // target plus the offset, which it reaches after two seconds.
        Near(new Vector3(1, 0.25f, -0.5f), camera.position);
        Engine.Run(2);
        Near(new Vector3(8, 2, -4), camera.position);
        Input.Press(1);
        Input.axes["Mouse X"] = 10;
        Engine.Run(1);
        Input.Release(1);
        Input.axes.Clear();
        // One second of Mouse X 10 with the right button held turns the camera by 10 degrees of
        // yaw.
        Near(Quaternion.Euler(0, 10, 0) * new Vector3(0, 0, 1), camera.forward);
        Find("Player").transform.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Run(2);
        // Turning the player to yaw 90 does not turn the offset, which stays turned by the
        // camera's 10 degrees; the pointer faces -x, against the player's +x forward.
        Near(new Vector3(8, 0, 0) + Quaternion.Euler(0, 10, 0) * new Vector3(0, 2, -4), camera.position);
        Near(new Vector3(-1, 0, 0), Find("Pointer").transform.forward);
    }
}
