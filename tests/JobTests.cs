// The jobs of shared/JOBS.md, each built with the example's own scene builder and driven by its
// commands. The engine stand-in is one global world, so the tests run one at a time.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test rebuilds its scene through Program.start, which resets the frame count, keys and
/// objects, so no state carries over between tests.
/// </summary>
public class JobTests
{
    static void run(params string[] lines)
    {
        foreach (var line in lines)
            Program.run(line);
    }

    /// <summary>
    /// Like Program.find, this reaches inactive objects, but a missing name throws and fails the
    /// test instead of printing.
    /// </summary>
    static GameObject find(string name) => Engine.objects.First(o => o.name == name);
    static T get<T>(string name) => find(name).GetComponent<T>();
    static playervariables player => get<playervariables>("player");
    static Rigidbody2D body => get<Rigidbody2D>("player");
    static bool playing(string clip) => get<AudioController>("audio").sounds.First(s => s.name == clip).Source.isPlaying;

    /// <summary>
    /// Scripts get Awake, Start and their updates only inside a frame, so one frame makes the level
    /// live. Afterwards Time.time is 0.02 and the heat has drained once.
    /// </summary>
    static void level()
    {
        Program.start(1);
        run("frame");
    }

    [Fact]
    public void title_return_plays_sound_and_loads_level1_two_seconds_later()
    {
        Program.start(0);
        run("frame Return");
        Assert.True(get<AudioSource>("title").isPlaying);
        // Return came at time 0. After these 95 more frames Time.time is 1.92, still short of two
        // seconds, and the next ten frames pass 2.0.
        run("frame 95");
        Assert.Equal("Title", SceneManager.GetActiveScene().name);
        run("frame 10");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void title_fade_pulses_each_second_and_fifteen_times_faster_after_return()
    {
        Program.start(0);
        float alpha() => get<SpriteRenderer>("pressenter").color.a;
        // 26 frames make Time.time 0.52; the later checks fall at 1.0 and 1.9 seconds.
        run("frame 26");
        Assert.Equal(0.5f, alpha(), 1);
        run("frame 24");
        Assert.True(alpha() > 0.95f);
        run("frame 45");
        Assert.True(alpha() < 0.15f);
        run("frame Return", "frame 6");
        Assert.True(alpha() > 0.5f);
    }

    [Fact]
    public void walking_moves_by_heat_flips_the_sprite_and_sets_speed()
    {
        level();
        // After the first frame the heat is 0.298, just under 0.3, so the walk speed is the 4.8
        // that the band test gives for heat 0.2.
        run("frame 2 RightArrow");
        Assert.Equal(4.8f, body.velocity.x, 3);
        Assert.False(get<SpriteRenderer>("player").flipX);
        Assert.Equal(1f, get<Animator>("player").GetFloat("speed"));
        run("frame 2 LeftArrow");
        Assert.Equal(-4.8f, body.velocity.x, 3);
        Assert.True(get<SpriteRenderer>("player").flipX);
        // Walking left mirrors wallcheck from x 0.4 to -0.4.
        Assert.Equal(-0.4f, find("wallcheck").transform.localPosition.x, 3);
        run("frame");
        Assert.Equal(0f, get<Animator>("player").GetFloat("speed"));
    }

    [Fact]
    public void jumping_from_ground_and_groundcheck_trigger()
    {
        level();
        run("frame 2 RightArrow", "frame Space RightArrow");
        Assert.True(playing("jump"));
        Assert.False(playing("walk"));
        run("frame");
        Assert.Equal(6f, body.velocity.y, 3);
        Assert.False(get<Animator>("player").GetBool("isjumping"));
        run("place player 0 3", "frame");
        Assert.False(get<jump>("player").grounded);
        Assert.True(get<Animator>("player").GetBool("isjumping"));
        // A contact is sent at once, with no frame, so grounded follows the trigger messages
        // alone.
        run("enter groundcheck ground");
        Assert.True(get<jump>("player").grounded);
        run("exit groundcheck ground");
        Assert.False(get<jump>("player").grounded);
    }

    [Fact]
    public void heat_starts_at_0_3_drains_a_tenth_a_second_and_shows_on_the_slider()
    {
        level();
        Assert.Equal(0.3f, get<Slider>("heatbar").value, 4);
        run("frame 50");
        // 51 frames of 0.002 each, a tenth per second at 0.02 seconds a frame, take the heat from
        // 0.3 to 0.198, while the slider moves in tenths from 0.3 to 0.2.
        Assert.Equal(0.198f, player.heat, 4);
        Assert.Equal(0.2f, get<Slider>("heatbar").value, 4);
    }

    [Fact]
    public void heat_bar_colour_follows_the_heat()
    {
        level();
        // The fill reads the heat before it drains. 0.3 in the first frame gives green 0.8235 and
        // 0.298 in the next gives 0.6313. The crystal then lifts 0.296 to 0.696, which gives
        // 0.2823, as in the band test.
        Assert.Equal(0.8235f, get<Image>("heatfill").color.g, 3);
        run("frame");
        Assert.Equal(0.6313f, get<Image>("heatfill").color.g, 3);
        run("enter player crystal", "frame");
        Assert.Equal(0.2823f, get<Image>("heatfill").color.g, 3);
    }

    [Fact]
    public void crystal_gives_the_player_heat_and_goes()
    {
        level();
        float heat = player.heat;
        run("enter player crystal");
        // The heat rises on the contact itself, before any frame.
        Assert.Equal(heat + 0.4f, player.heat, 4);
        Assert.False(find("crystal").activeSelf);
    }

    [Fact]
    public void ice_friction_by_heat_and_1_off_ice()
    {
        level();
        // x 10 lies on the ice block, which spans 8 to 12. At heat 0.298 the ice friction takes
        // its lowest value, 0.05.
        run("place player 10 0", "frame");
        Assert.True(player.ice);
        Assert.Equal(0.05f, get<CapsuleCollider2D>("player").sharedMaterial.friction);
        run("place player 0 0", "frame");
        Assert.False(player.ice);
        Assert.Equal(1f, get<CapsuleCollider2D>("player").sharedMaterial.friction);
    }

    [Fact]
    public void melting_block_melts_under_a_hot_player_only()
    {
        level();
        run("enter player meltblock");
        Assert.False(get<Animator>("meltblock").GetBool("ismelting"));
        // At heat 0.298 the block ignores the player. The crystal takes the heat to 0.698 and one
        // frame drains it to 0.696, and with that heat the second contact starts the melt.
        run("enter player crystal", "frame", "enter player meltblock");
        Assert.True(get<Animator>("meltblock").GetBool("ismelting"));
        run("frame 14");
        Assert.Equal(1f, find("meltblock").transform.localScale.x);
        run("frame 20");
        Assert.True(find("meltblock").transform.localScale.x < 1);
        run("frame 420");
        Assert.False(find("meltblock").activeSelf);
    }

    [Fact]
    public void falling_icicle_is_freed_by_the_player()
    {
        level();
        run("enter player iciclezone");
        var icicle = get<Rigidbody2D>("icicle");
        Assert.Equal(RigidbodyConstraints2D.None, icicle.constraints & RigidbodyConstraints2D.FreezePositionY);
        Assert.Equal(-1f, icicle.velocity.y);
    }

    [Fact]
    public void icicle_hit_hides_it_kills_the_player_and_it_regrows_after_ground()
    {
        level();
        // The icicle and the player both have solid colliders, so this sends OnCollisionEnter2D to
        // each.
        run("place icicle 3 1", "enter icicle player");
        Assert.False(get<SpriteRenderer>("icicle").enabled);
        Assert.False(get<PolygonCollider2D>("icicle").enabled);
        Assert.True(get<Rigidbody2D>("icicle").isKinematic);
        run("frame");
        Assert.False(find("player").activeSelf);
        // 4 is the icicle's start height.
        Assert.Equal(4f, find("icicle").transform.position.y);
        run("frame 50");
        Assert.True(get<SpriteRenderer>("icicle").enabled);
        run("enter icicle ground", "frame");
        Assert.Equal(0f, find("icicle").transform.localScale.x, 3);
        run("frame 45");
        Assert.True(get<Rigidbody2D>("icicle").isKinematic);
        run("frame 10");
        Assert.False(get<Rigidbody2D>("icicle").isKinematic);
        Assert.True(get<SpriteRenderer>("icicle").enabled);
    }

    [Theory]
    [InlineData("frame 150 RightArrow")]
    [InlineData("enter icicle player")]
    [InlineData("invisible player")]
    public void death_by_cold_icicle_or_leaving_the_view(string cause)
    {
        level();
        Assert.True(playing("tune"));
        // 150 frames drain 0.3 of heat, more than the 0.294 left after the first three frames.
        run("frame 2 RightArrow", cause, "frame RightArrow");
        Assert.False(find("player").activeSelf);
        Assert.False(get<jump>("player").enabled);
        Assert.False(playing("walk"));
        Assert.True(playing("die"));
        Assert.True(get<SpriteRenderer>("Diescreen").enabled);
    }

    [Fact]
    public void restart_after_a_death_reloads_the_level_as_at_its_start()
    {
        level();
        // R is held in the frame after the death, and the next frame runs the rebuilt level's
        // first Awake, Start and updates. So the heat is 0.298 again, as after a fresh level's
        // first frame.
        run("invisible player", "frame R", "frame");
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.True(find("player").activeSelf);
        Assert.Equal(0.298f, player.heat, 4);
        Assert.False(get<SpriteRenderer>("Diescreen").enabled);
    }

    [Fact]
    public void exit_loads_the_next_level_and_nothing_after_the_last()
    {
        level();
        // The exit's box is solid, so the contact is OnCollisionEnter2D; the load itself waits for
        // the end of the next frame.
        run("enter player exit", "frame");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        var last = find("player");
        // Level2 is last in the build list, so this contact loads nothing and the player stays the
        // object already taken.
        run("frame", "enter player exit", "frame");
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        Assert.Same(last, find("player"));
    }

    [Fact]
    public void sounds_get_their_own_sources_and_walk_plays_while_walking()
    {
        level();
        var sources = get<AudioController>("audio").sounds.Select(s => s.Source).ToList();
        Assert.Equal(new[] { "tune", "walk", "jump", "die" }, sources.Select(s => s.clip.name));
        Assert.Equal(new[] { true, true, false, false }, sources.Select(s => s.loop));
        Assert.All(sources, s => Assert.Equal(0.5f, s.volume));
        run("frame 11 RightArrow");
        // walk started in the first of these frames at Time.time 0.02, and eleven frames later the
        // clock reads 0.24, so its time is 0.22.
        Assert.Equal(11 * 0.02f, sources[1].time, 3);
        run("frame");
        Assert.False(playing("walk"));
    }

    [Fact]
    public void parallax_moves_against_the_player()
    {
        level();
        run("frame 2 RightArrow", "frame 10");
        Assert.Equal(-0.44f, find("background").transform.position.x, 3);
        Assert.Equal(0f, find("background").transform.position.y);
        run("frame Space", "frame");
        Assert.Equal(-0.02f, find("background").transform.position.y, 3);
    }

    [Fact]
    public void orb_follows_its_spot_without_overshooting_and_turns()
    {
        level();
        var orb = find("orb").transform;
        run("frame 9");
        // The orb starts 1.0198 from the spot, the square root of 1 + 0.04. The expected gap
        // matches 0.06 a frame, speed 3 times 0.02, over the ten frames so far, and 20 degrees
        // matches 2 a frame.
        Assert.Equal(1.0198f - 0.6f, Vector3.Distance(orb.position, find("orbspot").transform.position), 3);
        Assert.Equal(20f, orb.rotation.eulerAngles.z);
        run("frame 10");
        // Twenty frames allow 1.2, more than the gap, and the orb ends on the spot, not past it.
        Assert.Equal(0f, Vector3.Distance(orb.position, find("orbspot").transform.position));
        run("frame 161");
        // 181 frames at 2 degrees make 362, read back as 2.
        Assert.Equal(2f, orb.rotation.eulerAngles.z);
    }

    [Fact]
    public void lava_blinks_yellow_to_red_and_back_every_two_seconds()
    {
        level();
        Assert.Equal(Color.yellow.g, get<SpriteRenderer>("lava").color.g, 3);
        // Each 50 frames are one second: red at one second, yellow again at two.
        run("frame 50");
        Assert.Equal(0f, get<SpriteRenderer>("lava").color.g, 3);
        run("frame 50");
        Assert.Equal(Color.yellow.g, get<SpriteRenderer>("lava").color.g, 3);
    }

    [Fact]
    public void sign_shows_while_the_player_is_inside()
    {
        level();
        run("enter player sign");
        Assert.True(get<SpriteRenderer>("sign").enabled);
        run("exit player sign");
        Assert.False(get<SpriteRenderer>("sign").enabled);
    }

    [Fact]
    public void any_trigger_contact_removes_the_pickup()
    {
        level();
        run("enter wall pickuptrigger");
        Assert.False(find("pickup").activeSelf);
    }

    [Theory]
    [InlineData(0.2f, 4.8f, 0.6313f, 0.05f)]
    [InlineData(0.3f, 8.4f, 0.8235f, 0.2f)]
    [InlineData(0.6f, 14.4f, 0.2823f, 0.4f)]
    [InlineData(1f, 0f, 0.6313f, 0.05f)]
    public void heat_bands_set_walking_speed_bar_colour_and_ice_friction(float heat, float speed, float green, float friction)
    {
        level();
        run("place player 10 0");
        // The heat is set again before each frame because each frame drains it; the player stands
        // on the ice so the friction band applies.
        player.heat = 0.2f;
        run("frame");
        for (int i = 0; i < 2; i++)
        {
            player.heat = heat;
            run("frame RightArrow");
        }
        Assert.Equal(speed, body.velocity.x, 3);
        Assert.Equal(green, get<Image>("heatfill").color.g, 3);
        Assert.Equal(friction, get<CapsuleCollider2D>("player").sharedMaterial.friction);
    }

    [Fact]
    public void heat_is_clamped_to_1_before_it_drains()
    {
        level();
        player.heat = 1.5f;
        run("frame");
        // 1.5 is cut to 1, then one frame drains 0.002.
        Assert.Equal(0.998f, player.heat, 4);
    }

    [Theory]
    [InlineData("crystal")]
    [InlineData("meltblock")]
    [InlineData("iciclezone")]
    [InlineData("exit")]
    [InlineData("sign")]
    public void contact_by_another_object_changes_no_heat_scene_or_sprite(string target)
    {
        level();
        var start = find("player");
        float heat = player.heat;
        // The wall is solid, so the crystal, zone and sign get trigger messages, and the melt
        // block and exit get collision messages. Only the crystal reacts, going without giving
        // heat.
        run($"enter wall {target}");
        Assert.Equal(heat, player.heat);
        run("frame");
        Assert.Same(start, find("player"));
        Assert.Equal(target != "crystal", find("crystal").activeSelf);
        Assert.False(get<Animator>("meltblock").GetBool("ismelting"));
        Assert.Equal(RigidbodyConstraints2D.FreezePositionY, get<Rigidbody2D>("icicle").constraints);
        Assert.False(get<SpriteRenderer>("sign").enabled);
    }

    [Theory]
    [InlineData("LeftArrow", 0f)]
    [InlineData("RightArrow", 4.8f)]
    public void a_wall_within_wallchecks_reach_blocks_the_walk(string key, float speed)
    {
        level();
        // At x -4.7 the player is 0.3 from the wall's right edge at -5, so only a left walk is
        // stopped.
        run("place player -4.7 0", $"frame 2 {key}");
        Assert.Equal(speed, System.Math.Abs(body.velocity.x), 3);
    }

    [Theory]
    [InlineData("1", "2", 0f)]
    [InlineData("2", "1", 6f)]
    [InlineData("0", "0", 6f)]
    public void releasing_space_stops_the_jump_only_while_rising(string from, string to, float speed)
    {
        level();
        // The engine moves nothing by itself, so placing the player from one height to the other
        // is what makes it rise or fall when Space is let go.
        run("frame Space", "frame Space", $"place player 0 {from}", "frame Space", $"place player 0 {to}", "frame", "frame");
        Assert.Equal(speed, body.velocity.y, 3);
    }

    [Theory]
    [InlineData("walk", false, 0.1f)]
    [InlineData("walk", true, 0f)]
    [InlineData("jump", false, 0f)]
    public void a_looping_sound_is_not_restarted_while_it_plays(string name, bool stop, float time)
    {
        level();
        var audio = get<AudioController>("audio");
        audio.play(name);
        run("frame 5");
        if (stop)
            audio.stop(name);
        audio.play(name);
        Assert.True(playing(name));
        // A looping walk keeps its start, so its time is five frames, 0.1 seconds. After a stop,
        // or for the one-shot jump, play starts again from 0.
        Assert.Equal(time, audio.sounds.First(s => s.name == name).Source.time, 3);
    }
}
