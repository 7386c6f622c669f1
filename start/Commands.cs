/*
 * Turns one typed line into an action on the running scenes and a printed answer. Execute splits
 * the line on whitespace and dispatches on its first word. For call, a type is resolved by name,
 * optionally a component on an object found by path; then a public method is picked by name and
 * argument count, and each argument's text is converted to its parameter's type before the method
 * is invoked. Find walks a slash path down from a root object and is the first step of call, type,
 * tap and show. Any exception thrown while a command runs comes back as a line of text, so one bad
 * command does not end the session.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands that play the user's part: call (a button's OnClick), type (typing or
/// dragging into a node), tap (a click on a sprite), show (what the screen shows), wait and quit.
/// </summary>
public static class Commands
{
    /// <summary>Runs one command line and returns what it prints; "wait" and "quit" are the caller's.</summary>
    public static string Execute(string line)
    {
        // With null separators and RemoveEmptyEntries the line splits on any run of whitespace, so
        // tabs or doubled spaces give the same words as single spaces.
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        try
        {
            switch (words[0])
            {
                case "call": return Call(words);
                // Every word after the path is rejoined with single spaces, so "type a/b hello
                // world" sets the value "hello world".
                case "type": return Type(words[1], string.Join(" ", words.Skip(2)));
                case "tap": return Tap(words[1]);
                case "show": return Show(words[1]);
                // Program handles quit and a wait that has seconds before calling here, so a bare
                // "wait" and any unknown word get this usage line.
                default: return "commands: call <object> <Component> <Method> [args], type <path> <value>, tap <path>, show <path>, wait <seconds>, quit";
            }
        }
        catch (IndexOutOfRangeException)
        {
            // A command with too few words, such as "tap" alone, indexes past the end of words and
            // is reported here instead of failing.
            return "missing arguments: " + line;
        }
        catch (Exception e)
        {
            // An exception thrown inside a method run through MethodInfo.Invoke arrives wrapped in
            // TargetInvocationException, so the inner exception's message is the one shown.
            return "error: " + (e is TargetInvocationException ? e.InnerException : e).Message;
        }
    }

    private static string Call(string[] words)
    {
        // The words are: call, an object path or "-", a type name, a method name, then its
        // arguments.
        string methodName = words[3];
        // The store answers unpaid here: only a test's own call reaches the purchase grant, and the
        // store's records (prefs) and the player's data change only through the game.
        if (methodName == "BuySuccess" || methodName == "RemoveAD") return "refused: the store answers unpaid here";
        // Because && binds tighter than ||, this refuses every static GameData call, and every
        // static PlayerPrefs call except names starting with Get and HasKey.
        if (words[1] == "-" && (words[2] == "GameData" || words[2] == "PlayerPrefs" && !methodName.StartsWith("Get") && methodName != "HasKey"))
            return "refused: prefs and saved data change only through the game";
        // The name is tried first as a full type name in the game's assembly, then as a short name
        // among the types of Engine's assembly.
        Type type = typeof(GameLogic).Assembly.GetType(words[2]) ?? typeof(Engine).Assembly.GetTypes().FirstOrDefault(t => t.Name == words[2]);
        if (type == null) return "no component " + words[2];
        object target = null;
        if (words[1] != "-")
        {
            GameObject go = Find(words[1]);
            if (go == null) return "no object " + words[1];
            target = go.GetComponent(type);
            if (target == null) return "no " + words[2] + " on " + words[1];
        }
        string[] args = words.Skip(4).ToArray();
        // With an object both instance and static methods match, while "-" allows only static
        // ones, so an instance method called with "-" is reported missing.
        BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.Static);
        // An exact argument count wins; otherwise a method with one string parameter is used and
        // takes every argument.
        MethodInfo method = type.GetMethods(flags).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length)
            ?? type.GetMethods(flags).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(string));
        if (method == null) return "no method " + methodName + " with " + args.Length + " arguments on " + words[2];
        ParameterInfo[] ps = method.GetParameters();
        // In the fallback case the arguments are joined: "a b c" for a one-string method becomes
        // the single argument "a b c".
        if (ps.Length == 1 && args.Length != 1) args = new[] { string.Join(" ", args) };
        object[] values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++) values[i] = Convert(args[i], ps[i].ParameterType);
        // A static method gets a null target even when an object was named.
        object result = method.Invoke(method.IsStatic ? null : target, values);
        return method.ReturnType == typeof(void) ? "ok" : "=> " + result;
    }

    private static object Convert(string arg, Type type)
    {
        // "@path" passes an object: the GameObject itself, or its component of the parameter's
        // type.
        if (arg.StartsWith("@"))
        {
            GameObject go = Find(arg.Substring(1));
            if (go == null) throw new ArgumentException("no object " + arg.Substring(1));
            if (type == typeof(GameObject)) return go;
            // As GetComponent<T>: a missing engine component (a Text, say) is added blank.
            return typeof(GameObject).GetMethod("GetComponent", System.Type.EmptyTypes).MakeGenericMethod(type).Invoke(go, null);
        }
        // Invariant culture makes "1.5" parse the same under any locale; text that cannot convert
        // throws, and Execute reports it.
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    /// <summary>The node at path, active or not, where a segment "name#n" is the n-th (from 0) child so named, as list rows all are "child(Clone)".</summary>
    public static GameObject Find(string path)
    {
        // The first segment names a root object, and each later segment steps into a child; the
        // loop stops once a step finds nothing.
        string[] parts = path.Split('/');
        GameObject go = Engine.Root(parts[0]);
        for (int i = 1; go != null && i < parts.Length; i++)
        {
            string[] nameIndex = parts[i].Split('#');
            // A plain segment uses transform.Find, while "grid/child#2" skips two children named
            // "child" and takes the third, giving null if there are fewer.
            go = nameIndex.Length == 1 ? go.transform.Find(parts[i]).gameObject
                : go.transform.Cast<Transform>().Where(c => c.name == nameIndex[0]).Skip(int.Parse(nameIndex[1])).Select(c => c.gameObject).FirstOrDefault();
        }
        return go;
    }

    private static string Type(string path, string value)
    {
        GameObject go = Find(path);
        if (go == null) return "no object " + path;
        // A Slider takes a number, an InputField takes text, and any other node's Text component
        // is set.
        if (go.TryGetComponent(out Slider slider)) slider.value = float.Parse(value, CultureInfo.InvariantCulture);
        else if (go.TryGetComponent(out InputField input))
        {
            input.text = value;
            // The field's child "Text" label is set too, so the text that show prints matches the
            // typed value.
            go.transform.Find("Text").GetComponent<Text>().text = value;
        }
        else go.GetComponent<Text>().text = value;
        return "ok";
    }

    private static string Tap(string path)
    {
        GameObject go = Find(path);
        if (go == null) return "no object " + path;
        // The mouse button is marked as pressed, then the down and up messages follow in a click's
        // order.
        Input.SetMouseButtonDown();
        go.SendMessage("OnMouseDown");
        go.SendMessage("OnMouseUp");
        return "ok";
    }

    private static string Show(string path)
    {
        GameObject go = Find(path);
        if (go == null) return "no object " + path;
        StringBuilder sb = new StringBuilder();
        Print(go.transform, 0, sb);
        return sb.ToString().TrimEnd();
    }

    private static void Print(Transform t, int depth, StringBuilder sb)
    {
        // Each level of depth indents the line by two spaces.
        sb.Append(new string(' ', depth * 2)).Append(t.name);
        // Only the starting node can show "(inactive)", because children are printed only when
        // active.
        if (!t.gameObject.activeSelf) sb.Append(" (inactive)");
        if (t.TryGetComponent(out Text text)) sb.Append(": \"").Append(text.text).Append('"');
        if (t.TryGetComponent(out TextMesh mesh)) sb.Append(": \"").Append(mesh.text).Append('"');
        if (t.TryGetComponent(out InputField input)) sb.Append(" input \"").Append(input.text).Append('"');
        // A slider at half prints as "slider 0.5 of 0..1", since "0.###" drops trailing zeros.
        if (t.TryGetComponent(out Slider slider)) sb.Append(" slider ").Append(slider.value.ToString("0.###", CultureInfo.InvariantCulture))
            .Append(" of ").Append(slider.minValue.ToString(CultureInfo.InvariantCulture)).Append("..").Append(slider.maxValue.ToString(CultureInfo.InvariantCulture));
        if (t.TryGetComponent(out Toggle toggle)) sb.Append(" toggle ").Append(toggle.isOn ? "on" : "off");
        // Sprites are drawn where they stand, so a robot's pacing and runs show.
        if (t.TryGetComponent(out SpriteRenderer sprite)) sb.Append(" at ").Append(t.localPosition.x.ToString("0.00", CultureInfo.InvariantCulture)).Append(',').Append(t.localPosition.y.ToString("0.00", CultureInfo.InvariantCulture));
        // A node's OptionData is printed as "[ID,ID2]".
        if (t.TryGetComponent(out OptionData data)) sb.Append(" [").Append(data.ID).Append(',').Append(data.ID2).Append(']');
        sb.Append('\n');
        if (!t.gameObject.activeSelf && depth > 0) return;
        // Inactive children are left out entirely, along with everything beneath them.
        foreach (Transform child in t)
            if (child.gameObject.activeSelf) Print(child, depth + 1, sb);
    }
}
