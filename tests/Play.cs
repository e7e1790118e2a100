// Test helpers: each test starts from a freshly loaded scene, one test at a time.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // Builds the scene as build index 1 (or 2), between the menu and a next scene, and loads it.
    public static void Scene(Action build, int index = 1)
    {
        Engine.scenes = new() { ("Menu", Scenes.Menu), ("Scene1", build), ("Scene2", build), ("Next", () => { }) };
        Engine.Load(index);
        Engine.Frame();
    }

    public static GameObject Find(string path) => GameObject.Find(path);

    public static void Click(string button) => Find(button).GetComponent<Button>().onClick.Invoke();

    public static void Click(params (string button, int times)[] presses)
    {
        foreach (var (button, times) in presses)
        {
            for (int i = 0; i < times; i++) Click(button);
        }
    }

    public static string Shown() => Program.Shown(Find("dialoguemanager").GetComponent<dialoguemanager>());

    // A mouse button pressed for one frame.
    public static void Tap(int button)
    {
        Input.Press(button);
        Engine.Frame();
        Input.Release(button);
    }

    public static void Room()
    {
        Scenes.DialogueSystem();
        Scenes.StoryManager();
        Scenes.Add<Collider>("Player", null);
    }

    // A trigger box at x on the line the player walks along.
    public static T Trigger<T>(string name, float x) where T : Component
    {
        var trigger = Scenes.Make(name, null, typeof(T), typeof(Collider));
        trigger.transform.position = new Vector3(x, 0, 0);
        trigger.GetComponent<Collider>().isTrigger = true;
        return trigger.GetComponent<T>();
    }

    public static void WalkTo(float x)
    {
        Find("Player").transform.position = new Vector3(x, 0, 0);
        Engine.Frame();
    }

    public static void Buttons(out Button next, out Button yes, out Button no, out GameObject yesNo)
    {
        next = Find("ContinueButton").GetComponent<Button>();
        yes = Find("YES").GetComponent<Button>();
        no = Find("NO").GetComponent<Button>();
        yesNo = Find("YES_NO");
    }
}
