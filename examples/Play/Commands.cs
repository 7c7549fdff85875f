// The game's start doing the engine's part: a typed command stands for what a player does on the
// device (a finger's swipe, a button press) or for a look at the screen; frames are played at 60 a
// second between commands.
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Commands
{
    const float FrameTime = 1f / 60f;
    const float SwipeLength = 200f;
    static readonly Vector2 ScreenCenter = new Vector2(540, 960);
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    /// <summary>
    /// The PlayerPrefs keys the game uses (PlayerPrefs has no list of its keys).
    /// </summary>
    static readonly string[] Keys =
    {
        "playerIndex", "rocketIndex", "hoverIndex", "weaponIndex", "SavedCoins", "SavedGems", "BestScore",
        "isGift", "deathHappened", "specialHover1Bought", "specialHover2Bought", "specialRocket1Bought",
        "specialRocket2Bought", "specialweapon1Bought", "specialweapon2Bought", "powerupLengthCounterRocket",
        "powerupLengthCounterHover", "powerupLengthCounterMagnet", "powerupLengthCounter2xMul",
        "specialPlayer1Bought", "specialPlayer2Bought", "specialPlayer3Bought", "specialPlayer4Bought",
        "specialPlayer5Bought", "specialPlayer6Bought", "specialPlayer7Bought", "specialPlayer8Bought",
        "specialPlayer9Bought", "specialPlayer10Bought",
    };

    /// <summary>
    /// Runs one typed line: wait SECONDS | swipe left|right|up|down | click Class.Method [ARG] |
    /// press NAME [N] | scene NAME | show NAME | prefs. Any command but wait plays one frame after it.
    /// </summary>
    public static void Run(string line)
    {
        line = line.Trim();
        if (line.Length == 0)
        {
            return;
        }
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        Action<string> action = null;
        switch (command)
        {
            case "click": action = Click; break;
            case "press": action = Press; break;
            case "scene": action = LoadScene; break;
            case "show": action = Show; break;
        }
        float seconds;
        if (command == "wait" && float.TryParse(rest, NumberStyles.Float, Invariant, out seconds) && seconds >= 0)
        {
            Host.Run(seconds);
        }
        else if (command == "swipe" && Swipe(rest))
        {
            // Swipe played its frames.
        }
        else if (command == "prefs" && rest.Length == 0)
        {
            Prefs();
            Host.Frame(FrameTime);
        }
        else if (action != null && rest.Length > 0)
        {
            Safely(() => action(rest));
            Host.Frame(FrameTime);
        }
        else
        {
            Console.WriteLine("unknown command: " + line);
        }
    }

    static void LoadScene(string name)
    {
        if (Array.IndexOf(Scenes.Build, name) < 0)
        {
            Console.WriteLine("scene: " + name + " is not in the build list (" + string.Join(", ", Scenes.Build) + ")");
            return;
        }
        SceneManager.LoadScene(name);
    }

    static void Prefs()
    {
        foreach (string key in Keys)
        {
            if (PlayerPrefs.HasKey(key))
            {
                Console.WriteLine(key + "=" + PlayerPrefs.GetInt(key));
            }
        }
    }

    /// <summary>A finger's drag of 200 pixels from the middle of the screen: three frames.</summary>
    static bool Swipe(string direction)
    {
        Vector2 delta;
        switch (direction)
        {
            case "left": delta = new Vector2(-SwipeLength, 0); break;
            case "right": delta = new Vector2(SwipeLength, 0); break;
            case "up": delta = new Vector2(0, SwipeLength); break;
            case "down": delta = new Vector2(0, -SwipeLength); break;
            default: return false;
        }
        Input.SetPointer(ScreenCenter, true);
        Host.Frame(FrameTime);
        Input.SetPointer(ScreenCenter + delta, true);
        Host.Frame(FrameTime);
        Input.SetPointer(ScreenCenter + delta, false);
        Host.Frame(FrameTime);
        return true;
    }

    /// <summary>
    /// What a UI button wired to Class.Method does: calls it on the first active object holding an
    /// enabled Class, with ARG read as the parameter's type (a number, a bool, or an object's name).
    /// </summary>
    static void Click(string text)
    {
        int space = text.IndexOf(' ');
        string target = space < 0 ? text : text.Substring(0, space);
        string arg = space < 0 ? null : text.Substring(space + 1).Trim();
        int dot = target.LastIndexOf('.');
        Type type = dot > 0 ? typeof(GameManager).Assembly.GetType(target.Substring(0, dot)) : null;
        if (type == null || !typeof(Component).IsAssignableFrom(type))
        {
            Console.WriteLine("click: no game class " + (dot > 0 ? target.Substring(0, dot) : target));
            return;
        }
        string name = target.Substring(dot + 1);
        if (PaidOnly(type, name))
        {
            Console.WriteLine("click: " + target + " comes only with a paid purchase (IAPManager.ProcessPurchase)");
            return;
        }
        MethodInfo method = null;
        int arity = arg == null ? 0 : 1;
        foreach (MethodInfo candidate in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
        {
            if (candidate.Name == name && candidate.GetParameters().Length == arity)
            {
                method = candidate;
            }
        }
        if (method == null)
        {
            Console.WriteLine("click: no public method " + type.Name + "." + name + " with " + arity + " parameter(s)");
            return;
        }
        object holder = null;
        if (!method.IsStatic)
        {
            MethodInfo find = typeof(Object).GetMethod("FindObjectOfType", Type.EmptyTypes);
            holder = find.MakeGenericMethod(type).Invoke(null, null);
            if (holder == null)
            {
                Console.WriteLine("click: no active " + type.Name);
                return;
            }
        }
        object[] args = new object[arity];
        if (arity == 1 && !TryConvert(arg, method.GetParameters()[0].ParameterType, out args[0]))
        {
            Console.WriteLine("click: can't read " + arg + " as a " + method.GetParameters()[0].ParameterType.Name);
            return;
        }
        try
        {
            method.Invoke(holder, args);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    /// <summary>
    /// What a purchase grants: the game reaches it only from IAPManager.ProcessPurchase, once the
    /// store says the purchase was paid, so a click does not.
    /// </summary>
    static bool PaidOnly(Type type, string name)
    {
        if (type == typeof(GameManager))
        {
            return name.StartsWith("buy", StringComparison.Ordinal) || name.StartsWith("UpGrade", StringComparison.Ordinal)
                || name == "ReliveCountDown";
        }
        if (type == typeof(PlayerSelection))
        {
            return name.StartsWith("specialPlayer", StringComparison.Ordinal);
        }
        return type == typeof(IAPManager) && name == "TestUnlockButton";
    }

    /// <summary>
    /// A number or a bool as such; a GameObject or Transform by its name, as an Inspector reference
    /// may name a hidden object too.
    /// </summary>
    static bool TryConvert(string arg, Type type, out object value)
    {
        int i;
        float f;
        bool b;
        value = null;
        if (type == typeof(int) && int.TryParse(arg, NumberStyles.Integer, Invariant, out i)) value = i;
        else if (type == typeof(float) && float.TryParse(arg, NumberStyles.Float, Invariant, out f)) value = f;
        else if (type == typeof(bool) && bool.TryParse(arg, out b)) value = b;
        else if (type == typeof(string)) value = arg;
        else if (type == typeof(GameObject)) value = Named(arg);
        else if (type == typeof(Transform) && Named(arg) != null) value = Named(arg).transform;
        return value != null;
    }

    /// <summary>The Button on NAME, or with N the Nth Button (from 0) among its children.</summary>
    static void Press(string text)
    {
        string name = text;
        int index = -1;
        int space = text.LastIndexOf(' ');
        if (space > 0 && int.TryParse(text.Substring(space + 1), NumberStyles.Integer, Invariant, out index))
        {
            name = text.Substring(0, space);
        }
        else
        {
            index = -1;
        }
        GameObject holder = GameObject.Find(name);
        if (holder == null)
        {
            Console.WriteLine("press: no active object named " + name);
            return;
        }
        Button button;
        if (index < 0)
        {
            button = holder.GetComponent<Button>();
        }
        else
        {
            Button[] buttons = holder.GetComponentsInChildren<Button>();
            button = index < buttons.Length ? buttons[index] : null;
        }
        if (button == null)
        {
            Console.WriteLine("press: no button " + text);
            return;
        }
        button.onClick.Invoke();
    }

    /// <summary>Prints the object's active state, position, and its Text, Image fill or Slider value.</summary>
    static void Show(string name)
    {
        GameObject found = Named(name);
        if (found == null)
        {
            Console.WriteLine("show: no object named " + name);
            return;
        }
        Vector3 p = found.transform.position;
        string line = string.Format(Invariant, "{0} active={1} position=({2:0.00}, {3:0.00}, {4:0.00})",
            name, found.activeInHierarchy, p.x, p.y, p.z);
        Text text = found.GetComponent<Text>();
        if (text != null) line += " text=" + text.text;
        Image image = found.GetComponent<Image>();
        if (image != null) line += string.Format(Invariant, " fill={0:0.00}", image.fillAmount);
        Slider slider = found.GetComponent<Slider>();
        if (slider != null) line += string.Format(Invariant, " value={0:0.00}", slider.value);
        Console.WriteLine(line);
    }

    /// <summary>The object of the loaded scenes with that name, an active one first, or null.</summary>
    static GameObject Named(string name)
    {
        GameObject found = null;
        foreach (GameObject go in Host.AllObjects)
        {
            if (go.name == name && (found == null || (!found.activeInHierarchy && go.activeInHierarchy)))
            {
                found = go;
            }
        }
        return found;
    }

    /// <summary>An exception is printed and kept, and the game goes on, as in Unity.</summary>
    static void Safely(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
            Host.Exceptions.Add(e);
        }
    }
}
