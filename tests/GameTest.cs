using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh launch of the game in the host, with the game's statics at their initial values;
/// Debug.Log goes to <see cref="log"/>.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter log = new StringWriter();
    protected readonly Host host;

    static readonly Dictionary<FieldInfo, object> launch = typeof(Selector).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral).ToDictionary(field => field, field => field.GetValue(null));

    protected GameTest()
    {
        foreach (KeyValuePair<FieldInfo, object> field in launch)
            field.Key.SetValue(null, field.Value);
        Console.SetError(log);
        host = new Host(TextWriter.Null);
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
            host.Run(command);
    }
}
