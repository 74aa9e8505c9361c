// The game's start. It does the engine's part: builds the scenes as an editor would, feeds the
// keys and contacts from standard input, and shows what the scripts did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Starts on the title scene, then runs each line of standard input as one command until input
    /// ends.
    /// </summary>
    public static void Main()
    {
        start(0);
        for (string line; (line = Console.ReadLine()) != null;)
            run(line);
    }

    /// <summary>Registers the build list and loads the scene at index.</summary>
    public static void start(int index)
    {
        // The build list is rebuilt on each start. Index 0 is the title, and indexes 1 and 2 share
        // the level builder, so both levels are the same set of objects.
        Engine.scenes = new() { ("Title", title), ("Level1", level), ("Level2", level) };
        Engine.start(index);
        loaded();
    }

    static void loaded()
    {
        var scene = SceneManager.GetActiveScene();
        Console.WriteLine($"scene {scene.buildIndex} {scene.name}");
    }

    /// <summary>Runs one command: frame, enter, exit, place, invisible or show.</summary>
    public static void run(string line)
    {
        // Empty entries are dropped, so a blank line gives no words and takes the empty case.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A word past the end reads as empty, so a short command goes on with empty names instead
        // of failing on the index.
        string word(int i) => i < words.Length ? words[i] : "";
        switch (word(0))
        {
            case "":
                break;
            case "frame":
                frames(words.Skip(1).ToList());
                break;
            case "enter":
            case "exit":
                // Only active objects are found, and each must carry a Collider2D; the object's
                // first collider is the one used.
                var a = GameObject.Find(word(1))?.GetComponent<Collider2D>();
                var b = GameObject.Find(word(2))?.GetComponent<Collider2D>();
                if (a == null || b == null)
                    Console.WriteLine($"no object with a collider named {(a == null ? word(1) : word(2))}");
                else
                    contact(a, b, word(0) == "enter" ? "Enter" : "Exit");
                break;
            case "place":
                // Sets the world position with z at 0. The invariant culture makes a dot the
                // decimal mark whatever the machine's locale.
                find(word(1))?.transform.position = new Vector3(float.Parse(word(2), CultureInfo.InvariantCulture), float.Parse(word(3), CultureInfo.InvariantCulture), 0);
                break;
            case "invisible":
                find(word(1))?.SendMessage("OnBecameInvisible", null);
                break;
            case "show":
                var o = find(word(1));
                if (o != null)
                    Console.WriteLine(show(o));
                break;
            default:
                Console.WriteLine($"unknown command {word(0)}");
                break;
        }
    }

    /// <summary>
    /// A leading integer is the frame count, default 1, and every frame holds all the listed keys,
    /// so "frame 2 RightArrow" runs two frames holding RightArrow. As the same keys stay held, a
    /// key reads as newly pressed at most in the first of those frames.
    /// </summary>
    static void frames(List<string> words)
    {
        int count = 1;
        if (words.Count > 0 && int.TryParse(words[0], out var n))
        {
            count = n;
            words.RemoveAt(0);
        }
        // Every key is checked before any frame runs, so one unknown name cancels the whole
        // command.
        var keys = new KeyCode[words.Count];
        for (int i = 0; i < words.Count; i++)
            if (!Enum.TryParse(words[i], out keys[i]))
            {
                Console.WriteLine($"unknown key {words[i]}");
                return;
            }
        // A count of zero or less runs nothing. Frames after a load run in the new scene with the
        // same keys, and each load prints the scene line.
        for (int i = 0; i < count; i++)
            if (Engine.frame(keys))
                loaded();
    }

    /// <summary>Any object of the scene, active or not.</summary>
    static GameObject find(string name)
    {
        // Unlike GameObject.Find, this reaches a deactivated player; with duplicate names the
        // object built first is returned.
        var o = Engine.objects.FirstOrDefault(o => o.name == name);
        if (o == null)
            Console.WriteLine($"unknown object {name}");
        return o;
    }

    /// <summary>
    /// If either collider is a trigger, both objects get OnTriggerEnter2D or OnTriggerExit2D with
    /// the other's collider. Two solid colliders get OnCollisionEnter2D with a Collision2D naming
    /// the other object, and their exit sends nothing. So "enter player crystal" meets the
    /// crystal's trigger box, and the player and the crystal each get OnTriggerEnter2D.
    /// </summary>
    static void contact(Collider2D a, Collider2D b, string kind)
    {
        if (a.isTrigger || b.isTrigger)
        {
            a.gameObject.SendMessage($"OnTrigger{kind}2D", b);
            b.gameObject.SendMessage($"OnTrigger{kind}2D", a);
        }
        else if (kind == "Enter")
        {
            a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
            b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
        }
    }

    /// <summary>
    /// Name, active flag, world position, scale and z angle come first, then one part per component
    /// in the order added; a null state, as for the Transform, adds nothing.
    /// </summary>
    static string show(GameObject o)
    {
        var t = o.transform;
        var parts = o.components.Select(state).Where(s => s != null)
            .Prepend($"{o.name} active={o.activeSelf} position={t.position} scale={t.localScale} rotation={t.rotation.eulerAngles.z}");
        return string.Join(" | ", parts);
    }

    /// <summary>
    /// Arms are matched by type. A stopped AudioSource or any other engine component gives null and
    /// drops out. For a script, only the public instance fields declared by its own class are
    /// listed, so inherited ones such as enabled, and all properties, are left out.
    /// </summary>
    static string state(Component c) => c switch
    {
        SpriteRenderer s => $"sprite enabled={s.enabled} color={s.color} flipX={s.flipX}",
        Rigidbody2D r => $"body velocity={r.velocity} kinematic={r.isKinematic} constraints={r.constraints}",
        Collider2D k => $"{k.GetType().Name} enabled={k.enabled} friction={k.sharedMaterial?.friction}",
        Animator a => "animator " + string.Join(" ", a.parameters.Select(p => $"{p.Key}={p.Value}")),
        AudioSource a => a.isPlaying ? $"playing {a.clip?.name} for {a.time:F2}s" : null,
        Slider s => $"slider value={s.value}",
        Image i => $"image color={i.color}",
        MonoBehaviour m => m.GetType().Name + " " + string.Join(" ", m.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(f => $"{f.Name}={text(f.GetValue(m))}")),
        _ => null,
    };

    /// <summary>
    /// A component reports its object's name, so a Rigidbody2D field that points at the player's
    /// body prints player.
    /// </summary>
    static object text(object value) => value is UnityEngine.Object o ? o.name : value;

    /// <summary>
    /// The constructor adds the object to the current scene. The parent is set first so the offset
    /// is local to it, e.g. groundcheck at (0, -0.6) under the player.
    /// </summary>
    static GameObject make(string name, float x, float y, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    static Collider2D box(GameObject o, float width, float height, bool trigger = false)
    {
        var c = o.AddComponent<BoxCollider2D>();
        c.size = new Vector2(width, height);
        c.isTrigger = trigger;
        return c;
    }

    static void title()
    {
        var title = make("title", 0, 0);
        title.AddComponent<AudioSource>().clip = new AudioClip { name = "title" };
        title.AddComponent<presenter>();
        var enter = make("pressenter", 0, -2);
        enter.AddComponent<SpriteRenderer>();
        enter.AddComponent<Startfader>();
    }

    /// <summary>
    /// Runs for both levels after the load has emptied the object list, so every load builds fresh
    /// copies with their start values.
    /// </summary>
    static void level()
    {
        var player = make("player", 0, 0);
        player.tag = "Player";
        var body = player.AddComponent<Rigidbody2D>();
        var capsule = player.AddComponent<CapsuleCollider2D>();
        capsule.size = new Vector2(0.5f, 1);
        capsule.sharedMaterial = new PhysicsMaterial2D();
        player.AddComponent<SpriteRenderer>();
        var animator = player.AddComponent<Animator>();
        player.AddComponent<playervariables>();
        var jumper = player.AddComponent<jump>();
        var walker = player.AddComponent<mover>();
        player.AddComponent<diescript>();
        // The heat band test reads these back as the capsule's friction on ice: 0.05, 0.2 and 0.4.
        player.AddComponent<frictioncontroller>().friction = new Vector3(0.05f, 0.2f, 0.4f);
        var feet = make("groundcheck", 0, -0.6f, player.transform);
        box(feet, 0.4f, 0.1f, true);
        // The feet trigger and the jump script point at each other; both links are set before the
        // first frame runs Awake and Start.
        feet.AddComponent<groundcheck>().jump = jumper;
        jumper.groundcheck = feet.transform;
        jumper.animator = animator;
        walker.jump = jumper;
        walker.wallcheck = make("wallcheck", 0.4f, 0, player.transform).transform;
        walker.animator = animator;
        var spot = make("orbspot", 0, 0.8f, player.transform);

        // Taking each box as its position plus or minus half its size, the ground spans x -5 to 5
        // with its top at y -0.5, the ice spans x 8 to 12 and the wall spans x -6 to -5.
        var ground = make("ground", 0, -1);
        ground.tag = "ground";
        box(ground, 10, 1);
        var ice = make("IceBlock", 10, -1);
        ice.tag = "ground";
        box(ice, 4, 1);
        box(make("wall", -5.5f, 0.5f), 1, 2);

        var crystal = make("crystal", 2, 0);
        box(crystal, 0.5f, 0.5f, true);
        crystal.AddComponent<crystal>();
        var melt = make("meltblock", 6.5f, -1);
        melt.tag = "ground";
        box(melt, 1, 1);
        melt.AddComponent<blockresize>().animator = melt.AddComponent<Animator>();
        var icicle = make("icicle", 3, 4);
        var icicleBody = icicle.AddComponent<Rigidbody2D>();
        icicleBody.constraints = RigidbodyConstraints2D.FreezePositionY;
        icicle.AddComponent<PolygonCollider2D>();
        icicle.AddComponent<SpriteRenderer>();
        icicle.AddComponent<icicleDeact>().respawn = 1;
        var zone = make("iciclezone", 3, 0);
        box(zone, 1, 2, true);
        zone.AddComponent<fallingIcicle>().rb = icicleBody;
        var exit = make("exit", 14, 0);
        box(exit, 1, 2);
        exit.AddComponent<Nextlevel>();
        var sign = make("sign", -2, 0);
        box(sign, 1, 1, true);
        sign.AddComponent<SpriteRenderer>().enabled = false;
        sign.AddComponent<onetimetrigger>();
        var pickup = make("pickup", -3, 0);
        pickup.AddComponent<Rigidbody2D>();
        var pickupTrigger = make("pickuptrigger", 0, 0, pickup.transform);
        box(pickupTrigger, 0.5f, 0.5f, true);
        pickupTrigger.AddComponent<ontrigger>();

        // Its target is orbspot, a child 0.8 above the player, so the orb follows the player.
        var orb = make("orb", 1, 1).AddComponent<OrbFolow>();
        orb._placeholder = spot.transform;
        orb.speed = 3;
        orb.rotation = 2;
        var background = make("background", 0, 0).AddComponent<Parallex>();
        background._placeholder = body;
        background.speed = 2;
        background.ystep = 0.5f;
        var lava = make("lava", 0, -5);
        lava.AddComponent<SpriteRenderer>();
        lava.AddComponent<blinkingcollors>();
        // The fill reads the heat before the bar's counter drains it in the same frame.
        var fill = make("heatfill", 0, 0);
        fill.AddComponent<Image>();
        fill.AddComponent<heatbarscript>().rb = body;
        var bar = make("heatbar", 0, 0);
        bar.AddComponent<Slider>();
        var counter = bar.AddComponent<heatcounter>();
        counter.rb = body;
        counter._timer = 1;
        make("Diescreen", 0, 0).AddComponent<SpriteRenderer>().enabled = false;
        // Each sound gets a clip of its own name; tune and walk loop, and all play at half volume.
        make("audio", 0, 0).AddComponent<AudioController>().sounds = new[] { "tune", "walk", "jump", "die" }
            .Select(n => new sound { name = n, loop = n == "tune" || n == "walk", volume = 0.5f, clip = new AudioClip { name = n } }).ToArray();
        make("camera", 0, 0).AddComponent<restartlevel>();
    }
}
