/*
 * Drives the game from text commands. The constructor resets Engine, registers the four scene
 * builders and loads index 0, Main_Menu. Run splits each line into a verb and an argument, echoes
 * it, and turns the verb into injected input followed by Engine.Frame calls, so the game's own
 * scripts react as they would to a player. Click reaches scripts by reflection. Walk, Turn and
 * GoTo act on the player only through the "Vertical" and "Mouse X" axes, so a locked or paused
 * controller is honoured. Show and Print write the active hierarchy to the same writer that echoes
 * the commands.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Object = UnityEngine.Object;

/// <summary>
/// Plays Unity's part: registers the scenes in build order, starts at Main_Menu and turns each command line
/// into a user's action (a button, a key, the mouse, walking and turning) or prints the screen.
/// </summary>
public partial class Host
{
    readonly TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
        Engine.Reset();
        Engine.AddScene("Main_Menu", MainMenu);
        Engine.AddScene("Scene_Egocentric_Training", EgocentricTraining);
        Engine.AddScene("Scene_Allocentric_Training", AllocentricTraining);
        Engine.AddScene("Scene_No-Landmark_Training", NoLandmarkTraining);
        Engine.Load(0);
    }

    /// <summary>Runs one command; false once the game has ended.</summary>
    public bool Run(string line)
    {
        // The count of 2 keeps everything after the verb as one argument, so "click Type.Method"
        // and names with spaces stay whole. The remainder may still carry spaces, hence the Trim
        // below.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        // A blank or all-space line is neither echoed nor run, and it keeps the loop going.
        if (words.Length == 0)
            return true;
        string argument = words.Length > 1 ? words[1].Trim() : "";
        output.WriteLine("> " + line.Trim());
        switch (words[0])
        {
            case "click":
                Click(argument);
                break;
            case "key":
                Input.PressKey(argument);
                Engine.Frame();
                break;
            case "mouse":
                Input.PressMouse();
                Engine.Frame();
                break;
            case "walk":
                Walk(Number(argument));
                break;
            case "turn":
                Turn(Number(argument));
                break;
            case "goto":
                GoTo(argument);
                break;
            case "frames":
                // The bound is parsed again on each pass and a fraction rounds up: "frames 2.5"
                // runs 3 frames, and "frames 0" runs none.
                for (int i = 0; i < Number(argument); i++)
                    Engine.Frame();
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                output.WriteLine("unknown command; use click, key, mouse, walk, turn, goto, frames, show or quit");
                break;
        }
        // This is checked after every command that ran, so a click or key that ends the game stops
        // the loop on that same line.
        if (Application.quitRequested)
            output.WriteLine("the game has quit");
        return !Application.quitRequested;
    }

    /// <summary>
    /// Invariant culture makes "1.5" parse the same in any locale. An empty or non-numeric argument
    /// throws FormatException out of Run.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// What a UI button does: calls the public method on the active holder of the component, then a frame runs
    /// (and the new scene's first frame, when it loaded one).
    /// </summary>
    void Click(string target)
    {
        // The target is "Type.Method". The type is looked up by full name in the assembly that
        // defines Selector, and only the first two dot-separated parts are used.
        string[] parts = target.Split('.');
        Type type = typeof(Selector).Assembly.GetType(parts[0]);
        // FindObjectsOfType yields only objects active in the hierarchy, so a button whose screen
        // is hidden is reported as not on screen.
        Object holder = type == null ? null : Object.FindObjectsOfType(type).FirstOrDefault();
        MethodInfo method = type?.GetMethod(parts.Length > 1 ? parts[1] : "");
        if (holder == null || method == null)
        {
            output.WriteLine("no button for " + target + " on screen");
            return;
        }
        try
        {
            method.Invoke(holder, null);
        }
        catch (TargetInvocationException e)
        {
            // An exception thrown by the game's method goes to standard error, and the frame below
            // still runs.
            Console.Error.WriteLine(e.InnerException);
        }
        if (Engine.Frame())
            Engine.Frame();
    }

    static FirstPersonController Controller() => Object.FindObjectOfType<FirstPersonController>();

    void Turn(float degrees)
    {
        // The controller turns by the "Mouse X" value, in degrees, in its Update, so one frame
        // applies the whole turn. Positive values turn toward +x, matching Yaw.
        Input.SetAxis("Mouse X", degrees);
        Engine.Frame();
    }

    /// <summary>Walks frame by frame through the controller; a locked or paused player stays put.</summary>
    void Walk(float metres)
    {
        FirstPersonController controller = Controller();
        if (controller == null)
        {
            output.WriteLine("no player to move");
            return;
        }
        // The frame count assumes 60 frames a second. At walkSpeed 5, 3 m takes round(3 / (5 /
        // 60)) = 36 frames. Negative metres walk backward for the same count, and 0 runs no frame.
        int frames = (int)Math.Round(Math.Abs(metres) / (controller.walkSpeed / 60f));
        for (int i = 0; i < frames; i++)
        {
            Input.SetAxis("Vertical", Math.Sign(metres));
            Engine.Frame();
        }
    }

    void GoTo(string name)
    {
        GameObject target = GameObject.Find(name);
        FirstPersonController controller = Controller();
        if (target == null || controller == null)
        {
            output.WriteLine(target == null ? "no " + name + " on screen" : "no player to move");
            return;
        }
        Vector3 way = target.transform.position - controller.transform.position;
        way.y = 0;
        // Adding 540, taking the remainder and subtracting 180 wraps the heading difference into
        // [-180, 180), the short way round. A target at (3, 0, 4), seen from the origin facing +z,
        // gives (36.87 - 0 + 540) % 360 - 180 = 36.87 degrees, then Walk(5) runs 60 frames.
        Turn((Yaw(way) - Yaw(controller.transform.forward) + 540) % 360 - 180);
        Walk(way.magnitude);
    }

    /// <summary>
    /// Degrees clockwise from +z toward +x seen from above, from -180 to 180.
    /// </summary>
    static float Yaw(Vector3 direction) => MathF.Atan2(direction.x, direction.z) * 180 / MathF.PI;

    /// <summary>Prints the scene, time, cursor, the active objects and what they show.</summary>
    void Show()
    {
        output.WriteLine($"scene {SceneManager.GetActiveScene().name}, time scale {Time.timeScale}, cursor {Cursor.lockState} {(Cursor.visible ? "visible" : "hidden")}");
        foreach (GameObject root in Engine.Objects.Where(g => g.transform.parent == null && g.activeInHierarchy))
            Print(root.transform, "  ");
        PTS_Game_Mechanics mechanics = Object.FindObjectOfType<PTS_Game_Mechanics>();
        // Walls are listed only while a PTS_Game_Mechanics is active; otherwise the empty array
        // prints nothing. A "_Mode" never set reads 0 from the Material.
        foreach (Material wall in mechanics?.wallMaterials ?? new Material[0])
            output.WriteLine($"  walls: mode {wall.GetFloat("_Mode")}, alpha {wall.color.a:F2}, render queue {wall.renderQueue}");
    }

    void Print(Transform item, string indent)
    {
        GameObject shown = item.gameObject;
        // The position printed is the world position.
        string line = indent + shown.name + " " + item.position;
        if (shown.GetComponent<Image>() != null)
            line += ", sprite " + shown.GetComponent<Image>().sprite?.name;
        if (shown.GetComponent<Slider>() != null)
            line += $", slider {shown.GetComponent<Slider>().value:F2}";
        if (shown.GetComponent<Camera>() != null)
            line += ", camera size " + shown.GetComponent<Camera>().orthographicSize;
        if (shown.GetComponent<MeshRenderer>() != null)
            line += ", renderer " + (shown.GetComponent<MeshRenderer>().enabled ? "on" : "off");
        FirstPersonController controller = shown.GetComponent<FirstPersonController>();
        if (controller != null)
            line += $", controller {(controller.enabled ? "on" : "off")}{(controller.isLocked ? " locked" : "")}, facing {Yaw(item.forward):F0}";
        output.WriteLine(line);
        for (int i = 0; i < item.childCount; i++)
            if (item.GetChild(i).gameObject.activeSelf)
                Print(item.GetChild(i), indent + "  ");
    }
}
