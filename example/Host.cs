/*
 * Drives the game from typed lines in place of touches. The constructor registers three scene
 * builders with Engine and loads the first. Each Run call parses one line and turns it into a
 * button click, pointer press, slider change, trigger enter or exit, key press, wait or report,
 * then steps the frame loop so the action plays out. Click and Slide look up the callbacks that
 * the scene builders stored in clicks and slides, keyed by the GameObject they made, and Find is
 * how typed names reach objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine player's part: registers the three scenes, runs the player loop and turns typed lines
/// into what a player's touch would do. All that happens after that is the scripts' doing.
/// </summary>
public partial class Host
{
    /// <summary>
    /// On Click callbacks keyed by button object. Button() fills it while a scene is built and
    /// NewScene clears it, and a button built with a null callback gets no entry.
    /// </summary>
    readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();
    /// <summary>
    /// Slider callbacks keyed by slider object. Slide stores the new value before it calls the
    /// entry, so the callback runs with the value already in place.
    /// </summary>
    readonly Dictionary<GameObject, Action> slides = new Dictionary<GameObject, Action>();
    /// <summary>
    /// The gameplay scene's level roots, Level0 to Level10, kept only so Show can list the active
    /// ones.
    /// </summary>
    readonly List<GameObject> levelRoots = new List<GameObject>();

    public Host()
    {
        // The engine is reset before anything is registered. Scene 0 is then loaded and stepped
        // once, so the splash has run before the first typed line.
        Engine.Reset();
        // These are set on the ad service's shared instance before any scene exists, and no scene
        // builder touches them.
        ConsoliAds.Instance.rateUsURL = "market://details?id=com.example.survival";
        ConsoliAds.Instance.moreFunURL = "market://search?q=pub:Example";
        Engine.Register(0, "Splash", BuildSplash);
        Engine.Register(1, "Main_Menu", BuildMenu);
        Engine.Register(2, "Level1", BuildGameplay);
        Engine.Load(0);
        Step();
    }

    /// <summary>One frame, and one more after a scene load so that its objects get Start.</summary>
    void Step()
    {
        // A change in the load count across the frame is how a load during that frame is seen.
        // Only one extra frame runs, so a load that happens inside that extra frame gets no
        // further frame here.
        int loads = Engine.loads;
        Engine.Frame();
        if (Engine.loads != loads)
            Engine.Frame();
    }

    public void Run(string line)
    {
        // Splitting on spaces and tabs with empty entries dropped turns "click   Play" into two
        // words, and a blank line into none, which is ignored. A missing argument throws, and
        // Main's loop reports that as a bad line.
        string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
            return;
        switch (w[0])
        {
            case "click": Click(w[1]); break;
            case "down":
            case "up": Point(w[0] == "down", w[1]); break;
            // The value is parsed with the invariant culture, so "slide MusicVolume 0.5" takes a
            // dot as the decimal mark whatever the machine's culture.
            case "slide": Slide(w[1], float.Parse(w[2], CultureInfo.InvariantCulture)); break;
            case "enter":
            case "exit": Touch(w[0] == "enter", w[1], w.Length > 2 ? w[2] : null); break;
            // The key must be spelled as a KeyCode member name, such as Escape, because Enum.Parse
            // here is case-sensitive.
            case "key": Engine.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
            case "wait":
                // Seconds become a whole number of steps by rounding, so a value under half a
                // step, or a negative one, runs no frame. Each Step can run two frames when a
                // scene loads.
                for (int i = (int)Math.Round(double.Parse(w[1], CultureInfo.InvariantCulture) / Engine.Step); i > 0; i--)
                    Step();
                return;
            case "show":
                if (w.Length > 1)
                    ShowObject(w[1]);
                else
                    Show();
                return;
            default:
                Console.WriteLine("unknown line: " + line);
                return;
        }
        // Only the input actions reach this Step, because wait, show and unknown lines returned
        // earlier. A report therefore never advances time, and each action gets one frame to take
        // effect.
        Step();
    }

    /// <summary>The first active object of that name, parents before children.</summary>
    public static GameObject Find(string name)
    {
        return Engine.All().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
    }

    /// <summary>A press reaches its method only while the button is active and interactable.</summary>
    bool Pressable(GameObject go, string name)
    {
        // A missing object fails first. An object with no Button component passes, so down and up
        // also work on any active object that has pointer handlers.
        if (go == null)
            Console.WriteLine("no active " + name);
        else if (go.GetComponent<Button>() != null && !go.GetComponent<Button>().interactable)
            Console.WriteLine(name + " is locked");
        else
            return true;
        return false;
    }

    void Click(string name)
    {
        GameObject go = Find(name);
        Action action;
        if (!Pressable(go, name))
            return;
        // The lookup is by object, not name, so buttons that share a name in different panels keep
        // their own actions. The one pressed is whichever Find returns.
        if (!clicks.TryGetValue(go, out action))
            Console.WriteLine(name + " does nothing here");
        else
            Invoke(action);
    }

    void Point(bool down, string name)
    {
        GameObject go = Find(name);
        if (!Pressable(go, name))
            return;
        // Every component is checked, so each pointer handler on the object gets the event, with a
        // new empty PointerEventData. Each call is wrapped by Invoke, so one handler throwing does
        // not stop the rest.
        foreach (Component c in go.GetComponents<Component>())
        {
            if (down && c is IPointerDownHandler)
                Invoke(() => ((IPointerDownHandler)c).OnPointerDown(new PointerEventData()));
            if (!down && c is IPointerUpHandler)
                Invoke(() => ((IPointerUpHandler)c).OnPointerUp(new PointerEventData()));
        }
    }

    void Slide(string name, float value)
    {
        GameObject go = Find(name);
        if (go == null || go.GetComponent<Slider>() == null)
        {
            Console.WriteLine("no active slider " + name);
            return;
        }
        go.GetComponent<Slider>().value = value;
        Invoke(slides[go]);
    }

    /// <summary>The player, unless another object is named, walks into the zone.</summary>
    void Touch(bool enter, string zoneName, string objectName)
    {
        GameObject zone = Find(zoneName);
        // With no object named, the player is found by its tag, not by its name.
        GameObject other = objectName != null ? Find(objectName) : GameObject.FindGameObjectWithTag("Player");
        if (zone == null || other == null)
        {
            Console.WriteLine("no active " + (zone == null ? zoneName : objectName ?? "player"));
            return;
        }
        // Only an entering player is moved onto the zone's position. A named object, or any exit,
        // keeps its place.
        if (enter && objectName == null)
            other.transform.position = zone.transform.position;
        // Engine.Enter and Engine.Exit report false when the two objects have no trigger between
        // them.
        if (!(enter ? Engine.Enter(zone, other) : Engine.Exit(zone, other)))
            Console.WriteLine("no trigger between " + zone.name + " and " + other.name);
    }

    /// <summary>As the event system does, an exception in a handler is printed and play goes on.</summary>
    static void Invoke(Action action)
    {
        try { action(); }
        catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
    }

    void Show()
    {
        Console.WriteLine("scene " + Engine.sceneIndex + " " + Engine.sceneName + ", time " + Time.time.ToString("F2") + " s, timeScale " + Time.timeScale);
        List<GameObject> active = Engine.All().Where(go => go.activeInHierarchy).ToList();
        // Levels are listed from levelRoots, so this line is empty outside the gameplay scene.
        Console.WriteLine("level: " + string.Join(", ", levelRoots.Where(go => go.activeInHierarchy).Select(go => go.name)));
        // Panels are active objects directly under an object whose name ends in Canvas and that
        // carry no Behaviour component, such as MainMenu under MenuCanvas.
        Console.WriteLine("panels: " + string.Join(", ", active.Where(go => go.transform.parent != null && go.transform.parent.name.EndsWith("Canvas") && go.GetComponent<Behaviour>() == null).Select(go => go.name)));
        Console.WriteLine("buttons: " + string.Join(", ", active.Where(go => go.GetComponent<Button>() != null).Select(go => go.name + (go.GetComponent<Button>().interactable ? "" : " (locked)"))));
        foreach (GameObject go in active)
        {
            // Empty texts are skipped, but every active Image is printed as a bar, icons included.
            if (go.GetComponent<Text>() != null && go.GetComponent<Text>().text != "")
                Console.WriteLine("text " + go.name + ": " + go.GetComponent<Text>().text);
            if (go.GetComponent<Image>() != null)
                Console.WriteLine("bar " + go.name + ": " + go.GetComponent<Image>().fillAmount.ToString("F2"));
        }
        Console.WriteLine("prefs: " + string.Join(", ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)));
    }

    void ShowObject(string name)
    {
        // An active match wins. Otherwise the first object of that name is used even when
        // inactive, so hidden panels and levels can still be inspected.
        GameObject go = Find(name) ?? Engine.All().FirstOrDefault(o => o.name == name);
        if (go == null)
        {
            Console.WriteLine("no " + name);
            return;
        }
        Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + go.transform.position + ", angles " + go.transform.eulerAngles);
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Text)
                Console.WriteLine("  text: " + ((Text)c).text);
            if (c is Image)
                Console.WriteLine("  fill: " + ((Image)c).fillAmount.ToString("F2"));
            if (c is Slider)
                Console.WriteLine("  value: " + ((Slider)c).value.ToString("F2"));
            if (c is Animation)
                Console.WriteLine("  clip: " + ((Animation)c).lastPlayed);
            if (c is Animator)
                Console.WriteLine("  animator: " + ((Animator)c).runtimeAnimatorController + " " + string.Join(", ", ((Animator)c).parameters.Select(p => p.Key + "=" + p.Value)));
            if (c is AudioSource)
                Console.WriteLine("  audio: " + ((AudioSource)c).clip + (((AudioSource)c).isPlaying ? " playing" : " stopped") + " at " + ((AudioSource)c).volume.ToString("F2"));
            if (c is CharacterHealth)
                Console.WriteLine("  health: " + ((CharacterHealth)c).CurrentHealth);
            // Each disabled behaviour is listed by its type name.
            if (c is Behaviour && !((Behaviour)c).enabled)
                Console.WriteLine("  off: " + c.GetType().Name);
        }
    }
}
