/*
 * xUnit tests that drive the game through the engine's host calls. Each test loads a scene from
 * Levels, advances time with Engine.Wait, Frame, Click and Press, and then checks object state,
 * texts, counters and the PlayerPrefs file. The helpers turn a bird's world position into a screen
 * click and play a Game scene past its intro. The engine, PlayerPrefs and the AdMediator counter
 * are static, so every test loads its level first. Ad counts and high scores are compared with
 * values the test reads or sets itself.
 */
using System.Linq;
using RoadCrossing;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one static world, so the tests run one at a time, each in a scene that play/ builds.
public class GameTests
{
    /// <summary>
    /// Runs once, before the first test, so every level name resolves.
    /// </summary>
    static GameTests() => Levels.Register();

    static void Load(string level) => Application.LoadLevel(level);

    static PlayerInput Player => GameObject.Find("Main Camera").GetComponent<PlayerInput>();

    static GameObject[] Birds(string tag = "ShootingObject") => GameObject.FindGameObjectsWithTag(tag);

    /// <summary>Loads the Game scene and plays through the dog's 3 s intro: one bird is out.</summary>
    static PlayerInput StartRound()
    {
        Load("Game");
        // 3.05 s is 305 frames of 0.01 s, five past the intro's 3 s timer.
        Engine.Wait(3.05f);
        return Player;
    }

    static void Click(GameObject bird)
    {
        // Converts to the pixel that Engine.Click expects. For example, with the camera at (0,
        // 2.5) and size 3.5 (1/600 of 7 units per pixel), world (0, 2.5) maps to pixel (400, 300).
        var p = Camera.main.WorldToScreenPoint(bird.transform.position);
        Engine.Click(p.x, p.y);
    }

    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void Start_text_blinks_every_quarter_second_then_stays_after_25_seconds()
    {
        Load("Menu");
        const string shown = "CLICK HERE TO START";
        // The waits add up, so the text is checked at 0.1, 0.3, 0.55, 24.6, 25.1 and 25.6 s. The
        // last two checks are half a second apart and find it shown both times.
        foreach (var (seconds, text) in new[] { (0.1f, ""), (0.2f, shown), (0.25f, ""), (24.05f, ""), (0.5f, shown), (0.5f, shown) })
        {
            Engine.Wait(seconds);
            Assert.Equal(text, Text("StartText"));
        }
    }

    [Fact]
    public void Start_button_loads_the_game_and_an_unknown_level_leaves_the_scene()
    {
        Load("Menu");
        var button = GameObject.Find("StartButton").GetComponent<RCGLoadLevel>();
        // The unknown name only prints an error, so the Menu scene is left as it was.
        button.LoadLevel("Nowhere");
        Engine.Wait(0.2f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("StartText"));

        button.LoadLevel("Game");
        // Right after the call the button still exists and its click sound plays, so the load is
        // delayed. After 0.2 s Game has replaced Menu.
        Assert.True(GameObject.Find("StartButton") && button.audio.isPlaying);
        Engine.Wait(0.2f);
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Null(GameObject.Find("StartText"));
        Assert.NotNull(Player);
    }

