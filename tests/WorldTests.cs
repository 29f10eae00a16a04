/*
 * Exercises the scripts outside the lift: walk-to-target buttons, stop points and their dialogue,
 * named event points and the lobby exit, which floor's objects are shown, the ghost events and the
 * question marker. Trigger places a script on a collider at (0, 0, z), and Walk teleports the
 * player along z and runs one frame, so every enter or exit reaction is read after that frame.
 * Most tests start with LiftScene.Clean and LiftScene.Player; the ghost tests build a player
 * camera through Ghosts.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// The added BoxCollider is what lets the player's moves set off the script's trigger.
    /// </summary>
    static T Trigger<T>(string name, float z) where T : Component
    {
        var script = Game.Add<T>(name, 0, 0, z);
        script.gameObject.AddComponent<BoxCollider>();
        return script;
    }

    static void Walk(GameObject player, float z)
    {
        player.transform.position = new Vector3(0, 0, z);
        Engine.Step();
    }

    [Fact]
    public void AConfirmSendsThePlayerAfter40FramesOneMoveAtATime()
    {
        LiftScene.Clean();
        var player = LiftScene.Player();
        var ahead = Game.Add<PlayerMove>("jalan depan");
        var right = Game.Add<PlayerMove>("jalan kanan");
        ahead.player = right.player = player.GetComponent<NavMeshAgent>();
        ahead.tujuan.transform.position = new Vector3(0, 0, 9);
        right.tujuan.transform.position = new Vector3(9, 0, 0);
        Engine.Step();
        ahead.konfirmasitombolvr();
        right.konfirmasitombolvr();
        // Nothing moves for 39 frames after a confirm.
        Engine.Step(39);
        Assert.Equal(0f, player.transform.position.z);
        // 130 frames after the confirms the player has moved about 3.5 along z but not along x, so
        // only the first confirmed move runs.
        Engine.Step(91);
        Assert.Equal(3.5f, player.transform.position.z, 0.1f);
        Assert.Equal(0f, player.transform.position.x);
        // Only after ahead.stop does a new confirm on right move the player, past x 3 within the
        // next 130 frames.
        ahead.stop();
        right.konfirmasitombolvr();
        Engine.Step(40 + 90);
        Assert.True(player.transform.position.x > 3f);
        Game.Add<Stoppointmanager>("stop point", 9).gameObject.AddComponent<BoxCollider>();
        // Reaching the stop point clears adanahanpindah, which must happen before right can send
        // the player again, this time to (9, 0, 9).
        LiftScene.Until(() => !MainScript.adanahanpindah, 300);
        right.tujuan.transform.position = new Vector3(9, 0, 9);
        right.konfirmasitombolvr();
        Engine.Step(40 + 90);
        Assert.True(player.transform.position.z > 3f);
    }

    [Fact]
    public void StopPointsShowTheirDialogueWhileThePlayerStandsInThem()
    {
        LiftScene.Clean();
        var player = LiftScene.Player();
        var stop = Trigger<Stoppointmanager>("stop point", 5);
        var ritualOnly = Trigger<Stoppointmanager>("stop point event", 10);
        // The ColiderEvent tag and nilaitrigger make this point's dialogue depend on ritual
        // success.
        ritualOnly.tag = "ColiderEvent";
        ritualOnly.nilaitrigger = true;
        Engine.Step();
        stop.pakettanya.SetActive(false);
        ritualOnly.pakettanya.SetActive(false);
        MainScript.adanahanpindah = true;
        // Entering a plain stop point shows its dialogue and clears adanahanpindah; walking on to
        // the event point hides it again.
        Walk(player, 5);
        Assert.True(stop.pakettanya.activeSelf);
        Assert.False(MainScript.adanahanpindah);
        Walk(player, 10);
        Assert.False(stop.pakettanya.activeSelf || ritualOnly.pakettanya.activeSelf);
        Walk(player, 0);
        MainScript.ritualberhasil = true;
        // Once the ritual has succeeded, entering the event point and leaving it leaves its
        // dialogue showing.
        Walk(player, 10);
        Walk(player, 0);
        Assert.True(ritualOnly.pakettanya.activeSelf);
    }

    [Fact]
    public void NamedStopPointsSetTheEventsAfterSuccessAndTheLobbyExitsWhenWon()
    {
        LiftScene.Clean();
        var player = LiftScene.Player();
        var floor1 = Trigger<Collisionevent>("stop point 4-1 utk event juga", 5);
        var room = Trigger<Collisionevent>("stop point 5-11 utk event juga", 10);
        var hall = Trigger<Collisionevent>("stop point 4-11 utk event juga", 15);
        var lobby = Trigger<Collisionevent>("liftlobycolider", 20);
        Engine.Step();
        // yangdienable is hidden first, so the hall point can be seen turning it back on.
        hall.yangdienable.SetActive(false);
        Walk(player, 5);
        // Before success the floor-1 point changes neither eventnumber nor yangdidisable.
        Assert.Equal(0, MainScript.eventnumber);
        Assert.True(floor1.yangdidisable.activeSelf);
        Walk(player, 0);
        MainScript.ritualberhasil = true;
        // After success the points set the event in turn: floor 1 gives 1, the room gives 2, the
        // hall puts it back to 0.
        Walk(player, 5);
        Assert.Equal(1, MainScript.eventnumber);
        Assert.False(floor1.yangdidisable.activeSelf);
        Walk(player, 10);
        Assert.Equal(2, MainScript.eventnumber);
        Assert.False(room.yangdienable.activeSelf || room.yangdidisable.activeSelf);
        Walk(player, 15);
        Assert.Equal(0, MainScript.eventnumber);
        Assert.True(hall.yangdienable.activeSelf && !hall.yangdidisable.activeSelf);
        Walk(player, 20);
        // The lobby collider loads nothing until menang is set, then loads scene 3.
        Assert.Equal(-1, SceneManager.GetActiveScene().buildIndex);
        Walk(player, 0);
        MainScript.menang = true;
        Walk(player, 20);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void EnteringAFloorShowsOnlyItsVentilationOrTheLobby()
    {
        LiftScene.Clean();
        var lobby = new GameObject("paket loby");
        var dark = new GameObject("hitamloby");
        var player = LiftScene.Player();
        var third = Trigger<enabledisablegantilantai>("lantai 3", 5);
        third.lantaiplayersekarang = 3;
        var ground = Trigger<enabledisablegantilantai>("lantai dasar", 10);
        // Copies every public GameObject field from the floor-3 script to the ground-floor one, so
        // both act on the same objects.
        foreach (var field in typeof(enabledisablegantilantai).GetFields())
            if (field.FieldType == typeof(GameObject))
                field.SetValue(ground, field.GetValue(third));
        Engine.Step();
        dark.SetActive(false);
        // Entering floor 3 shows only ventilasi3 and hides the lobby; entering the ground floor
        // shows the lobby and hides ventilasi3 and hitamloby.
        Walk(player, 5);
        Assert.True(third.ventilasi3.activeSelf);
        Assert.False(third.ventilasi1.activeSelf || third.ventilasi4.activeSelf || third.ventilasi11.activeSelf || lobby.activeSelf);
        Walk(player, 10);
        Assert.True(lobby.activeSelf && !third.ventilasi3.activeSelf && !dark.activeSelf);
        // Once the player has failed, the ground floor shows hitamloby instead of the lobby.
        MainScript.playergagal = true;
        Walk(player, 0);
        Walk(player, 10);
        Assert.True(dark.activeSelf && !lobby.activeSelf);
    }

    /// <summary>The player's camera, looking along z, and the ghosts' manager.</summary>
    static ghosteventsmanager Ghosts(GameObject player)
    {
        // The camera starts at the player's position with its default rotation, so it looks along
        // z.
        var camera = new GameObject("Camera player").AddComponent<Camera>();
        camera.transform.position = player.transform.position;
        return Game.Add<ghosteventsmanager>("ghosts");
    }

    /// <summary>The ghosts with NPC5 in front of the player in the lift, and the facing trigger on the player.</summary>
    static ghosteventsmanager Facing(LiftScene scene, float inFront)
    {
        var player = scene.player;
        var ghosts = Ghosts(player);
        ghosts.NPC5 = scene.npc;
        scene.npc.SetActive(true);
        scene.npc.transform.position = player.transform.position + new Vector3(0, 0, inFront);
        // The detector sits at the player's position and targets the "Player" tag, so it fires on
        // the first frame.
        var detect = Game.Add<coliderdetect>("deteksi", player.transform.position.x, player.transform.position.y, player.transform.position.z);
        detect.target = "Player";
        detect.gameObject.AddComponent<BoxCollider>();
        return ghosts;
    }

    [Fact]
    public void TheNpcCloseByShowsItsEyesRidesTheLiftAndWarpsInWhenLookedAt()
    {
        var scene = Game.Inside();
        // With the NPC 0.3 in front, one frame sets bolehhadap and proteksinpclift, stops the
        // NPC's agent, swaps the normal NPC for its eyes, parents it to the lift and turns it.
        var ghosts = Facing(scene, 0.3f);
        Engine.Step();
        Assert.True(MainScript.bolehhadap && MainScript.proteksinpclift);
        Assert.False(scene.npc.GetComponent<NavMeshAgent>().enabled || ghosts.npcnormal.activeSelf);
        Assert.True(ghosts.matanpc.activeSelf);
        Assert.Same(scene.lift.transform, scene.npc.transform.parent);
        // A w below 1 means the NPC's rotation is no longer the identity.
        Assert.True(scene.npc.transform.rotation.w < 1f);
        // Once the NPC is 2 ahead, it goes undetected for 25 frames and is detected by frame 35:
        // kalah is set, the scream is shown and the NPC is warped to z -8.42462.
        scene.npc.transform.position = scene.player.transform.position + new Vector3(0, 0, 2);
        Engine.Step(25);
        Assert.False(MainScript.kalah);
        Engine.Step(10);
        Assert.True(MainScript.kalah && ghosts.suarateriak.activeSelf);
        Assert.Equal(-8.42462f, scene.npc.transform.position.z, 0.001f);
    }

    [Fact]
    public void InEvent4TheNpcInSightWarpsIntoTheLiftAtOnce()
    {
        var scene = Game.Inside();
        Facing(scene, 2f);
        Engine.Step();
        // Setting event 4 while the NPC is 2 ahead makes the next frame set kalah and move the NPC
        // to y -3.637594.
        MainScript.eventnumber = 4;
        Engine.Step();
        Assert.True(MainScript.kalah);
        Assert.Equal(-3.637594f, scene.npc.transform.position.y, 0.001f);
    }

    static ghosteventsmanager Floor1Ghost()
    {
        LiftScene.Clean();
        var ghosts = Ghosts(LiftScene.Player());
        // The cross is placed 20 ahead, and the hidden ghost starts at x 50 on z 10.408.
        ghosts.crosslantai1.transform.position = new Vector3(0, 0, 20);
        ghosts.ghost1.transform.position = new Vector3(50, 0, 10.408f);
        ghosts.ghost1.SetActive(false);
        Engine.Step();
        // Success plus event 1 on the next frame shows the ghost.
        MainScript.ritualberhasil = true;
        MainScript.eventnumber = 1;
        Engine.Step();
        return ghosts;
    }

    [Fact]
    public void TheShadowGhostTakesSixStepsAndTheStillWaitingPlayerLoses()
    {
        var ghosts = Floor1Ghost();
        Assert.True(ghosts.ghost1.activeSelf && !ghosts.pertanyaanlantai1.activeSelf);
        // After 945 frames the ghost is at x 32 and the up button is shown; 270 frames later the
        // button is hidden.
        Engine.Step(90 * 10 + 45);
        Assert.Equal(32f, ghosts.ghost1.transform.position.x, 0.01f);
        Assert.True(ghosts.tombolkeatas.activeSelf);
        Engine.Step(90 * 3);
        Assert.False(ghosts.tombolkeatas.activeSelf);
        // 270 frames on, the ghost has moved 9 more, from 32 to 23, and only after a further 270
        // frames is kalah set.
        Engine.Step(90 * 3);
        Assert.Equal(23f, ghosts.ghost1.transform.position.x, 0.01f);
        Assert.False(MainScript.kalah);
        Engine.Step(90 * 3);
        Assert.True(MainScript.kalah);
    }

    [Fact]
    public void TheShadowGhostHidesWhenThePlayerHasLeftTheEvent()
    {
        var ghosts = Floor1Ghost();
        // Setting event 0 before the ghost's steps hides it, and 1755 frames pass without a loss.
        MainScript.eventnumber = 0;
        Engine.Step(90 * 19 + 45);
        Assert.False(ghosts.ghost1.activeSelf || MainScript.kalah);
    }

    [Fact]
    public void TheRoomGhostWaitsTurnsWarpsAndMakesThePlayerFlee()
    {
        LiftScene.Clean();
        var player = LiftScene.Player();
        var ghosts = Ghosts(player);
        ghosts.k1147.transform.position = new Vector3(0, 0, 1);
        ghosts.suarakamar.SetActive(false);
        Engine.Step();
        MainScript.eventnumber = 2;
        Engine.Step();
        Assert.True(ghosts.suarakamar.activeSelf);
        // The room sound plays from event 2 for at least 530 frames and is off by frame 550, when
        // the ghost has turned.
        Engine.Step(90 * 6 - 10);
        Assert.True(ghosts.suarakamar.activeSelf);
        Engine.Step(20);
        Assert.False(ghosts.suarakamar.activeSelf);
        Assert.True(ghosts.k1147.transform.rotation.w < 1f);
        ghosts.k1147.transform.position = new Vector3(0, 0, 5);
        // 185 frames after it is moved to z 5, the ghost is hidden at y 19.204.
        Engine.Step(90 * 2 + 5);
        var spot = ghosts.k1147.transform.position;
        Assert.False(ghosts.k1147.activeSelf);
        Assert.Equal(19.204f, spot.y, 0.001f);
        // Turning the player camera to face that spot shows the ghost again on the next frame.
        GameObject.Find("Camera player").transform.rotation = Quaternion.LookRotation(spot - player.transform.position);
        Engine.Step();
        Assert.True(ghosts.k1147.activeSelf);
        // 180 frames later the event returns to 0 and the player moves off at speed 4, ending near
        // y 19.6675 × 4 / 27.04 ≈ 2.909.
        Engine.Step(90 + 90);
        Assert.Equal(0, MainScript.eventnumber);
        Assert.Equal(4f, player.GetComponent<NavMeshAgent>().speed);
        Assert.Equal(19.6675f * 4f / 27.04f, player.transform.position.y, 0.1f);
    }

    [Fact]
    public void QuestionMarkerShowsAndHidesItsMesh()
    {
        LiftScene.Clean();
        var marker = new GameObject("pertanyaan");
        var mesh = marker.AddComponent<MeshRenderer>();
        var question = marker.AddComponent<Pertanyaan>();
        // Both calls act on the MeshRenderer on the same object as the Pertanyaan script.
        question.hilangkanmeshrenderer();
        Assert.False(mesh.enabled);
        question.munculkanmeshrenderer();
        Assert.True(mesh.enabled);
    }
}
