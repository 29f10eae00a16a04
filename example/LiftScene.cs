// The scene's part, which Unity's scene file does in the game: creates on the engine stand-in what
// the right lift's scene holds, wires the scripts' fields as the scene does, and gives every other
// field that a script names a fresh empty object.
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;

public class LiftScene
{
    /// <summary>Each floor's height: 0 is the ground floor (lobby), then floors 1 to 11.</summary>
    public static readonly float[] Heights = { -2.803f, 0.08f, 2.005f, 3.929f, 5.854f, 7.778f, 9.698f, 11.625f, 13.545f, 15.475f, 17.4f, 19.325f };

    public readonly GameObject player, npc;
    public readonly elevator lift;
    public readonly tombolelevator buttons;
    public readonly panelelevatormanager[] floors = new panelelevatormanager[Heights.Length];
    public readonly untukmasukkeluarlift inside;
    public readonly ritualmanager ritual;

    /// <summary>Empties the world and builds the scene; its scene button resets MainScript at Start.</summary>
    public LiftScene()
    {
        Clean();
        foreach (var name in new[] { "hitamloby", "Spotlightliftkoridor", "lampuliftkiri", "lampuliftkanan" })
            new GameObject(name);
        player = Player(new Vector3(12f, Heights[1], -8.42f));
        npc = new GameObject("NPClantai5");
        lift = Car("paketliftkanan", "lift", -8.42f);
        buttons = new GameObject("tombolelevatorkanan").AddComponent<tombolelevator>();
        buttons.lift = lift.gameObject;
        for (int n = 0; n < floors.Length; n++)
        {
            var trigger = new GameObject(n == 0 ? "colider lantai dasar" : "colider lantai " + n);
            trigger.transform.position = new Vector3(10f, Heights[n], -9.7f);
            trigger.AddComponent<BoxCollider>().size = new Vector3(6f, 1f, 6f);
            var panel = floors[n] = trigger.AddComponent<panelelevatormanager>();
            panel.poslantai = n;
            panel.nomor = n == 0 ? "L" : n.ToString();
            // Every floor shows the same lift displays.
            if (n > 0)
                foreach (var field in typeof(panelelevatormanager).GetFields().Where(f => f.FieldType == typeof(TextMeshPro)))
                    field.SetValue(panel, field.GetValue(floors[0]));
            Fill(panel);
            panel.tombolnyala.SetActive(false);
            panel.tombolnyala2.SetActive(false);
        }
        inside = new GameObject("dalam lift kanan").AddComponent<untukmasukkeluarlift>();
        inside.nilai = inside.kanan = true;
        inside.npc = npc;
        inside.transform.position = lift.transform.position;
        inside.transform.parent = lift.transform;
        inside.gameObject.AddComponent<BoxCollider>();
        Fill(inside);
        ritual = new GameObject("ritualmanager").AddComponent<ritualmanager>();
        ritual.NPClantai5 = npc;
        ritual.npc = npc.AddComponent<NavMeshAgent>();
        ritual.tombolelevatorkanan = buttons.gameObject;
        Fill(ritual);
        foreach (var hidden in new[] { npc, ritual.kombinasiobj, ritual.cross })
            hidden.SetActive(false);
    }

    /// <summary>An empty world whose scene button resets MainScript at Start, as the game does.</summary>
    public static void Clean()
    {
        Engine.Reset();
        new GameObject("tombol menu").AddComponent<tombolantarscene>();
    }

    /// <summary>The player, named "player" and tagged Player, with a box and an agent.</summary>
    public static GameObject Player(Vector3 at = default)
    {
        var player = new GameObject("player") { tag = "Player" };
        player.transform.position = at;
        player.AddComponent<BoxCollider>().size = new Vector3(0.4f, 1.6f, 0.4f);
        player.AddComponent<NavMeshAgent>();
        return player;
    }

    /// <summary>A lift car at floor 1 with its elevator, door Animator, sounds, buttons' lights and arrows.</summary>
    public elevator Car(string name, string tag, float z)
    {
        var car = new GameObject(name) { tag = tag };
        car.transform.position = new Vector3(9.73f, Heights[1], z);
        car.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1f, 1.5f);
        car.AddComponent<Animator>();
        var script = car.AddComponent<elevator>();
        script.player = player;
        script.liftygdipilih = car;
        script.NPC5a = npc;
        script.suarapintulift = Fill(new GameObject("suarapintulift").AddComponent<pintulift>()).gameObject;
        script.suarajalanlift = Fill(new GameObject("suarajalanlift").AddComponent<suaralift>()).gameObject;
        Fill(script);
        // The running sound, the lit buttons and the arrows are off until a trip asks for them.
        script.suarajalanlift.GetComponent<suaralift>().jalan.enabled = false;
        foreach (var off in new[] { "dasar1", "satu1", "dua1", "tiga1", "empat1", "lima1", "enam1", "tujuh1", "delapan1",
                                    "sembilan1", "sepuluh1", "sebelas1", "panahatas", "panahbawah", "panahataspanelluar", "panahbawahpanelluar" })
            ((GameObject)typeof(elevator).GetField(off).GetValue(script)).SetActive(false);
        return script;
    }

    /// <summary>
    /// Gives each empty field that the Inspector shows (public or [SerializeField]) a fresh object of
    /// its own: a GameObject, or a new object holding the component. Sounds get a blank one-second clip.
    /// </summary>
    public static T Fill<T>(T script) where T : Component
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!(field.IsPublic || field.IsDefined(typeof(SerializeField))) || field.GetValue(script) != null)
                continue;
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, new GameObject(field.Name));
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                var component = new GameObject(field.Name).AddComponent(field.FieldType);
                if (component is AudioSource sound)
                    sound.clip = AudioClip.Create(field.Name, 44100, 1, 44100, false);
                field.SetValue(script, component);
            }
        }
        return script;
    }

    /// <summary>Runs frames until done, or until the limit.</summary>
    public static void Until(Func<bool> done, int limit = 3000)
    {
        for (int i = 0; i < limit && !done(); i++)
            Engine.Step();
    }

    /// <summary>The player steps into the car.</summary>
    public void StepIn() => player.transform.position = lift.transform.position;

    /// <summary>Presses a floor as the VR pointer does, once the game no longer holds presses back.</summary>
    public void Press(int floor)
    {
        Until(() => !MainScript.jeda);
        buttons.terimainput(floor);
        buttons.konfirmasitombolvr();
        Engine.Step(20);
        buttons.stop();
    }

    /// <summary>Presses a floor, then runs frames until the doors have shut and opened again.</summary>
    public void Ride(int floor)
    {
        Press(floor);
        var doors = lift.GetComponent<Animator>();
        bool shut = false;
        Until(() => (shut |= doors.GetFloat("pospintulift") > 0f) && doors.GetFloat("pospintulift") <= 0f && !MainScript.liftsibuk);
    }

    /// <summary>MainScript's shared state, by name.</summary>
    public static (string name, string value)[] Flags() =>
        typeof(MainScript).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => (f.Name, f.GetValue(null) is int[] list ? string.Join(" ", list) : f.GetValue(null)?.ToString()))
            .ToArray();
}
