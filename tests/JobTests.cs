// The jobs of shared/JOBS.md, each built with the example's own scene builder and driven by its
// commands. The engine stand-in is one global world, so the tests run one at a time.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    static void run(params string[] lines)
    {
        foreach (var line in lines)
            Program.run(line);
    }

    static GameObject find(string name) => Engine.objects.First(o => o.name == name);
    static T get<T>(string name) => find(name).GetComponent<T>();
    static playervariables player => get<playervariables>("player");
    static Rigidbody2D body => get<Rigidbody2D>("player");
    static bool playing(string clip) => get<AudioController>("audio").sounds.First(s => s.name == clip).Source.isPlaying;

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
        run("frame 2 RightArrow");
        Assert.Equal(4.8f, body.velocity.x, 3);
        Assert.False(get<SpriteRenderer>("player").flipX);
        Assert.Equal(1f, get<Animator>("player").GetFloat("speed"));
        run("frame 2 LeftArrow");
        Assert.Equal(-4.8f, body.velocity.x, 3);
        Assert.True(get<SpriteRenderer>("player").flipX);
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
        run("enter groundcheck ground");
        Assert.True(get<jump>("player").grounded);
        run("exit groundcheck ground");
        Assert.False(get<jump>("player").grounded);
    }

    [Fact]
    public void heat_starts_at_0_3_drains_a_tenth_a_second_and_shows_on_the_slider()
    {
        Program.start(1);
        run("frame");
        Assert.Equal(0.3f, get<Slider>("heatbar").value, 4);
        run("frame 50");
        Assert.Equal(0.198f, player.heat, 4);
        Assert.Equal(0.2f, get<Slider>("heatbar").value, 4);
    }
}
