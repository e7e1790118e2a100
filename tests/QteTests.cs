/*
 * Drives the chair quick-time event from start to end. Chair builds one scene with a trigger of
 * the chosen event type at x 5, plus the chair, two cameras and the breakable board the event acts
 * on. Each test walks the player in, then presses, slides, taps or waits. Success runs the chair's
 * fall and hands the board over to a yes/no dialogue, while a timeout shows Fail and reloads the
 * scene. All event kinds are checked through the same Success, Fail and Counter objects, found by
 * path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

public class QteTests
{
    // The chair at x 5: a QTE trigger E with the ChairEvent, its cameras, the board and its target.
    static void Chair<E>(Action<E> set) where E : Component
    {
        Scenes.QTESystem();
        Room();
        var main = Scenes.Add<Camera>("Main Camera", null);
        main.gameObject.tag = "MainCamera";
        var board = Scenes.Speaker("Board", null, "Break the board?", "Time to move on.").gameObject;
        var control = board.AddComponent<BoardControl>();
        Buttons(out control.continueButton, out control.yesButton, out control.noButton, out control.YESNO);
        control.dialogueManager = Find("dialoguemanager");
        // The break particles start inactive, so the yes/no test can read their activeSelf as
        // whether YES broke the target.
        control.partical = Scenes.Make("BreakParticles", null);
        control.partical.SetActive(false);
        // destory is pointed at the Target object, which the YES answer is expected to remove and
        // NO to leave.
        board.AddComponent<destory>().destorytarget = Scenes.Make("Target", null);
        board.AddComponent<EventTrigger>();
        var trigger = Trigger<E>("Chair", 5);
        set(trigger);
        var chair = trigger.gameObject.AddComponent<ChairEvent>();
        // This NPC line is the one expected on screen once the chair's success sequence ends.
        trigger.gameObject.AddComponent<NPC>().dialouge = new Dialogue { name = "Chair", sentences = new[] { "The chair fell!" } };
        chair.anim = trigger.gameObject.AddComponent<Animator>();
        chair.mainCamera = main;
        // A second camera that the event is expected to switch to while it runs and away from
        // afterwards.
        chair.chairCamera = Scenes.Add<Camera>("Chair Camera", null);
        chair.eventObj = Scenes.Make("FallingChair", null);
        chair.board = board;
        chair.partical = Scenes.Make("BoardParticles", null);
        // Starts hidden; the camera test expects the chair's success to turn it on next to the
        // tilted board.
        chair.partical.SetActive(false);
    }

    /// <summary>
    /// Sends a pointer-down to the QTE button, runs one frame so the press is handled, and returns
    /// the Success object for the caller to check.
    /// </summary>
    static GameObject PressButton()
    {
        Engine.Click(Find("QTEButton/Button"), EventTriggerType.PointerDown);
        Engine.Frame();
        return Find("Success");
    }

    [Fact]
    public void ButtonPressedInTimeShowsSuccessAndASecondLaterTheChairsSuccess()
    {
        Play.Scene(() => Chair<ButtonEvent>(e => { e.x = 30; e.y = 40; e.second = 2; }));
        WalkTo(5);
        // The event's x and y become the button's local position, with z 0.
        Assert.Equal(new Vector3(30, 40, 0), Find("QTEButton").transform.localPosition);
        Assert.True(Find("QTEButton/Button").activeSelf && Find("QTEButton/Counter").activeSelf);
        Engine.Run(0.5f);
        // With second 2, the 0.7 to 0.8 window brackets 0.75, which is 1.5 of the 2 seconds still
        // left after 0.5 seconds.
        Assert.InRange(Find("QTEButton/Counter").GetComponent<Image>().fillAmount, 0.7f, 0.8f);
        Assert.True(PressButton().activeSelf);
        // Steps of 0.9 and 0.2 seconds bracket the one-second mark: the falling chair still exists
        // at 0.9 and is gone, with Success hidden again, at 1.1.
        Engine.Run(0.9f);
        Assert.NotNull(Find("FallingChair"));
        Engine.Run(0.2f);
        Assert.Null(Find("FallingChair"));
        Assert.False(Find("Success").activeSelf);
    }

    [Fact]
    public void ButtonNotPressedShowsFailAndReloadsTheScene()
    {
        Play.Scene(() => Chair<ButtonEvent>(e => e.second = 1));
        var before = Find("QTESystem");
        WalkTo(5);
        // With a 1 second limit, 1.05 seconds shows Fail while the same QTESystem object is still
        // loaded; 1.1 seconds later there is a new instance, so the reload comes about a second
        // after the failure, back at build index 1.
        Engine.Run(1.05f);
        Assert.True(Find("Fail").activeSelf);
        Assert.Same(before, Find("QTESystem"));
        Engine.Run(1.1f);
        Assert.NotSame(before, Find("QTESystem"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SliderAtOneSucceedsAndLenAndAngleScaleAndTurnIt()
    {
        Play.Scene(() => Chair<SliderEvent>(e => e.second = 2));
        WalkTo(5);
        var slider = Find("QTESlider/Slider");
        Assert.True(slider.activeSelf);
        // With the default len the slider is 160 wide; len 2 below doubles it to 320.
        Assert.Equal(160, slider.GetComponent<RectTransform>().sizeDelta.x);
        slider.GetComponent<Slider>().value = 1;
        Engine.Run(1.1f);
        Assert.Null(Find("FallingChair"));

        // A fresh scene in the same test: the chair's slider gets len 2 and angle 90, and a second
        // trigger at x 10 keeps the default angle.
        Play.Scene(() =>
        {
            Chair<SliderEvent>(e => { e.second = 2; e.len = 2; e.angle = 90; });
            Trigger<SliderEvent>("Ledge", 10).second = 2;
        });
        WalkTo(5);
        slider = Find("QTESlider/Slider");
        Assert.Equal(320, slider.GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(Quaternion.Euler(0, 0, 90), slider.transform.rotation);
        Assert.Equal(new Vector2(-50, -170), Find("QTESlider/Counter").GetComponent<RectTransform>().anchoredPosition);
        slider.GetComponent<Slider>().value = 1;
        Engine.Run(1.1f);
        WalkTo(10);
        // The slider variable still holds the object the chair's event used, so a zero rotation
        // here shows the second trigger sets its own angle rather than keeping 90.
        Assert.Equal(Quaternion.Euler(0, 0, 0), slider.transform.rotation);
    }

    /// <summary>
    /// Taps the left button and then the right, n times over, for 2n taps in all; Pairs(2) is left,
    /// right, left, right.
    /// </summary>
    static void Pairs(int n)
    {
        for (int i = 0; i < n * 2; i++) Tap(i % 2);
    }

    [Fact]
    public void MouseClickNumberPairsSucceedWhileTheHintsSwapAndTheBarShrinks()
    {
        Play.Scene(() => Chair<MouseEvent>(e => { e.clickNumber = 3; e.second = 2; }));
        WalkTo(5);
        // Records over 20 frames whether only the left hint is shown; two distinct values mean the
        // hints swapped at least once.
        var hints = new HashSet<bool>();
        for (int i = 0; i < 20; i++)
        {
            Engine.Frame();
            hints.Add(Find("QTEMouse/Left").activeSelf && !Find("QTEMouse/Right").activeSelf);
        }
        Assert.Equal(2, hints.Count);
        // Shortly after the start the counter bar is between 155 and 160 wide.
        Assert.InRange(Find("QTEMouse/Counter").GetComponent<Image>().rectTransform.sizeDelta.x, 155, 160);
        Pairs(2);
        // A lone left tap after two pairs does not succeed; the pair that follows makes three and
        // Success appears, so the stray tap does not stop the third pair from counting.
        Tap(0);
        Assert.False(Find("Success").activeSelf);
        Pairs(1);
        Assert.True(Find("Success").activeSelf);
    }

    [Fact]
    public void MouseOnePairShortOfTheGoalTimesOut()
    {
        Play.Scene(() => Chair<MouseEvent>(e => { e.clickNumber = 3; e.second = 1; }));
        WalkTo(5);
        // Two of the three pairs, then the full 1 second: Fail shows and Success never does.
        Pairs(2);
        Engine.Run(1);
        Assert.True(Find("Fail").activeSelf);
        Assert.False(Find("Success").activeSelf);
    }

    [Fact]
    public void ChairSwitchesCamerasAndOnSuccessTiltsTheBoardMakesItClickableAndTalks()
    {
        Play.Scene(() => Chair<ButtonEvent>(e => e.second = 2));
        WalkTo(5);
        // Entering the trigger swaps the cameras and sets the chair animator's happend flag at
        // once.
        Assert.False(Find("Main Camera").activeSelf);
        Assert.True(Find("Chair Camera").activeSelf);
        Assert.True(Find("Chair").GetComponent<Animator>().GetBool("happend"));
        PressButton();
        Engine.Run(1.1f);
        Assert.Same(Find("Main Camera").GetComponent<Camera>(), Camera.main);
        Assert.False(Find("Chair Camera").activeSelf);
        // Success tilts the board 6 degrees about z, turns on BoardParticles and shows the chair's
        // NPC line; clicking the board then starts the board's own first sentence.
        Assert.Equal(Quaternion.Euler(0, 0, 6), Find("Board").transform.rotation);
        Assert.True(Find("BoardParticles").activeSelf);
        Assert.Equal("Chair: The chair fell!", Shown());
        Engine.Click(Find("Board"));
        Assert.Equal("Board: Break the board?", Shown());
        // Walking back out of the trigger and running one more frame removes the chair object.
        WalkTo(0);
        Engine.Frame();
        Assert.Null(Find("Chair"));
    }

    [Theory]
    [InlineData("YES")]
    [InlineData("NO")]
    public void BoardAsksYesNoAndYesBreaksTheTargetWhileNoLeavesIt(string answer)
    {
        Play.Scene(() => Chair<ButtonEvent>(e => e.second = 2));
        WalkTo(5);
        PressButton();
        Engine.Run(1.1f);
        Engine.Click(Find("Board"));
        // The board's question shows YES_NO and hides continue; either answer hides YES_NO and
        // moves on to the board's second sentence, and only YES removes Target and shows the break
        // particles.
        Assert.True(Find("YES_NO").activeSelf);
        Assert.False(Find("ContinueButton").activeSelf);
        Click(answer);
        Engine.Run(0.1f);
        Assert.False(Find("YES_NO").activeSelf);
        Assert.Equal(answer == "YES", Find("Target") == null);
        Assert.Equal(answer == "YES", Find("BreakParticles").activeSelf);
        Assert.Equal("Board: Time to move on.", Shown());
    }
}
