using System;
using System.IO;
using System.Reflection;
using Xunit;

// The engine's objects, PlayerPrefs and the game's static events are shared, as in one running game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Support
{
    /// <summary>
    /// What the action writes to the log.
    /// </summary>
    public static string Log(Action action)
    {
        TextWriter previous = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(previous);
        }

        return log.ToString();
    }

    /// <summary>
    /// Sets a private serialised field, as the engine does when it loads a scene.
    /// </summary>
    public static void SetSerialisedField(object target, string fieldName, object value)
    {
        target.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
