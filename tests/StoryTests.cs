/*
 * Runs the menu and the story dialogues through the registered scenes. It covers the menu's Start
 * and Quit buttons, the scene 1 story with its music and portraits, and how portraits and music
 * behave in another scene. It also checks how a story closes and how a plain dialogue reports back
 * to StoryManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class StoryTests
{
    [Fact]
    public void MenuStartLoadsTheNextSceneAndQuitEndsPlay()
    {
        Scenes.Register();
        Engine.Load(0);
        Click("Quit");
        // Quit ends play mode, yet Start still loads build index 1 after a frame.
        Assert.False(Application.isPlaying);
        Click("Start");
        Engine.Frame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void StoryShowsEachSpeakerInTurnStopsTheMusicInScene1AndLoadsTheNextScene()
    {
        Scenes.Register();
        Engine.Load(1);
        var lines = new List<string>();
        var music = Find("StoryManager").GetComponent<AudioSource>();
        var story = Find("Story").GetComponent<StoryControl>();
        // For every line, the music plays only while the first line is shown, and the current
        // speaker's portrait is active.
        Program.Talk(() => SceneManager.GetActiveScene().buildIndex == 1, line =>
        {
            lines.Add(line);
            Assert.Equal(lines.Count == 1, music.isPlaying);
            Assert.True(story.transform.GetChild(story.index).GetComponent<NPC>().image.gameObject.activeInHierarchy);
        });
        // Seven lines in all, after which the story moves on to build index 2.
        Assert.Equal(7, lines.Count);
        Assert.Equal(new[] { "Mother: Wake up, the bus leaves at seven.", "Me: Five more minutes..." }, lines.GetRange(0, 2));
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void StoryKeepsAPortraitForTheSameSpeakerKeepsTheMusicOutsideScene1AndClosesAfterTheLast()
    {
        // Built at build index 2, outside scene 1, where the music keeps playing after the first
        // line.
        Play.Scene(() =>
        {
            Room();
            Scenes.Add<StartStory>("StartStory", null);
            Scenes.Story("Story", null, "Ann: One.", "Ann: Two.", "Bob: Three.");
        }, 2);
        var story = Find("Story").GetComponent<StoryControl>();
        var ann = Find("ImageCanvas/Ann");
        // While Ann speaks twice in a row her portrait stays up; Bob's turn hides it, and after
        // the third line both canvases close and duringStory is false.
        Program.Talk(() => story.index < 1);
        Assert.True(ann.activeSelf);
        Assert.True(Find("StoryManager").GetComponent<AudioSource>().isPlaying);
        Program.Talk(() => story.index < 2);
        Assert.False(ann.activeSelf);
        Program.Talk(() => story.index < 3);
        Assert.False(Find("Canvas").activeSelf);
        Assert.False(Find("ImageCanvas").activeSelf);
        Assert.False(Find("StoryManager").GetComponent<StoryManager>().duringStory);
    }

    [Fact]
    public void DialogueShowsEachSentenceOnContinueThenClosesAndTellsTheStoryManager()
    {
        Play.Scene(() =>
        {
            Room();
            // Classroom3Start makes the teacher speak as soon as the scene starts, without a
            // click.
            Scenes.Speaker("Teacher", null, "Sit down.", "Open your books.").gameObject.AddComponent<Classroom3Start>();
            Scenes.Speaker("Door", null, "Open it?");
            Scenes.Story("Story", null, "Ann: Hello.");
        });
        Assert.True(Find("Canvas").activeSelf);
        Assert.Equal("Teacher: Sit down.", Shown());
        Click("ContinueButton");
        Assert.Equal("Teacher: Open your books.", Shown());
        Click("ContinueButton");
        Assert.False(Find("Canvas").activeSelf);
        // Closing the last sentence leaves conversationState at -1.
        Assert.Equal(-1, Find("StoryManager").GetComponent<StoryManager>().conversationState);
        Find("Story").GetComponent<StoryControl>().StartStory();
        Engine.Frame();
        Assert.Equal("Ann: Hello.", Shown());
        // TriggerDialogue2 shows the door's question together with YES_NO.
        Find("Door").GetComponent<NPC>().TriggerDialogue2();
        Assert.True(Find("YES_NO").activeInHierarchy);
        Assert.Equal("Door: Open it?", Shown());
    }
}
