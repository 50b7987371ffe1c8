using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh, as the example does, and plays it through the example's commands.</summary>
static class Play
{
    /// <summary>What the game and the stand-ins printed since Start.</summary>
    public static StringWriter Output;

    /// <summary>Puts every static of the game's assembly back to its start value, then sets up as the example does.</summary>
    public static void Start(RuntimePlatform platform = RuntimePlatform.Android)
    {
        Console.SetOut(Output = new StringWriter());
        foreach (Type t in typeof(Program).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<")))
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (t.TypeInitializer == null) continue;
            // Invoking a type initializer through reflection no longer runs it again; a call does.
            var rerun = new DynamicMethod("rerun", null, Type.EmptyTypes, t.Module, true);
            ILGenerator il = rerun.GetILGenerator();
            il.Emit(OpCodes.Call, t.TypeInitializer);
            il.Emit(OpCodes.Ret);
            rerun.Invoke(null, null);
        }
        Program.Setup(platform);
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    public static FallingCubesController Game { get { return Program.Find<FallingCubesController>(); } }
    public static string Score { get { return Game.scoreText.text; } }

    /// <summary>Waits until the moving block's cells are over the tower's, moved by offset, and taps.</summary>
    public static void Drop(float offset = 0)
    {
        for (int i = 0; i < 600; i++)
        {
            GameObject moving = Program.MovingBlock();
            if (moving != null && Math.Abs(Program.CellsX(moving) - Program.CellsX(Program.TowerTop()) - offset) <= 0.26f)
            {
                Run("space");
                return;
            }
            Host.Frame(Program.FrameTime);
        }
        throw new Exception("No block came over the tower.");
    }
}
