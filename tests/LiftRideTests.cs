/*
 * Drives the right-hand lift through stepped frames and checks its trips, doors, arrows, floor
 * displays, call panels, arrival records, sounds and debug keys. Each test builds a scene with
 * Game.Inside or a new LiftScene and acts through Press, Door, Ride or a call panel. It then
 * advances frames with Engine.Step or LiftScene.Until and asserts on scene objects and on static
 * MainScript fields. Those static fields are shared across tests, so the assembly-level
 * CollectionBehavior attribute below turns off parallel test runs for the whole assembly.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LiftRideTests
{
    [Fact]
    public void Floor5PressBringsTheCarUpAndOpensItsDoors()
    {
        var scene = Game.Inside();
        scene.Press(5);
        // The busy flag rises while the doors are still open at least 2.2, so the check below sees
        // the car before its doors close.
        LiftScene.Until(() => MainScript.liftsibuk);
        Assert.True(scene.DoorPosition() >= 2.2f);
        // While going up, panahatas and lima1 are shown and lima2 is hidden; the arrival check
        // further down expects the reverse.
        Assert.True(scene.lift.panahatas.activeSelf && scene.lift.lima1.activeSelf && !scene.lift.lima2.activeSelf);
        LiftScene.Until(() => !MainScript.liftsibuk);
        Assert.Equal(7.778f, scene.lift.transform.position.y, 0.02f);
        Assert.Equal(0f, scene.DoorPosition(), 0.03f);
        Assert.True(!scene.lift.panahatas.activeSelf && !scene.lift.lima1.activeSelf && scene.lift.lima2.activeSelf);
    }

    [Fact]
    public void PressesAreServedInOrderAndTheFloorTheCarIsAtOnlyReopens()
    {
        var scene = Game.Inside();
        // Both presses are queued before any frame runs, so the car must finish the floor-5 trip
        // (7.778) before starting toward 3 (3.929).
        scene.Press(5);
        scene.Press(3);
        LiftScene.Until(() => MainScript.liftsibuk);
        LiftScene.Until(() => !MainScript.liftsibuk);
        Assert.Equal(7.778f, scene.lift.transform.position.y, 0.02f);
        LiftScene.Until(() => MainScript.liftsibuk);
        Assert.True(scene.lift.panahbawah.activeSelf);
        LiftScene.Until(() => !MainScript.liftsibuk);
        Assert.Equal(3.929f, scene.lift.transform.position.y, 0.02f);
        // Pressing the floor the car already stands at, with its doors open, must not start a
        // trip; the wait ends when the doors shut or the car gets busy, and only the first may
        // happen.
        LiftScene.Until(() => scene.DoorPosition() >= 2.2f);
        scene.Press(3);
        LiftScene.Until(() => scene.DoorPosition() <= 0f || MainScript.liftsibuk);
        Assert.False(MainScript.liftsibuk);
        Assert.Equal(3.929f, scene.lift.transform.position.y, 0.02f);
    }

    [Fact]
    public void DoorButtonsCloseAndReopenButNotWhileMovingAndOpenDoorsCloseBySelf()
    {
        var scene = Game.Inside();
        scene.Ride(5);
        // After 400 idle frames the doors of the arrived car are closed, which gives Door(1) and
        // Door(2) a known start.
        Engine.Step(400);
        Assert.True(scene.DoorPosition() <= 0f);
        scene.Door(1);
        Engine.Step(2);
        Assert.True(scene.DoorPosition() > 0f);
        scene.Door(2);
        LiftScene.Until(() => scene.DoorPosition() <= 0f, 60);
        Assert.True(scene.DoorPosition() <= 0f);
        // With no input the closed doors stay shut for at least 490 frames and open again within
        // the next 20.
        Engine.Step(490);
        Assert.True(scene.DoorPosition() <= 0f);
        Engine.Step(20);
        Assert.True(scene.DoorPosition() > 0f);
        scene.Press(8);
        LiftScene.Until(() => MainScript.liftsibuk);
        // Door(2) during a trip is ignored: 60 frames later the car is still busy and the doors
        // are still open at least 2.2.
        scene.Door(2);
        Engine.Step(60);
        Assert.True(MainScript.liftsibuk && scene.DoorPosition() >= 2.2f);
    }

    [Fact]
    public void TheCarKeepsTakingTripsAfterItsFirstHundred()
    {
        var scene = new LiftScene();
        for (int trip = 0; trip < 101; trip++)
        {
            // Alternates floors 2 and 1: trip 0 gives 2 - 0 = 2, trip 1 gives 1, and trip 100
            // gives 2 again, which is why the car ends at 2.005.
            scene.Press(2 - trip % 2);
            scene.Door(1);
            LiftScene.Until(() => MainScript.liftsibuk);
            LiftScene.Until(() => !MainScript.liftsibuk);
        }
        Assert.Equal(2.005f, scene.lift.transform.position.y, 0.02f);
    }

    /// <summary>
    /// Wires a landing call panel for one floor to the right lift (scene.lift) and the given left
    /// car, and to that floor's unlit and lit button objects.
    /// </summary>
    static tombolpanelluar CallPanel(LiftScene scene, elevator kiri, int floor)
    {
        var panel = Game.Add<tombolpanelluar>("panel luar " + floor);
        panel.lantai = floor;
        panel.liftkanan = scene.lift.gameObject;
        panel.liftkiri = kiri.gameObject;
        panel.tombolnormal = scene.floors[floor].tombolnormal;
        panel.tombolnyala = scene.floors[floor].tombolnyala;
        return panel;
    }

    /// <summary>
    /// Confirms the panel, lets 30 frames run, then calls stop, so every call in these tests goes
    /// through the same frame sequence.
    /// </summary>
    static void Call(tombolpanelluar panel)
    {
        panel.konfirmasitombolvr();
        Engine.Step(30);
        panel.stop();
    }

    [Fact]
    public void CallPanelSendsALiftAndStaysLitUntilItArrives()
    {
        var scene = new LiftScene();
        var kiri = scene.Car("paketliftkiri", "liftkiri", -10.949f);
        var seven = CallPanel(scene, kiri, 7);
        Call(seven);
        // A call that must wait for a car sets MainScript.tahan and swaps the floor's button to
        // its lit object.
        Assert.True(MainScript.tahan && seven.tombolnyala.activeSelf && !seven.tombolnormal.activeSelf);
        LiftScene.Until(() => !seven.tombolnyala.activeSelf);
        // The lit button goes dark while the right car is above 10.6, before it settles at 11.625;
        // the left car stays at 0.08.
        Assert.True(scene.lift.transform.position.y > 10.6f);
        LiftScene.Until(() => !MainScript.liftsibuk);
        Assert.Equal(11.625f, scene.lift.transform.position.y, 0.02f);
        Assert.Equal(0.08f, kiri.transform.position.y, 0.001f);
        Assert.True(seven.tombolnormal.activeSelf);
    }

    [Fact]
    public void CallPanelPicksTheNearerLiftServesAtOnceALiftAlreadyHereAndHoldsOneCall()
    {
        var scene = new LiftScene();
        var kiri = scene.Car("paketliftkiri", "liftkiri", -10.949f);
        var seven = CallPanel(scene, kiri, 7);
        var three = CallPanel(scene, kiri, 3);
        var nine = CallPanel(scene, kiri, 9);
        Call(seven);
        LiftScene.Until(() => MainScript.liftsibuk);
        LiftScene.Until(() => !MainScript.liftsibuk);
        LiftScene.Until(() => scene.DoorPosition() >= 2.2f);
        // A call at floor 7 while the right car stands there with open doors is served at once, so
        // tahan stays false.
        Call(seven);
        Assert.False(MainScript.tahan);
        LiftScene.Until(() => scene.DoorPosition() <= 0f, 100);
        Assert.True(scene.DoorPosition() <= 0f);
        Call(three);
        // While floor 3's call is pending, a floor-9 call is not taken and its button never
        // lights.
        Call(nine);
        Assert.False(nine.tombolnyala.activeSelf);
        LiftScene.Until(() => !three.tombolnyala.activeSelf);
        LiftScene.Until(() => !MainScript.liftsibuk);
        // The left car (at 0.08, the height a ride to floor 1 ends at) is 2 floors from 3, while
        // the right car at 7 is 4 away, so the left one answers.
        Assert.Equal(3.929f, kiri.transform.position.y, 0.02f);
        Assert.Equal(11.625f, scene.lift.transform.position.y, 0.02f);
        Assert.Equal(3, MainScript.posliftkiri);
    }

    [Fact]
    public void FloorTriggersShowEachFloorPassedAndRecordTheArrivalWithThePlayerInside()
    {
        var scene = Game.Inside();
        scene.Press(5);
        var shown = new List<string>();
        var positions = new List<int>();
        LiftScene.Until(() =>
        {
            // Records each new value of the floor-0 display and of posliftkanan, ignoring repeats,
            // until the first arrival is recorded.
            if (shown.Count == 0 || shown[^1] != scene.floors[0].liftkanan.text)
                shown.Add(scene.floors[0].liftkanan.text);
            if (positions.Count == 0 || positions[^1] != MainScript.posliftkanan)
                positions.Add(MainScript.posliftkanan);
            return MainScript.jmlhvisitedkanan == 1;
        });
        // The display starts empty and then counts 1 to 5 as the car passes each floor; the
        // recorded arrival is floor 5, shown on floor 8's kanan8 text too.
        Assert.Equal(new[] { "", "1", "2", "3", "4", "5" }, shown);
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, positions);
        Assert.Equal(5, MainScript.visitedliftkanan[0]);
        Assert.Equal("5", scene.floors[8].kanan8.text);
    }

    [Fact]
    public void AnArrivalWithThePlayerOutsideIsNotRecorded()
    {
        var scene = new LiftScene();
        // A new LiftScene is used here, as opposed to Game.Inside, so the arrival at 5 is taken
        // with the player outside and leaves the count and slot 0 at zero.
        scene.Rides(5);
        Engine.Step(5);
        Assert.Equal(0, MainScript.jmlhvisitedkanan);
        Assert.Equal(0, MainScript.visitedliftkanan[0]);
    }

    [Fact]
    public void LiftSoundsStartRunAndStopWithTheTrip()
    {
        var scene = Game.Inside();
        var doors = scene.lift.suarapintulift.GetComponent<pintulift>();
        var motor = scene.lift.suarajalanlift.GetComponent<suaralift>();
        // Before any press the door-closing sound is already playing.
        Assert.True(doors.tutup.isPlaying);
        scene.Press(5);
        LiftScene.Until(() => MainScript.liftsibuk);
        Assert.True(motor.mulai.isPlaying && !doors.tutup.isPlaying && !motor.jalan.enabled);
        // The motor's running source is still off 85 frames after the trip starts and on by frame
        // 95.
        Engine.Step(85);
        Assert.False(motor.jalan.enabled);
        Engine.Step(10);
        Assert.True(motor.jalan.enabled);
        LiftScene.Until(() => doors.buka.isPlaying);
        Assert.False(motor.jalan.enabled);
        LiftScene.Until(() => !MainScript.liftsibuk);
        Assert.False(doors.buka.isPlaying);
    }

    [Fact]
    public void DebugKeysLogFlagsCallTheRightLiftAndForceTheEnding()
    {
        var scene = Game.Inside();
        var master = Game.Add<gamemaster>("gamemaster");
        master.liftkanan = scene.lift.gameObject;
        // These two values are set so the S key's log has a known content: four "True" lines and
        // then "3".
        MainScript.tahan = true;
        MainScript.eventnumber = 3;
        Input.SetKey(KeyCode.S, true);
        string log = Game.Log(() => Engine.Step());
        Input.SetKey(KeyCode.S, false);
        // RemoveEmptyEntries and TrimEntries drop the trailing blank entry and any surrounding
        // whitespace, so only the five logged values are compared.
        Assert.Equal(new[] { "True", "True", "True", "True", "3" }, log.Split('\n', System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries));
        Input.SetKey(KeyCode.L, true);
        Engine.Step();
        Input.SetKey(KeyCode.L, false);
        LiftScene.Until(() => MainScript.jmlhvisitedkanan == 1, 2000);
        Assert.Equal(19.325f, scene.lift.transform.position.y, 0.02f);
        // X and C are held together for one frame, and together they set ritualberhasil,
        // bolehbatalritual and menang.
        Input.SetKey(KeyCode.X, true);
        Input.SetKey(KeyCode.C, true);
        Engine.Step();
        Assert.True(MainScript.ritualberhasil && MainScript.bolehbatalritual && MainScript.menang);
    }
}
