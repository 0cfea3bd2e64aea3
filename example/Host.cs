// The game's start: does Unity's part. It loads the scene, runs the frames, delivers the taps read
// from standard input (a method name and an optional argument a line) and shows the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public static class Host
{
    public static GameManager game;
    public static ItemManager itemManager;
    // Every object of the scene, and the components that take taps.
    public static List<GameObject> objects;
    private static List<MonoBehaviour> components;
    // Names that the game's code reads; the others are the field's name.
    private static Dictionary<string, string> names = new Dictionary<string, string> {
        { "roomObjects[0]", "FloorPanel00" }, { "roomObjects[1]", "FloorPanel01" },
        { "roomObjects[2]", "FloorPanel02" }, { "roomObjects[3]", "FloorPanel03" },
        { "floor02Zoom00[0]", "R02_TV00" },
    };
    private static Dictionary<FieldInfo, object> firstStatics;
    private static Dictionary<string, string> shown;

    static void Main()
    {
        load("PlayerPrefs.txt");
        show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == string.Empty)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            Console.Write(tap(line) ?? string.Empty);
            show();
        }
        // Unity writes PlayerPrefs when the player quits.
        PlayerPrefs.Save();
    }

    // Loads the scene over the PlayerPrefs file and starts it: Awake, Start, then the frames of the
    // first 2 s. Each load is a new start of the app, so statics are as a new process has them.
    public static GameManager load(string prefsPath)
    {
        freshStatics(typeof(Engine), typeof(PlayerPrefs), typeof(SceneManager), typeof(DOTween),
            typeof(Application), typeof(Screen), typeof(AdfurikunUtility), typeof(AdMobManager),
            typeof(GameManager));
        PlayerPrefs.path = prefsPath;
        objects = new List<GameObject>();
        components = new List<MonoBehaviour>();
        shown = new Dictionary<string, string>();
        add(typeof(SoundManager), "SoundManager");
        add(typeof(FadeManager), "FadeManager");
        game = (GameManager)add(typeof(GameManager), "GameManager");
        itemManager = game.ItemManager.GetComponent<ItemManager>();
        foreach (GameObject obj in objects)
        {
            // What the game fades in starts unseen and not taking taps; what it turns on starts off.
            if (Regex.IsMatch(obj.name, "^(floor|R02_TV00|Movie_|FloorPanel04|GameText2|FadeManager)"))
            {
                obj.GetComponent<CanvasGroup>().alpha = 0;
                obj.GetComponent<CanvasGroup>().interactable = false;
                obj.GetComponent<CanvasGroup>().blocksRaycasts = false;
            }
            if (Regex.IsMatch(obj.name, "^(Set_|BackPanel|BlackPanel|Image_Duck00|Image_BinderAlpha|MenuCanvas|FloorPanel0[1235]|itemPanel)"))
            {
                obj.SetActive(false);
            }
            // The blackboard's marble places start empty.
            if (obj.name.StartsWith("Image_Mable"))
            {
                obj.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            }
        }
        find("GameText").GetComponent<Text>().text = "|";
        find("GameText2").GetComponent<Text>().text = "|";
        play();
        return game;
    }

    private static void freshStatics(params Type[] types)
    {
        if (firstStatics == null)
        {
            firstStatics = types.SelectMany(type => type.GetFields(BindingFlags.Static |
                BindingFlags.Public | BindingFlags.NonPublic)).Where(field => !field.IsLiteral)
                .ToDictionary(field => field, field => field.GetValue(null));
        }
        foreach (var first in firstStatics)
        {
            object value = first.Value;
            // A list or singleton is made anew; values are put back.
            if (value != null && !(value is string) && !value.GetType().IsValueType)
            {
                value = Activator.CreateInstance(value.GetType(), true);
            }
            first.Key.SetValue(null, value);
        }
    }

    // A component on an object of its own, its public fields filled as the scene fills them.
    private static Component add(Type type, string name)
    {
        Component component = make(name).AddComponent(type);
        if (component is MonoBehaviour)
        {
            components.Add((MonoBehaviour)component);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                fill(component, field);
            }
        }
        return component;
    }

    // Arrays are long enough for every index that the code uses.
    private static void fill(Component component, FieldInfo field)
    {
        Type type = field.FieldType;
        if (type.IsArray)
        {
            Array array = Array.CreateInstance(type.GetElementType(), field.Name == "roomObjects" ? 4 : 10);
            for (int i = 0; i < array.Length; i++)
            {
                array.SetValue(asset(type.GetElementType(), field.Name + "[" + i + "]"), i);
            }
            field.SetValue(component, array);
        }
        else
        {
            field.SetValue(component, asset(type, field.Name) ?? field.GetValue(component));
        }
    }

    private static object asset(Type type, string name)
    {
        name = names.ContainsKey(name) ? names[name] : name;
        if (type == typeof(Sprite))
        {
            return new Sprite { name = name };
        }
        if (type == typeof(AudioClip))
        {
            return new AudioClip { name = name };
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            return add(type, name);
        }
        if (type != typeof(GameObject))
        {
            return null;
        }
        // The GameObject field ItemManager carries the item bar.
        return name == "ItemManager" ? add(typeof(ItemManager), name).gameObject : make(name);
    }

    // Every object is a UI object.
    private static GameObject make(string name)
    {
        GameObject obj = new GameObject(name);
        obj.AddComponent<RectTransform>();
        obj.AddComponent<CanvasGroup>();
        obj.AddComponent<Image>();
        obj.AddComponent<Text>();
        objects.Add(obj);
        return obj;
    }

    public static GameObject find(string name)
    {
        return objects.First(obj => obj.name == name);
    }

    // Runs frames until all that is under way has played out (a minute at most).
    public static void play()
    {
        for (int frame = 0; frame < 1800 && Engine.busy; frame++)
        {
            Engine.step();
        }
    }

    // Calls the public method of that name on the component that has it, then plays the tap out.
    // Returns null, or the line that says why the tap was not delivered.
    public static string tap(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        MonoBehaviour component = components.FirstOrDefault(c => c.GetType().GetMethod(words[0],
            BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (component == null)
        {
            return "no tap named " + words[0] + "\n";
        }
        MethodInfo method = component.GetType().GetMethod(words[0]);
        object[] args = arguments(method.GetParameters(), words.Skip(1).ToArray());
        try
        {
            method.Invoke(component, args ?? throw new ArgumentException());
        }
        catch (Exception e) when (e is ArgumentException || e.InnerException is IndexOutOfRangeException)
        {
            return "bad argument: " + line.Trim() + "\n";
        }
        play();
        return null;
    }

    // An int or a string for each parameter, or null where they do not fit.
    private static object[] arguments(ParameterInfo[] parameters, string[] words)
    {
        if (parameters.Length != words.Length)
        {
            return null;
        }
        object[] args = new object[words.Length];
        for (int i = 0; i < words.Length; i++)
        {
            int number;
            if (parameters[i].ParameterType == typeof(string))
            {
                args[i] = words[i];
            }
            else if (parameters[i].ParameterType == typeof(int) && int.TryParse(words[i], out number))
            {
                args[i] = number;
            }
            else
            {
                return null;
            }
        }
        return args;
    }

    // What a person sees, by part: each object in view (active and not clear), the item bar and
    // view, the banners and ads requested, the music, the hint count and the scene once one loads.
    private static Dictionary<string, string> screen()
    {
        Dictionary<string, string> parts = new Dictionary<string, string>();
        foreach (GameObject obj in objects)
        {
            if (obj.activeSelf && obj.GetComponent<CanvasGroup>().alpha > 0)
            {
                Image image = obj.GetComponent<Image>();
                string text = obj.GetComponent<Text>().text;
                float turn = obj.transform.eulerAngles.z;
                parts[obj.name] = obj.name + (image.sprite != null ? " sprite " + image.sprite.name : "") +
                    (text != "" ? " text \"" + text + "\"" : "") + (image.color.a < 1 ? " alpha " + image.color.a : "") +
                    (turn != 0 ? " turned " + turn : "");
            }
        }
        parts["bar"] = "item bar:" + string.Concat(itemManager.itemList.Select(item =>
            item == itemManager.getSelectItemName() ? " [" + item + "]" : " " + item));
        parts["view"] = "item view: " + (itemManager.itemPanel.activeSelf ? itemManager.panelItemName : "closed");
        List<AdfurikunUtility.Banner> banners = AdfurikunUtility.instance.banners;
        for (int i = 0; i < banners.Count; i++)
        {
            parts["banner" + i] = string.Format("banner {0} {1} at {2:0.#},{3:0.#} size {4:0.#}x{5:0.#}", i,
                banners[i].shown ? "shown" : "hidden", banners[i].x, banners[i].y, banners[i].width, banners[i].height);
        }
        parts["music"] = "music " + (SoundManager.Instance.bgmSource.isPlaying ? "playing" : "stopped");
        parts["hint"] = "hint " + game.hintManager.hintCt;
        parts["ads"] = "ads requested: " + string.Join(", ", AdMobManager.Instance.requested);
        if (SceneManager.GetActiveScene().name != null)
        {
            parts["scene"] = "scene " + SceneManager.GetActiveScene().name;
        }
        return parts;
    }

    // Prints what changed since the screen was last shown (the first time, all of it) and the
    // sounds played meanwhile.
    private static void show()
    {
        Dictionary<string, string> parts = screen();
        foreach (string key in shown.Keys.Except(parts.Keys).ToList())
        {
            Console.WriteLine("- " + key);
            shown.Remove(key);
        }
        foreach (var part in parts.Where(part => !shown.ContainsKey(part.Key) || shown[part.Key] != part.Value))
        {
            Console.WriteLine((shown.ContainsKey(part.Key) ? "~ " : "+ ") + part.Value);
            shown[part.Key] = part.Value;
        }
        foreach (AudioSource source in new[] { SoundManager.Instance.audioSource, SoundManager.Instance.bgmSource })
        {
            foreach (AudioClip clip in source.played)
            {
                Console.WriteLine("sound " + clip.name);
            }
            source.played.Clear();
        }
    }
}
