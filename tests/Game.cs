using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>What the tests share: a clean world, the lift with the player inside, presses and the log.</summary>
static class Game
{
    /// <summary>The right lift's scene, with the player stepped into the car at floor 1.</summary>
    public static LiftScene Inside()
    {
        var scene = new LiftScene();
        Engine.Step();
        scene.StepIn();
        Engine.Step();
        return scene;
    }

    public static void Rides(this LiftScene scene, params int[] floors)
    {
        foreach (int floor in floors)
            scene.Ride(floor);
    }

    /// <summary>The return code that ritualmanager drew and shows on kbpulang.</summary>
    public static int[] ReturnCode(this LiftScene scene) =>
        scene.ritual.kbpulang.text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();

    /// <summary>A door button of the lift: paksaopen, then the VR press held 20 frames.</summary>
    public static void Door(this LiftScene scene, int button)
    {
        scene.buttons.paksaopen(button);
        scene.buttons.konfirmasitombolvr();
        Engine.Step(20);
        scene.buttons.stop();
    }

    public static float DoorPosition(this LiftScene scene) => scene.lift.GetComponent<Animator>().GetFloat("pospintulift");

    /// <summary>A new object at a place holding the script, its empty fields filled as the scene does.</summary>
    public static T Add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component
    {
        var thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, z);
        return LiftScene.Fill(thing.AddComponent<T>());
    }

    /// <summary>Seeds UnityEngine.Random so that the next draws are the ones wanted.</summary>
    public static void Seed(Func<bool> wanted)
    {
        int seed = 0;
        while (true)
        {
            UnityEngine.Random.InitState(seed);
            if (wanted())
                break;
            seed++;
        }
        UnityEngine.Random.InitState(seed);
    }

    /// <summary>A field that the script keeps to itself, such as one the Inspector fills.</summary>
    public static T Field<T>(object script, string name) =>
        (T)script.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(script);

    /// <summary>What the scripts log while the action runs.</summary>
    public static string Log(Action action)
    {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