    [Fact]
    public void Escape_quits()
    {
        Load("Menu");
        Engine.Wait(0.1f);
        Assert.False(Engine.Quit);
        // Press runs exactly one frame with the key held.
        Engine.Press(KeyCode.Escape);
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void Dog_intro_holds_the_player_back_then_lets_the_first_spawner_out()
    {
        Load("Game");
        // At 2.9 s the intro's 3 s timer has not run out yet. By 3.05 s it has, and the intro
        // object is gone.
        Engine.Wait(2.9f);
        Assert.False(Player.enabled);
        Assert.Null(GameObject.Find("ObjectSpawner"));
        Assert.Empty(Birds());
        Engine.Wait(0.15f);
        Assert.True(Player.enabled);
        Assert.NotNull(GameObject.Find("ObjectSpawner"));
        Assert.Single(Birds());
        Assert.Null(GameObject.Find("DogIntro"));
    }

    [Fact]
    public void First_spawner_sends_a_bird_every_7_seconds_and_clouds_come_every_8_without_bullets()
    {
        Load("Game");
        int Clouds() => Engine.Scene.Count(g => g.name == "Cloud(Clone)");
        // Checks fall at 2, 3.05, 7.55, 8.05 and 10.05 s. The second cloud arrives between 7.55
        // and 8.05, and by 10.05 a second bird is out, 7 s after the first.
        Engine.Wait(2);
        Assert.Equal((1, 0), (Clouds(), Player.i));
        Engine.Wait(1.05f);
        Assert.Equal((1, 1), (Birds().Length, Player.i));
        Engine.Wait(4.5f);
        Assert.Equal(1, Clouds());
        Engine.Wait(0.5f);
        Assert.Equal((2, 1), (Clouds(), Player.i));
        Engine.Wait(2);
        Assert.Equal((2, 2), (Birds().Length, Player.i));
    }

    [Fact]
    public void Second_spawner_starts_at_score_4_and_third_at_12_with_their_own_timers()
    {
        var player = StartRound();
        // The first spawner is switched off so that only the later ones change i. Score is set
        // directly, and each 0.05 s wait lets the player script react.
        player.swpam1.SetActive(false);
        player.Score = 3;
        Engine.Wait(0.05f);
        Assert.Null(GameObject.Find("ObjectSpawner2"));
        player.Score = 4;
        Engine.Wait(0.05f);
        Assert.Equal(2, player.i);
        player.Score = 11;
        Engine.Wait(0.05f);
        Assert.Null(GameObject.Find("ObjectSpawner3"));
        player.Score = 12;
        // Counted from setting Score to 12: i is still 2 at 10.8 s, 3 at 11 s, still 3 at 11.9 s
        // and 5 by 12.1 s. The two spawners' own timers therefore fall between those checks.
        Engine.Wait(10.8f);
        Assert.Equal(2, player.i);
        Engine.Wait(0.2f);
        Assert.Equal(3, player.i);
        Engine.Wait(0.9f);
        Assert.Equal(3, player.i);
        Engine.Wait(0.2f);
        Assert.Equal(5, player.i);
    }

    static void FliesWithinLimitsAndTurnsAtWall(GameObject bird, float wallSide)
    {
        var body = bird.rigidbody;
        Engine.Wait(0.05f);
        Assert.Equal(15, Vector3.Magnitude(body.velocity), 3);
        // A speed of 30 is cut back to 20 within one frame, after the 15 checked above.
        body.velocity = new Vector3(0, 30, 0);
        Engine.Wait(0.01f);
        Assert.Equal(20, Vector3.Magnitude(body.velocity), 3);

        // The bird's unit box meets the wall's box once their centres are under 1 apart, i.e. past
        // x 4. At 15 units per second from 3.9, that happens in the first 0.01 s frame, well
        // inside the 0.1 s wait.
        bird.transform.position = new Vector3(3.9f * wallSide, 2.5f, 0);
        body.velocity = new Vector3(15 * wallSide, 0, 0);
        var before = bird.transform.rotation.eulerAngles.y;
        Engine.Wait(0.1f);
        Assert.Equal((before + 180) % 360, bird.transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void Birds_keep_their_speed_within_limits_and_turn_round_at_the_side_walls()
    {
        Load("Menu");
        FliesWithinLimitsAndTurnsAtWall(GameObject.Find("Ball2"), 1);
        // The Game bird is tried against the left wall, where Ball2 was tried against the right.
        StartRound();
        FliesWithinLimitsAndTurnsAtWall(Birds().Single(), -1);
    }

    [Fact]
    public void A_shot_costs_a_bullet_and_scores_once_and_too_few_bullets_end_the_round()
    {
        var player = StartRound();
        var bird = Birds().Single();
        Click(bird);
        Assert.Equal((0, 1), (player.i, player.Score));
        Assert.Equal("dead duck", bird.tag);
        Assert.True(bird.rigidbody.useGravity && bird.GetComponent<BoxCollider>().isTrigger);
        Assert.False(bird.transform.GetChild(0).gameObject.activeInHierarchy);
        Assert.True(bird.transform.GetChild(1).gameObject.activeInHierarchy);
        Assert.Empty(Birds());

        // Clicking the dead bird again still costs a bullet but scores nothing.
        Click(bird);
        Assert.Equal((-1, 1), (player.i, player.Score));
        Click(bird);
        Assert.Equal(-1, player.i);
        // The round ends between 0.9 and 1.1 s after the third click.
        Engine.Wait(0.9f);
        Assert.False(player.dead);
        Engine.Wait(0.2f);
        Assert.True(player.dead);
    }

    [Fact]
    public void A_shot_bird_falling_into_Cube5_stops_its_countdown_shows_the_catch_and_leaves()
    {
        StartRound();
        var bird = Birds().Single();
        Click(bird);
        var countdown = bird.GetComponent<CounterScript>();
        // Capped at 1000 frames (10 s), so a bird that never reaches Cube5 fails the assertion
        // instead of looping forever.
        for (int n = 0; countdown.enabled && n < 1000; n++) Engine.Frame();
        Assert.False(countdown.enabled);
        Assert.False(bird.transform.GetChild(1).gameObject.activeInHierarchy);
        var caught = bird.transform.GetChild(2).gameObject;
        Engine.Wait(0.45f);
        Assert.False(caught.activeInHierarchy);
        Engine.Wait(0.1f);
        Assert.True(caught.activeInHierarchy);
        // The Caught child appears at y -0.6, between the Bottom wall and Cube5.
        Assert.Equal(-0.6f, caught.transform.position.y, 4);
        Engine.Wait(0.9f);
        Assert.True(bird);
        Engine.Wait(0.2f);
        Assert.False(bird);
    }

    [Fact]
    public void A_bird_that_times_out_blasts_costs_a_bullet_and_ends_the_round()
    {
        var player = StartRound();
        var bird = Birds().Single();
        var blast = bird.transform.GetChild(0).gameObject.audio;
        // With a 1 s countdown the blast comes between 0.9 and 1.1 s, and the round ends about 1.5
        // s later.
        bird.GetComponent<CounterScript>().timeCount = 1;
        Engine.Wait(0.9f);
        Assert.False(blast.isPlaying);
        Engine.Wait(0.2f);
        Assert.True(blast.isPlaying && bird.GetComponent<BoxCollider>().isTrigger);
        Assert.Equal(0, player.i);
        Engine.Wait(1.3f);
        Assert.False(player.dead);
        Engine.Wait(0.2f);
        Assert.True(player.dead);
    }

    /// <summary>Plays a round with the given score until five live birds end it, and 2 s on.</summary>
    static PlayerInput EndRoundWithFiveBirds(int score)
    {
        var player = StartRound();
        player.Score = score;
        // The first bird stands for one shot earlier and still falling: it is not counted.
        Birds().Single().tag = "dead duck";
        // Capped at 2000 frames (20 s) of spawning. One more frame after five live birds then ends
        // the round.
        for (int n = 0; Birds().Length < 5 && n < 2000; n++) Engine.Frame();
        Assert.Equal(5, Birds().Length);
        Assert.False(player.dead);
        Engine.Frame();
        Assert.True(player.dead);
        Engine.Wait(1.9f);
        // The game-over panel shows only between 1.9 and 2.1 s after the round ends.
        Assert.Null(GameObject.Find("GameOver"));
        Engine.Wait(0.2f);
        return player;
    }

    [Fact]
    public void Five_live_birds_end_the_round_with_the_score_and_a_high_score_raised_only_when_beaten()
    {
        // Seeds the high-score file so the first round, with 12, does not beat it, while the
        // second, with 14, does.
        PlayerPrefs.SetInt("Game_HighScore", 13);
        int ads = AdMediator.shown;
        var player = EndRoundWithFiveBirds(12);
        Assert.Equal(("SCORE 12", "HIGH SCORE 13"), (Text("TextScore"), Text("TextHighScore")));
        Assert.Equal(13, PlayerPrefs.GetInt("Game_HighScore", 0));
        Assert.Empty(Birds().Concat(Birds("dead duck")));
        Assert.NotNull(GameObject.Find("Doglaugh"));
        int bullets = player.i;
        // Waiting 13 s on the game-over screen changes no bullets and shows exactly one
        // interstitial.
        Engine.Wait(13);
        Assert.Equal(bullets, player.i);
        Assert.Equal(ads + 1, AdMediator.shown);

        EndRoundWithFiveBirds(14);
        Assert.Equal(("SCORE 14", "HIGH SCORE 14"), (Text("TextScore"), Text("TextHighScore")));
        Assert.Equal(14, PlayerPrefs.GetInt("Game_HighScore", 0));
    }

    [Fact]
    public void Resuming_the_app_shows_an_interstitial()
    {
        StartRound();
        int ads = AdMediator.shown;
        // Pausing alone shows no ad; only the resume does.
        Engine.Pause(true);
        Assert.Equal(ads, AdMediator.shown);
        Engine.Pause(false);
        Assert.Equal(ads + 1, AdMediator.shown);
    }
}
