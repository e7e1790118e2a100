// The host's part: what Unity does for a player. It lists the build's scenes, builds their objects
// with the scripts of src/ wired as the scenes wire them, runs frames and clicks.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.scenes = new() { ("Menu", Menu), ("Scene1", Scene1), ("Scene2", () => { }) };
    }

    public static GameObject Make(string name, GameObject parent, params Type[] parts)
    {
        var made = new GameObject(name, parts);
        made.transform.parent = parent?.transform;
        return made;
    }

    public static T Add<T>(string name, GameObject parent) => Make(name, parent, typeof(T)).GetComponent<T>();

    public static T UI<T>(string name, GameObject parent) => Make(name, parent, typeof(RectTransform), typeof(T)).GetComponent<T>();

    // An EventTrigger entry, as a scene wires a click or a pointer-down on the object.
    public static void OnPointer(GameObject target, UnityAction<BaseEventData> call, EventTriggerType type = EventTriggerType.PointerClick)
    {
        var trigger = target.GetComponent<EventTrigger>() ?? target.AddComponent<EventTrigger>();
        var entry = new EventTrigger.Entry { eventID = type };
        entry.callback.AddListener(call);
        trigger.triggers.Add(entry);
    }

    public static void Menu()
    {
        var game = Add<ControlGame>("ControlGame", null);
        Add<Button>("Start", null).onClick.AddListener(game.StartGame);
        Add<Button>("Quit", null).onClick.AddListener(game.Quit);
    }

    public static void Scene1()
    {
        DialogueSystem();
        StoryManager();
        Add<StartStory>("StartStory", null);
        Add<ToNextScene>("ToNextScene", null);
        Story("Story", null, "Mother: Wake up, the bus leaves at seven.", "Me: Five more minutes...",
            "Mother: Now. And take your diary.", "Me: Fine, I'm up.", "Mother: Your breakfast is cold.",
            "Me: I'll eat at school.", "Mother: Be careful on the old road.");
    }

    // /dialoguesystem: the dialoguemanager (with destorycontrol) and its Canvas, with the dialogue box,
    // Continue and the YES/NO panel.
    public static dialoguemanager DialogueSystem()
    {
        var system = Make("dialoguesystem", null);
        var manager = Add<dialoguemanager>("dialoguemanager", system);
        manager.gameObject.AddComponent<destorycontrol>();
        manager.canvas = Make("Canvas", system);
        var box = Make("dialoguebox", manager.canvas);
        manager.nameText = Add<Text>("Name", box);
        manager.dialogueText = Add<Text>("Dialogue", box);
        Add<Button>("ContinueButton", box).onClick.AddListener(manager.DisplayNextStence);
        var yesNo = Make("YES_NO", manager.canvas);
        Add<Button>("YES", yesNo);
        Add<Button>("NO", yesNo);
        yesNo.SetActive(false);
        manager.canvas.SetActive(false);
        return manager;
    }

    public static StoryManager StoryManager()
    {
        var manager = Add<StoryManager>("StoryManager", null);
        manager.audio = manager.gameObject.AddComponent<AudioSource>();
        return manager;
    }

    public static NPC Speaker(string name, GameObject parent, params string[] sentences)
    {
        var speaker = Add<NPC>(name, parent);
        speaker.dialouge = new Dialogue { name = name, sentences = sentences };
        speaker.yesno = GameObject.Find("/dialoguesystem/Canvas/YES_NO");
        return speaker;
    }

    // A story whose children speak in turn, one "speaker: sentence" each, with a portrait under the
    // image canvas that the same speaker keeps while speaking on.
    public static StoryControl Story(string name, GameObject parent, params string[] lines)
    {
        var story = Add<StoryControl>(name, parent);
        story.imageCanvas = GameObject.Find("ImageCanvas") ?? Make("ImageCanvas", null);
        Image portrait = null;
        foreach (var line in lines)
        {
            var parts = line.Split(": ");
            if (portrait?.name != parts[0]) portrait = UI<Image>(parts[0], story.imageCanvas);
            Speaker(parts[0], story.gameObject, parts[1]).image = portrait;
        }
        return story;
    }

    // /QTESystem: the QTEManager and, under QTECanvas, the button, slider and mouse events.
    public static QTEManager QTESystem()
    {
        var system = Make("QTESystem", null);
        var manager = Add<QTEManager>("QTEManager", system);
        var canvas = Make("QTECanvas", system);
        manager.success = UI<Image>("Success", canvas);
        manager.fail = UI<Image>("Fail", canvas);
        var button = Qte<QTEButton, Button>(manager);
        button.interactor = UI<Button>("Button", button.gameObject);
        OnPointer(button.interactor.gameObject, data => button.OnPointerDown(), EventTriggerType.PointerDown);
        var slider = Qte<QTESlider, Slider>(manager);
        slider.interactor = UI<Slider>("Slider", slider.gameObject);
        var mouse = Qte<QTEMouse, Input>(manager);
        mouse.mouseLeftImage = UI<Image>("Left", mouse.gameObject);
        mouse.mouseRightImage = UI<Image>("Right", mouse.gameObject);
        return manager;
    }

    static Q Qte<Q, I>(QTEManager manager) where Q : QTESys<I>
    {
        var qte = UI<Q>(typeof(Q).Name, GameObject.Find("/QTESystem/QTECanvas"));
        qte.counter = UI<Image>("Counter", qte.gameObject);
        qte.success = manager.success;
        qte.fail = manager.fail;
        return qte;
    }
}

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        Console.WriteLine("Menu: Start");
        GameObject.Find("Start").GetComponent<Button>().onClick.Invoke();
        Talk(() => SceneManager.GetActiveScene().buildIndex == 1, Console.WriteLine);
        Console.WriteLine("Loaded scene " + SceneManager.GetActiveScene().buildIndex + ": " + SceneManager.GetActiveScene().name);
    }

    // Runs frames while going holds (at most 5000), clicking Continue, where it shows, whenever a
    // sentence shows, after handing "name: sentence" to shown.
    public static void Talk(Func<bool> going, Action<string> shown = null)
    {
        Engine.Frame();
        for (int frame = 0; frame < 5000 && going(); frame++)
        {
            var manager = GameObject.Find("dialoguemanager").GetComponent<dialoguemanager>();
            var next = GameObject.Find("ContinueButton");
            if (manager.Ondialogue && next.activeInHierarchy)
            {
                shown?.Invoke(Shown(manager));
                next.GetComponent<Button>().onClick.Invoke();
            }
            Engine.Frame();
        }
    }

    // What the dialogue box shows, as "name: sentence".
    public static string Shown(dialoguemanager manager) => manager.nameText.text + ": " + manager.dialogueText.text;
}
