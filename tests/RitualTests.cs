/*
 * Plays through the floor-code ritual on the right lift. It covers the code that brings the NPC,
 * success on floor 10, the return code and its random trials, the home ride and its draw, failure,
 * and how leaving the lift or a long stay affects the count of floors visited. The helpers below
 * place a landing zone, force success with the X debug key, or ride the return code afterwards.
 * Game.Seed is handed the Random.Range condition that the next ride's branch is expected to meet,
 * and the test then asserts that branch's outcome.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Random = UnityEngine.Random;

public class RitualTests
{
    /// <summary>The outside zone at a floor's landing, beside the right lift.</summary>
    static untukmasukkeluarlift Outside(LiftScene scene, int floor)
    {
        // The zone sits at x 12 and z -8.42, at the landing height of the given floor; the
        // BoxCollider lets the player's move onto it trigger it.
        var zone = Game.Add<untukmasukkeluarlift>("luar lift kanan", 12f, LiftScene.Heights[floor], -8.42f);
        zone.gameObject.AddComponent<BoxCollider>();
        // The chained assignment sets both kanan and luar to true.
        zone.kanan = zone.luar = true;
        zone.npc = scene.npc;
        return zone;
    }

    /// <summary>The player in the lift and success forced with the debug key.</summary>
    static LiftScene Succeeded()
    {
        var scene = Game.Inside();
        Game.Add<gamemaster>("gamemaster");
        Input.SetKey(KeyCode.X, true);
        // X is held for a single frame and then released, so success is forced once.
        Engine.Step();
        Input.SetKey(KeyCode.X, false);
        return scene;
    }

    static LiftScene AfterReturnCode()
    {
        var scene = Succeeded();
        // Rides the four floors ReturnCode gives, right after success.
        scene.Rides(scene.ReturnCode());
        return scene;
    }

    [Fact]
    public void RitualCodeBringsTheNpcThenSucceeds()
    {
        var scene = Game.Inside();
        int[] code = scene.ReturnCode();
        Assert.Equal(5, code[3]);
        // Except also drops duplicates, so a count of 3 means the first three floors are all
        // different and none is 1, 5, 10 or 11.
        Assert.Equal(3, code.Take(3).Except(new[] { 1, 5, 10, 11 }).Distinct().Count());
        var marker = scene.ritual.kombinasiobj.transform.position;
        Assert.True(marker.x == 14.788f || marker.x == -16.131f);
        // The code 5, 2, 8, 5 makes the NPC appear, sets jeda and bolehmasukcobaan, and turns off
        // the player's NavMeshAgent.
        scene.Rides(5, 2, 8, 5);
        Assert.True(scene.npc.activeSelf && MainScript.jeda && MainScript.bolehmasukcobaan);
        Assert.False(scene.player.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
        scene.Ride(10);
        Assert.True(MainScript.ritualberhasil && MainScript.berhasildengankanan && MainScript.bolehbatalritual);
        Assert.True(scene.ritual.kombinasiobj.activeSelf && scene.ritual.cross.activeSelf);
    }

    [Fact]
    public void Trial1MostlyGoesTo10AndTheReturnCodeThen1SendsThePlayerHome()
    {
        var scene = Game.Inside();
        int[] code = scene.ReturnCode();
        scene.Rides(5, 2, 8, 5);
        // With the draw at 10 or more out of 100, pressing 1 sends the car to 17.4 instead of
        // floor 1, and the ritual stays successful.
        Game.Seed(() => Random.Range(0, 100) >= 10);
        scene.Ride(1);
        Assert.Equal(17.4f, scene.lift.transform.position.y, 0.02f);
        Assert.True(MainScript.ritualberhasil);
        Assert.False(MainScript.bolehmasukcobaan);
        scene.Rides(code);
        Assert.True(MainScript.bolehmasukcobaan2 && MainScript.jeda);
        // The home draw passes only when both conditions hold; the ride to 1 then ends at 0.08,
        // wins, and clears the ritual flags and the cross.
        Game.Seed(() => Random.Range(0, 15) < 2 && Random.Range(0, 10) < 5);
        scene.Ride(1);
        Assert.Equal(0.08f, scene.lift.transform.position.y, 0.02f);
        Assert.True(MainScript.menang);
        Assert.False(MainScript.ritualberhasil || MainScript.bolehbatalritual || scene.ritual.cross.activeSelf);
    }

    [Fact]
    public void Trial1SometimesStaysOn1WhichIsTheFailCode()
    {
        var scene = Game.Inside();
        scene.Rides(5, 2, 8, 5);
        // A draw under 10 keeps the car on floor 1, which ends the game at once.
        Game.Seed(() => Random.Range(0, 100) < 10);
        scene.Ride(1);
        Assert.Equal(0.08f, scene.lift.transform.position.y, 0.02f);
        Assert.True(MainScript.menang && MainScript.permainanselesai);
        // playergagal is still false after 1260 frames and true by 1440, when the lift's buttons
        // are hidden.
        Engine.Step(90 * 14);
        Assert.False(MainScript.playergagal);
        Engine.Step(90 * 2);
        Assert.True(MainScript.playergagal);
        Assert.False(scene.buttons.gameObject.activeSelf);
    }

    [Fact]
    public void Trial2CanDoNothingAndTheHomeDrawCanFail()
    {
        var scene = AfterReturnCode();
        // A draw of 6 or more out of 15 does nothing: after 200 frames the car is still at 7.778,
        // where the return code left it, and trial 2 is still open.
        Game.Seed(() => Random.Range(0, 15) >= 6);
        scene.Press(1);
        Engine.Step(200);
        Assert.Equal(7.778f, scene.lift.transform.position.y, 0.02f);
        Assert.True(MainScript.bolehmasukcobaan2);
        // Here the home draw fails on its second part, so the ride to 1 reaches 0.08 without
        // winning, and that arrival is not recorded.
        Game.Seed(() => Random.Range(0, 15) < 2 && Random.Range(0, 10) >= 5);
        scene.Ride(1);
        Assert.Equal(0.08f, scene.lift.transform.position.y, 0.02f);
        Assert.True(MainScript.ritualberhasil);
        Assert.False(MainScript.menang);
        Assert.Equal(0, MainScript.jmlhvisitedkanan);
    }

    [Fact]
    public void Trial2DivertsTo10AndTheNextPressStopsTheCarLeavingTheNextArrivalUnrecorded()
    {
        var scene = AfterReturnCode();
        // A draw of 2 to 5 sets forcestop when 1 is pressed, and the car sets off.
        Game.Seed(() => Random.Range(0, 15) is > 1 and < 6);
        scene.Press(1);
        Assert.True(MainScript.forcestop);
        LiftScene.Until(() => MainScript.liftsibuk);
        Engine.Step(100);
        // A press 100 frames into that trip freezes the car mid-shaft, between 7.8 and 17.4, and
        // clears both the busy flag and forcestop.
        scene.Press(3);
        Engine.Step();
        float stopped = scene.lift.transform.position.y;
        Engine.Step(100);
        Assert.Equal(stopped, scene.lift.transform.position.y);
        Assert.True(stopped > 7.8f && stopped < 17.4f);
        Assert.False(MainScript.liftsibuk || MainScript.forcestop);
        Assert.Equal(0, MainScript.jmlhvisitedkanan);
        // The next arrival (7) after the stop is not recorded, and the one after it (8) becomes
        // the first entry.
        scene.Ride(7);
        Assert.Equal(0, MainScript.jmlhvisitedkanan);
        scene.Ride(8);
        Assert.Equal(1, MainScript.jmlhvisitedkanan);
        Assert.Equal(8, MainScript.visitedliftkanan[0]);
    }

    [Fact]
    public void AfterSuccessTheSuccessCodeShowsTheFloor1ButtonsAndTheGroundFloorFails()
    {
        var scene = Succeeded();
        // Both floor-1 button objects are hidden first, so showing them can only come from the
        // success code ridden below.
        scene.ritual.tombol1.SetActive(false);
        scene.ritual.tombol1kiri.SetActive(false);
        // After success the same code brings no NPC.
        scene.Rides(5, 2, 8, 5);
        Assert.False(scene.ritual.tombol1.activeSelf || scene.npc.activeSelf);
        scene.Ride(10);
        Assert.True(scene.ritual.tombol1.activeSelf && scene.ritual.tombol1kiri.activeSelf);
        // Riding to 0 then fails the player, moves hitamloby to z -9.84 and sets event 4.
        scene.Ride(0);
        Assert.True(MainScript.playergagal);
        Assert.Equal(-9.84f, GameObject.Find("hitamloby").transform.position.z);
        Assert.Equal(4, MainScript.eventnumber);
    }

    [Fact]
    public void FailureHidesTheLiftsButtonsAndLightsAndLosingLoadsScene2()
    {
        var scene = Game.Inside();
        MainScript.playergagal = true;
        Engine.Step();
        Assert.False(scene.ritual.pertanyaankeluarkanan.activeSelf || scene.ritual.pertanyaankeluarkiri.activeSelf);
        Assert.False(scene.buttons.gameObject.activeSelf || scene.ritual.tombolelevatorkiri.activeSelf);
        // GameObject.Find only returns active objects, so null means each light is inactive or
        // gone.
        Assert.Null(GameObject.Find("lampuliftkanan") ?? GameObject.Find("lampuliftkiri") ?? GameObject.Find("Spotlightliftkoridor"));
        Assert.Equal(4, MainScript.eventnumber);
        MainScript.kalah = true;
        // After kalah is set, scene 2 loads between frame 170 and frame 190.
        Engine.Step(170);
        Assert.Equal(-1, SceneManager.GetActiveScene().buildIndex);
        Engine.Step(20);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ZonesSetAndClearThePlayerInTheLift()
    {
        var scene = new LiftScene();
        var outside = Outside(scene, 1);
        Engine.Step();
        scene.npc.SetActive(true);
        // Entering the lift sets playerdidalamlift, ritualberlanjut and pakaikanan and shows
        // ygenable; moving onto the outside zone clears all three and hides the NPC and ygdisable.
        scene.StepIn();
        Engine.Step();
        Assert.True(MainScript.playerdidalamlift && MainScript.ritualberlanjut && MainScript.pakaikanan);
        Assert.True(scene.inside.ygenable.activeSelf);
        scene.player.transform.position = outside.transform.position;
        Engine.Step();
        Assert.False(MainScript.playerdidalamlift || MainScript.ritualberlanjut || MainScript.pakaikanan);
        Assert.False(scene.npc.activeSelf || scene.inside.ygdisable.activeSelf);
    }

    [Fact]
    public void AStayOfMoreThanTenFloorsMatchesNoCodeAndDoesNotOverflow()
    {
        var scene = Game.Inside();
        // Fourteen rides leave a count of 9, and the code 5, 2, 8, 5 at their end brings nothing.
        scene.Rides(3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 5, 2, 8, 5);
        Assert.Equal(9, MainScript.jmlhvisitedkanan);
        Assert.False(scene.npc.activeSelf || MainScript.jeda || MainScript.bolehmasukcobaan);
    }

    [Fact]
    public void LeavingTheLiftClearsTheSequenceSoNoCodeIsMatched()
    {
        var scene = Game.Inside();
        var outside = Outside(scene, 2);
        scene.Rides(5, 2);
        // Stepping out after two rides resets the count to 0, so 8, 5 after stepping back in
        // counts 2 and matches no code.
        scene.player.transform.position = outside.transform.position;
        Engine.Step();
        Assert.Equal(0, MainScript.jmlhvisitedkanan);
        scene.StepIn();
        scene.Rides(8, 5);
        Assert.Equal(2, MainScript.jmlhvisitedkanan);
        Assert.False(scene.npc.activeSelf || MainScript.jeda || MainScript.bolehmasukcobaan || MainScript.ritualberhasil);
    }
}
