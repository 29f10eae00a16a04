// The start: rides the right lift through the floors given, on the engine stand-in, and prints what
// the scripts do.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        // Each argument must parse as a whole number from 0 up to 11, since Heights holds 12
        // floors; one bad argument, or none, ends the run with exit code 2 before a scene is
        // built.
        if (args.Length == 0 || !args.All(a => int.TryParse(a, out int n) && n >= 0 && n < LiftScene.Heights.Length))
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- FLOOR [FLOOR ...]");
            Console.Error.WriteLine("  the floors to press in the lift, 0 being the ground floor and 1 to 11 the others");
            return 2;
        }
        var scene = new LiftScene();
        // This first frame runs every script's Start while the player still stands on floor 1
        // outside the car.
        Engine.Step();
        scene.StepIn();
        foreach (int floor in args.Select(int.Parse))
        {
            var before = LiftScene.Flags();
            scene.Ride(floor);
            Console.WriteLine($"pressed {floor}: the car's display shows {scene.floors[0].liftkanan.text}");
            // Only the MainScript fields whose text differs after the ride are printed, each as
            // old value -> new value.
            foreach (var (flag, after) in before.Zip(LiftScene.Flags()).Where(p => p.First != p.Second))
                Console.WriteLine($"  {flag.name}: {flag.value} -> {after.value}");
        }
        return 0;
    }
}
