// The host: builds each scene as its scene file would, and plays frames and input from typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // With no argument the Intro scene is built; the screen after its first frame is printed
        // before any command is read.
        Console.WriteLine(Start(args.FirstOrDefault() ?? "Intro"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static string Start(string scene)
    {
        // Indexer assignment replaces an earlier entry, so calling Start again, as every test
        // does, registers the same builders without a duplicate-key error.
        Engine.scenes["Intro"] = () => { new GameObject("intro").AddComponent<introScript>(); Canvas(); };
        // The four menu scenes share one builder: just the uiHandler canvas, with no camera.
        Engine.scenes["Trinket"] = Engine.scenes["Police"] = Engine.scenes["Defeat"] = Engine.scenes["Victory"] = () => Canvas();
        Engine.scenes["Maingame"] = Maingame;
        Engine.scenes["dragAndDropTest"] = () => { Camera(); Sprite(null, "sprite", 0, 0).AddComponent<dragAndDropTest>(); };
        // Invariant culture makes float.TryParse read 12.9 and the screen print 0.25 with a dot on
        // any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Input.held.Clear();
        // LoadScene only records the name; the scene is built at the start of the frame that wait
        // 0 plays.
        SceneManager.LoadScene(scene);
        return Run("wait 0");
    }

    // Every command plays at least one frame, as input is read in one.
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds = 0;
        // The key is the first word plus the word count: mouse 340 300 gives mouse3, and a wrong
        // count or an empty line gives unknown.
        switch (words.FirstOrDefault() + words.Length)
        {
            case "mouse3":
                float.TryParse(words[1], out float x);
                float.TryParse(words[2], out float y);
                Input.mousePosition = new Vector3(x, y, 0);
                break;
            case "down1":
                Input.held.Add("Fire1");
                break;
            case "up1":
                Input.held.Remove("Fire1");
                break;
            case "click2":
                // Find only sees objects whose activeSelf is set, so a button the scene has not
                // shown yet is reported missing.
                Button button = GameObject.Find(words[1])?.GetComponent<Button>();
                if (button == null)
                {
                    return "no shown button " + words[1];
                }
                // Listeners run at once, in the order added; a scene they load is built in the
                // first frame below.
                button.onClick.ForEach(call => call());
                break;
            case "wait2":
                float.TryParse(words[1], out seconds);
                break;
            default:
                return "unknown command";
        }
        // Frames are 1/60 s and their count is seconds times 60, rounded, at least 1: wait 12.9
        // plays 774 frames, wait 0.05 plays 3.
        for (int frame = 0; frame < Math.Max(1, Math.Round(seconds * 60)); frame++)
        {
            Engine.Frame(1f / 60);
        }
        return Screen();
    }

    private static string Screen()
    {
        // Objects are listed in creation order, and one object can give a text, button, sprite and
        // sound line.
        string screen = "scene " + Engine.sceneName;
        foreach (GameObject shown in Engine.Active())
        {
            TextMeshProUGUI text = shown.GetComponent<TextMeshProUGUI>();
            SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
            AudioSource sound = shown.GetComponent<AudioSource>();
            screen += text != null ? "\ntext " + shown.name + ": " + text.text : "";
            screen += shown.GetComponent<Button>() != null ? "\nbutton " + shown.name : "";
            Vector3 at = shown.transform.position;
            screen += sprite != null ? $"\nsprite {shown.name} {sprite.sprite.name} at {at.x:0.00}, {at.y:0.00}" : "";
            screen += shown.GetComponent<Animator>()?.enabled == true ? " animated" : "";
            if (sound?.isPlaying == true)
            {
                screen += "\nsound " + shown.name;
                // Clearing isPlaying means a sound is reported on one screen only, unless Play is
                // called again.
                sound.isPlaying = false;
            }
        }
        return screen;
    }

    private static GameObject Canvas()
    {
        GameObject canvas = new GameObject("Canvas");
        uiHandler ui = canvas.AddComponent<uiHandler>();
        // Each public field declared by uiHandler itself gets a child named after it; Button
        // fields receive the Button, the rest the child GameObject.
        foreach (FieldInfo field in typeof(uiHandler).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            GameObject child = Child(canvas, field.Name, 0, 0);
            bool isButton = field.FieldType == typeof(Button);
            field.SetValue(ui, isButton ? child.AddComponent<Button>() : child);
            // Buttons and textDayEndsInTime start hidden; every other text starts shown.
            child.SetActive(!isButton && field.Name != "textDayEndsInTime");
            if (!isButton)
            {
                child.AddComponent<TextMeshProUGUI>();
            }
        }
        return canvas;
    }

    private static void Maingame()
    {
        Camera();
        GameObject player = Sprite(null, "Player", 0, 0);
        player.tag = "Player";
        player.AddComponent<Collider2D>().radius = 0.3f;
        inputHandler input = player.AddComponent<inputHandler>();
        input.leftFoot = Sprite(player, "leftFoot", -0.2f, 0).AddComponent<Animator>().gameObject;
        input.rightFoot = Sprite(player, "rightFoot", 0.2f, 0).AddComponent<Animator>().gameObject;
        player.AddComponent<theftLogic>().canvasGUI = Canvas();
        Child(null, "spawnerTop", 0, 6.5f).AddComponent<spawnerMovement>();
        Child(null, "spawnerBottom", 0, -5.5f).AddComponent<spawnerMovement>();
        // Copies of the template made by Instantiate are named person(Clone) and enter
        // Engine.objects.
        new GameObject("game").AddComponent<mainGame>().person = Person();
    }

    // The person prefab, not in the scene. People face along y: the steal zone is at the back, the watch zone ahead.
    private static GameObject Person()
    {
        GameObject person = Sprite(null, "person", 0, 0);
        person.AddComponent<personHandler>().rich = new Sprite { name = "rich" };
        // The steal zone also carries the AudioSource that the screen reports as sound stealZone.
        Zone(person, "stealZone", -0.5f, 0.25f).AddComponent<stealZone>().gameObject.AddComponent<AudioSource>();
        Zone(person, "watchZone", 1.5f, 1f).AddComponent<watchZone>();
        // Unload takes the template and its zones out of Engine.objects, so they get no frames,
        // triggers or Find hits, while Instantiate can still copy them.
        Engine.Unload(person);
        return person;
    }

    private static GameObject Zone(GameObject person, string name, float y, float radius)
    {
        Collider2D zone = Child(person, name, 0, y).AddComponent<Collider2D>();
        zone.radius = radius;
        // Zones touch the player when centres are nearer than the radii summed, 0.25 + 0.3 = 0.55
        // for the steal zone.
        zone.isTrigger = true;
        return zone.gameObject;
    }

    private static void Camera()
    {
        Child(null, "Main Camera", 0, 0).AddComponent<UnityEngine.Camera>().gameObject.tag = "MainCamera";
    }

    // Sprites are blank placeholders.
    private static GameObject Sprite(GameObject parent, string name, float x, float y)
    {
        GameObject sprite = Child(parent, name, x, y);
        sprite.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "blank" };
        return sprite;
    }

    private static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent?.transform);
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }
}
