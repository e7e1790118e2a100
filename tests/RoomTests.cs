/*
 * Checks the room puzzles that unlock the exit, then the exit itself, the ending and the scares.
 * Exit builds a trigger at x 10 whose LeaveRoom found flag is the lock. The book search, the
 * four-digit password and the number clue each set that flag, and Unlocked reads it back. The exit
 * test walks through the three answers a locked or unlocked door gives. LastScene builds the diary
 * lock and decision for the ending, and the last test times the two scare triggers, with progress
 * read from the text Shown returns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

public class RoomTests
{
    // The room with the exit's trigger at x 10, under /LeaveSystem.
    static void Exit()
    {
        Room();
        var exit = Trigger<LeaveRoom>("LeaveRoom", 10);
        exit.transform.parent = Scenes.Make("LeaveSystem", null).transform;
        exit.askLeave = Scenes.Speaker("AskLeave", null, "Leave the room?").gameObject;
        exit.cantLeave = Scenes.Speaker("CantLeave", null, "The door is locked.").gameObject;
        exit.stay = Scenes.Speaker("Stay", null, "I'll look around more.").gameObject;
    }

    /// <summary>
    /// Reads the LeaveRoom found flag, the one switch every unlock path in these tests must set.
    /// </summary>
    static bool Unlocked() => Find("LeaveRoom").GetComponent<LeaveRoom>().found;

    [Theory]
    [InlineData("YES", "Screen: Your birthday is the key.")]
    [InlineData("NO", "Computer: Maybe later.")]
    public void ComputerAsksYesNoAndYesPlaysItsStory(string answer, string then)
    {
        Play.Scene(() =>
        {
            Room();
            // The computer's second sentence is its reply to NO; YES instead plays the
            // ComputerStory line.
            var computer = Scenes.Speaker("Computer", null, "Turn it on?", "Maybe later.").gameObject.AddComponent<ComputerControl>();
            Buttons(out computer.continueButton, out computer.yesButton, out computer.noButton, out computer.YESNO);
            computer.ComputerStory = Scenes.Story("ComputerStory", null, "Screen: Your birthday is the key.").gameObject;
            // Clicks on the computer go straight to TriggerComputer, which shows the yes/no
            // question.
            Scenes.OnPointer(computer.gameObject, data => computer.TriggerComputer());
        });
        Engine.Click(Find("Computer"));
        Assert.True(Find("YES_NO").activeSelf);
        Assert.Equal("Computer: Turn it on?", Shown());
        Click(answer);
        // The answer gets 0.1 seconds to take effect before the shown line is read.
        Engine.Run(0.1f);
        Assert.Equal(then, Shown());
        Assert.False(Find("YES_NO").activeSelf);
    }

    [Fact]
    public void FourDifferentBooksShowTheHintAndUnlockTheExit()
    {
        Play.Scene(() =>
        {
            Exit();
            var hint = Scenes.Speaker("Hint", null, "Something is behind the shelf.").gameObject;
            // All four books share one hint object, which is shown once the fourth different book
            // is searched.
            for (int i = 1; i <= 4; i++)
            {
                var book = Scenes.Speaker("Book" + i, null, "A dusty book.").gameObject.AddComponent<SearchBook>();
                book.hint = hint;
                Scenes.OnPointer(book.gameObject, data => book.Search());
            }
        });
        Engine.Click(Find("Book1"));
        Engine.Click(Find("Book2"));
        // Build index 1 is loaded again after two clicks, so the clicks that follow act on a newly
        // loaded scene.
        Engine.Load(1);
        Engine.Frame();
        // Book1 twice, Book2 and Book3 count as three different books: the repeat adds nothing,
        // Book3 shows its own line and the exit stays locked.
        foreach (var book in new[] { "Book1", "Book1", "Book2", "Book3" }) Engine.Click(Find(book));
        Assert.Equal("Book3: A dusty book.", Shown());
        Assert.False(Unlocked());
        // The fourth different book shows the hint instead of its own sentence and sets found.
        Engine.Click(Find("Book4"));
        Assert.Equal("Hint: Something is behind the shelf.", Shown());
        Assert.True(Unlocked());
    }

    [Fact]
    public void PasswordDigitsCountAndWrapAndOnly1015Unlocks()
    {
        Play.Scene(() =>
        {
            Exit();
            // The success and fail speakers are created only here; passwordcheck is expected to
            // show one of them by these names.
            Scenes.Speaker("sucess", null, "The lock clicks open.");
            Scenes.Speaker("fail", null, "Wrong code.");
            var check = Scenes.Add<passwordcheck>("Password", null);
            var digits = new List<Text>();
            for (int i = 1; i <= 4; i++)
            {
                var digit = Scenes.Add<addnum>("Digit" + i, null);
                digit.Num = digit.gameObject.AddComponent<Text>();
                digit.Num.text = "0";
                // Each click on a digit's button runs add on that digit's Text, which starts at 0.
                digit.gameObject.AddComponent<Button>().onClick.AddListener(digit.add);
                digits.Add(digit.Num);
            }
            (check.a, check.b, check.c, check.d) = (digits[0], digits[1], digits[2], digits[3]);
            Scenes.Add<Button>("Check", null).onClick.AddListener(check.choosedialouge);
        });
        // Since one more Digit4 press below gives the opening code 1015, the digits here read 1,
        // 0, 1, 4: ten presses bring Digit2 round to 0, and 1014 fails.
        Click(("Digit1", 1), ("Digit2", 10), ("Digit3", 1), ("Digit4", 4));
        Engine.Frame();
        Click("Check");
        Assert.Equal("fail: Wrong code.", Shown());
        Assert.False(Unlocked());
        Click("Digit4");
        Engine.Frame();
        Click("Check");
        Assert.Equal("sucess: The lock clicks open.", Shown());
        Assert.True(Unlocked());
    }

    [Fact]
    public void NumberClueUnlocksTheExitTalksAndShowsContinue()
    {
        Play.Scene(() =>
        {
            Exit();
            var number = Scenes.Speaker("Number", null, "1015 is written here.").gameObject.AddComponent<NumberControl>();
            // The continue button is hidden here, so the test can see TriggerNumber turn it back
            // on.
            number.continueButton = Find("ContinueButton").GetComponent<Button>();
            number.continueButton.gameObject.SetActive(false);
        });
        // Called directly rather than through a click; one call both unlocks the exit and shows
        // the clue line.
        Find("Number").GetComponent<NumberControl>().TriggerNumber();
        Assert.True(Unlocked());
        Assert.Equal("Number: 1015 is written here.", Shown());
        Assert.True(Find("ContinueButton").activeSelf);
    }

    [Fact]
    public void ExitLockedSaysSoAndUnlockedAsksNoStaysAndYesLeaves()
    {
        Play.Scene(Exit);
        // While found is false, entering the exit only shows the CantLeave line.
        WalkTo(10);
        Assert.Equal("CantLeave: The door is locked.", Shown());
        // Leaving first and re-entering after found is set makes the trigger fire again, now with
        // the leave question.
        WalkTo(0);
        Find("LeaveRoom").GetComponent<LeaveRoom>().found = true;
        WalkTo(10);
        Assert.Equal("AskLeave: Leave the room?", Shown());
        Assert.True(Find("YES_NO").activeSelf);
        Assert.False(Find("ContinueButton").activeSelf);
        // NO swaps the yes/no buttons back for continue and shows the Stay line.
        Click("NO");
        Assert.Equal("Stay: I'll look around more.", Shown());
        Assert.True(Find("ContinueButton").activeSelf);
        Assert.False(Find("YES_NO").activeSelf);
        // Walking out and back in asks again; YES then loads build index 2 once a frame has run.
        WalkTo(0);
        WalkTo(10);
        Click("YES");
        Engine.Frame();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    // The last scene: its stories under /Story, the lock under the image canvas, the decision's YES
    // and NO wired to throwDiary and keepDiary.
    static void LastScene()
    {
        Room();
        var manager = Scenes.Add<LeaveGameManager>("LeaveGameManager", null);
        manager.audio = manager.gameObject.AddComponent<AudioSource>();
        var stories = Scenes.Make("Story", null);
        Scenes.Story("Story1", stories, "Me: The diary is locked.");
        Scenes.Story("Story2", stories, "Me: It opened.", "Diary: Day one.", "Me: What now?");
        Scenes.Speaker("Decision", stories, "Throw the diary away?");
        Scenes.Story("Throw", stories, "Me: Gone.");
        Scenes.Story("Keep", stories, "Me: I'll keep it.");
        Scenes.Story("Story3", stories, "Me: Time to go home.");
        // The lock sits under ImageCanvas and starts hidden; the story is expected to show it and
        // to hide it once it is solved.
        manager.openLock = Scenes.Make("OpenLock", Find("ImageCanvas"));
        manager.openLock.SetActive(false);
        var numbers = manager.openLock.AddComponent<ControlNumber>();
        numbers.firstNumber = Scenes.Add<Text>("First", manager.openLock);
        numbers.secondNumber = Scenes.Add<Text>("Second", manager.openLock);
        numbers.thirdNumber = Scenes.Add<Text>("Third", manager.openLock);
        // All three digits start at 0, the value the presses in the test count from.
        numbers.firstNumber.text = numbers.secondNumber.text = numbers.thirdNumber.text = "0";
        // Six buttons, an up and a down for each digit, each wired to that digit's add or sub.
        foreach (var (name, press) in new (string, UnityEngine.Events.UnityAction)[] {
            ("FirstUp", numbers.firstNumberAdd), ("FirstDown", numbers.firstNumberSub), ("SecondUp", numbers.secondNumberAdd),
            ("SecondDown", numbers.secondNumberSub), ("ThirdUp", numbers.thirdNumberAdd), ("ThirdDown", numbers.thirdNumberSub) })
        {
            Scenes.Add<Button>(name, manager.openLock).onClick.AddListener(press);
        }
        // The YES and NO buttons already in the scene double as the answers to the diary decision.
        Find("YES").GetComponent<Button>().onClick.AddListener(manager.throwDiary);
        Find("NO").GetComponent<Button>().onClick.AddListener(manager.keepDiary);
    }

    [Theory]
    [InlineData("YES", "Me: Gone.")]
    [InlineData("NO", "Me: I'll keep it.")]
    public void LastSceneOpensTheLockAt539ThenTheDecisionsStoryLeadsToTheMenu(string answer, string decided)
    {
        Play.Scene(LastScene);
        var openLock = Find("OpenLock");
        var lines = new List<string>();
        // Talk advances the dialogue while its condition holds and passes each shown line to
        // lines.Add; here it plays Story1 until the lock is shown.
        Program.Talk(() => !openLock.activeInHierarchy, lines.Add);
        // With digits wrapping from 0 down to 9, five FirstDown presses give 5, three SecondUp
        // presses 3 and two ThirdDown presses 8, so 538 leaves the lock shut.
        Click(("FirstDown", 5), ("SecondUp", 3), ("ThirdDown", 2));
        Engine.Run(0.1f);
        Assert.False(Find("LeaveGameManager").GetComponent<LeaveGameManager>().open);
        // One ThirdUp turns 8 into 9; 539 hides the lock, starts the sound and lets Story2 begin.
        Click("ThirdUp");
        var sound = Find("LeaveGameManager").GetComponent<AudioSource>();
        Program.Talk(() => Find("Story2").GetComponent<StoryControl>().index < 1, lines.Add);
        Assert.False(openLock.activeSelf);
        Assert.True(sound.isPlaying);
        // The sound is stopped by hand, and the check after the next Talk shows nothing restarts
        // it before the decision.
        sound.Stop();
        Program.Talk(() => !Find("YES_NO").activeSelf, lines.Add);
        Assert.False(sound.isPlaying);
        Click(answer);
        Engine.Run(0.1f);
        // Talks through the chosen story and Story3 until the Menu scene is active; the list then
        // holds each line once, in order.
        Program.Talk(() => SceneManager.GetActiveScene().name != "Menu", lines.Add);
        Assert.Equal(new[] { "Me: The diary is locked.", "Me: It opened.", "Diary: Day one.", "Me: What now?", decided, "Me: Time to go home." }, lines);
    }

    [Fact]
    public void ScaresPutTheirCopyAtTheMarkerForThreeAndTenSeconds()
    {
        Play.Scene(() =>
        {
            Room();
            var fall = Trigger<FallSomeone>("Fall", 5);
            fall.people = Scenes.Make("Person", null);
            fall.position = Scenes.Make("FallMarker", null);
            // The markers sit away from the trigger spots, so the clones' positions show they are
            // placed at the markers, not at the triggers.
            fall.position.transform.position = new Vector3(5, 4, 0);
            var show = Trigger<ShowZombie>("Show", 10);
            show.zombie = Scenes.Make("Zombie", null);
            show.position = Scenes.Make("ZombieMarker", null);
            show.position.transform.position = new Vector3(10, 0, 3);
        });
        WalkTo(5);
        Assert.Equal(new Vector3(5, 4, 0), Find("Person(Clone)").transform.position);
        WalkTo(10);
        Assert.Equal(new Vector3(10, 0, 3), Find("Zombie(Clone)").transform.position);
        // Three seconds after the zombie appears the person copy is gone; the zombie copy is still
        // there at 3 + 6.9 = 9.9 seconds and gone at 10.1.
        Engine.Run(3);
        Assert.Null(Find("Person(Clone)"));
        Engine.Run(6.9f);
        Assert.NotNull(Find("Zombie(Clone)"));
        Engine.Run(0.2f);
        Assert.Null(Find("Zombie(Clone)"));
    }
}
