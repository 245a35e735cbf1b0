/*
 * Plays the "metro_scene" level through frames, held and pressed screen points and clicks, and
 * checks its rules: the countdown and scoring, road pieces built ahead and removed behind, coin,
 * nitro and route timing, braking, nitro, coins, close calls, missions, crashes and the saved high
 * score, tutorials, camera shake and sound. The bus drives toward negative x, so the helpers
 * subtract a distance from the bus's x to put objects ahead of it. Tests that call game.fresh
 * without a scene add one component to a bare GameObject to check it alone, and keep_prefs carries
 * saved prefs into a second run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level, "metro_scene" as the start builds it, with bus_translation on the bus.</summary>
public class level_tests
{
    static Transform bus => game.find("bus").transform;
    /// <summary>
    /// The bus_translation component on the bus supplies the prefabs the tests reuse (m_coins,
    /// hurdels, bridge) and mission1, whose fontSize is checked.
    /// </summary>
    static bus_translation level => game.find("bus").GetComponent<bus_translation>();

    /// <summary>
    /// Instantiate names a copy after its prefab plus "(Clone)", so the prefab itself is never
    /// counted.
    /// </summary>
    static IEnumerable<GameObject> copies(string prefab) => player.live().Where(o => o.name == prefab + "(Clone)");

    /// <summary>
    /// A positive ahead puts the copy that far in front of the bus, because forward is negative x;
    /// a negative ahead puts it behind.
    /// </summary>
    static GameObject place(GameObject prefab, float ahead, float y, float z) =>
        (GameObject)Object.Instantiate(prefab, new Vector3(bus.position.x - ahead, y, z), Quaternion.identity);

    [Fact]
    public void run_counts_down_then_drives_ahead_and_scores()
    {
        game.fresh("metro_scene");
        var drawn = new HashSet<string>();
        // 290 frames are just under 5 seconds. Every label drawn in that time is collected, and
        // the bus must still sit at x 0 with no score.
        for (int i = 0; i < 290; i++)
        {
            player.frame();
            drawn.UnionWith(GUI.drawn);
        }
        Assert.Subset(drawn, new HashSet<string> { "3", "2", "1" });
        Assert.Equal(0f, bus.position.x);
        Assert.Equal(0, static_variable.bus_score);

        // A second later the run has started: the bus is past x -40 on z 9.109539, and its score
        // is drawn.
        player.run(1);
        Assert.Equal(1, static_variable.bus_speed_control);
        Assert.True(bus.position.x < -40);
        Assert.Equal(9.109539f, bus.position.z);
        Assert.True(static_variable.bus_score > 0);
        Assert.Contains(static_variable.bus_score.ToString(), GUI.drawn);
        float x = bus.position.x;
        // 0.025 s is one or two frames, so the bus must move at least about one bus_total_speed
        // step.
        player.run(0.025f);
        Assert.True(bus.position.x < x - static_variable.bus_total_speed + 0.01f);

        // The score multiplier is one above the missions done: 2 gives score_casting times 3 and
        // "x3", just as 1 gives "x2" in the mission test.
        static_variable.mission_accomplished = 2;
        player.run(0.05f);
        Assert.Equal((int)static_variable.score_casting * 3, static_variable.score);
        Assert.Contains("x3", GUI.drawn);
        player.run(6);
        // After six more seconds the speed settles at most 0.05 above speed_limit.
        Assert.InRange(static_variable.bus_speed, static_variable.speed_limit, static_variable.speed_limit + 0.05f);

        // Loaded again, the level counts down and scores from nothing.
        player.load("metro_scene");
        player.run(0.5f);
        Assert.Equal(3, static_variable.start_countdown);
        Assert.InRange(static_variable.score, 0, 20);
    }

    [Fact]
    public void road_is_built_ahead_and_passed_pieces_and_cars_are_removed()
    {
        game.fresh("metro_scene");
        var first = copies("road_0").Single();
        // The first piece is the single road_0; waiting for a second piece finds the one built
        // ahead.
        game.until(() => player.live().Count(o => o.name.StartsWith("road_")) == 2, 10);
        var next = player.live().Single(o => o.name.StartsWith("road_") && o != first);
        // The second piece sits at x -3162, which is 2862 units beyond -300.
        Assert.Equal(-300 - 2862f, next.transform.position.x);
        var car = player.live().Single(o => o.name.StartsWith("car_"));
        // Exactly one car exists, about 1200 units ahead of the bus.
        Assert.InRange(car.transform.position.x, bus.position.x - 1220, bus.position.x - 1180);

        // A car is removed only once it is 500 or more units behind the bus. A road piece is
        // removed once the bus is more than 2990 units past it, and the next piece stays.
        game.until(() => !player.live().Contains(car), 10);
        Assert.True(car.transform.position.x >= bus.position.x + 500);
        game.until(() => !player.live().Contains(first), 10);
        Assert.True(bus.position.x < first.transform.position.x - 2990);
        Assert.Contains(next, player.live());

        // The stop piece comes within 14 pieces, each time.
        int without_stop = 0;
        for (int piece = 0; piece < 60; piece++)
        {
            // The next line sets the bus as the triggering object and raises check_bus_triggering,
            // standing in for the bus hitting a piece's trigger; the level must clear the flag to
            // 0 within six frames.
            int stops = copies("road_23").Count();
            (static_variable.triggering_bus_control, static_variable.check_bus_triggering) = (bus.gameObject, 1);
            game.until(() => static_variable.check_bus_triggering == 0, 0.1f);
            // The count of triggers without a new road_23 copy restarts at 0 whenever one appears,
            // and it must stay under 14.
            without_stop = copies("road_23").Count() > stops ? 0 : without_stop + 1;
            Assert.InRange(without_stop, 0, 13);
        }
    }

    [Fact]
    public void coins_nitro_and_route_events_come_on_time()
    {
        // No scene is loaded yet, so first_route can be set to 1, the value a click on the route
        // tutorial saves, before the level loads.
        game.fresh();
        PlayerPrefs.SetInt("first_route", 1);
        player.load("metro_scene");
        player.run(5.1f);
        // Coin offsets from the bus, nearest first. Ahead is negative, so about -2500 comes before
        // -3500.
        var coins = copies("coin").Select(c => c.transform.position.x - bus.position.x).OrderByDescending(x => x).ToArray();
        Assert.Equal(2, coins.Length);
        Assert.InRange(coins[0], -2510, -2490);
        Assert.InRange(coins[1], -3510, -3490);
        Assert.Empty(copies("nitro"));
        // There is no nitro at 5.1 s and exactly one by 15.1 s.
        player.run(10);
        Assert.Single(copies("nitro"));
        Assert.Equal(0f, static_variable.Pm_route_check);
        player.run(24.8f);
        Assert.Equal(0f, static_variable.Pm_route_check);
        // No route exists by 39.9 s. One appears within 0.3 s more, 1000 to 1030 units behind the
        // bus; 15.2 s later it is gone and Pm_route_check is back at 0.
        game.until(() => copies("rout").Any(), 0.3f);
        Assert.Equal(1f, static_variable.Pm_route_check);
        Assert.InRange(copies("rout").Single().transform.position.x - bus.position.x, 1000, 1030);
        player.run(15.2f);
        Assert.Empty(copies("rout"));
        Assert.Equal(0f, static_variable.Pm_route_check);
    }

    [Fact]
    public void brake_button_and_pedals_slow_the_bus_while_held()
    {
        game.fresh("metro_scene");
        player.run(9);
        // Holding (100, 400) sets bus_breaks and slows the bus to between 0.1 and 0.2, where the
        // speed then stays unchanged. Releasing clears the flag, and the speed rises within half a
        // second.
        Input.hold(100, 400);
        player.run(3);
        Assert.Equal(1, static_variable.bus_breaks);
        Assert.InRange(static_variable.bus_speed, 0.1f, 0.2f);
        float speed = static_variable.bus_speed;
        player.run(1);
        Assert.Equal(speed, static_variable.bus_speed);
        Input.release();
        player.run(0.5f);
        Assert.Equal(0, static_variable.bus_breaks);
        Assert.True(static_variable.bus_speed > speed);

        game.fresh();
        // The breaks component alone: touches at (300, 600) and at (900, 600) each set bus_breaks,
        // and a frame with no touch clears it.
        new GameObject("pedals").AddComponent<breaks>();
        foreach (var (x, y) in new[] { (300f, 600f), (900f, 600f) })
        {
            Input.hold(x, y);
            player.frame();
            Assert.Equal(1, static_variable.bus_breaks);
        }
        Input.release();
        player.frame();
        Assert.Equal(0, static_variable.bus_breaks);
    }

    [Fact]
    public void nitro_boosts_for_6_seconds_while_any_is_left()
    {
        game.fresh("metro_scene");
        player.run(6);
        // A press at (1000, 350) spends one nitro, giving nos_count 2, raycast_length 7, a
        // nos_rays object, and boost near 2 two seconds later. By 6.1 s after the press the rays
        // and length are undone, and by 9.1 s boost is back near 1.
        game.press(1000, 350);
        Assert.Equal(2, static_variable.nos_count);
        Assert.Equal(7, static_variable.raycast_length);
        Assert.NotNull(game.find("nos_rays"));
        player.run(2);
        Assert.InRange(static_variable.boost, 1.95f, 2.1f);
        player.run(4.1f);
        Assert.Equal(3, static_variable.raycast_length);
        Assert.Null(game.find("nos_rays"));
        player.run(3);
        Assert.InRange(static_variable.boost, 0.99f, 1.01f);

        // With no nitro left, the same press changes nothing and boost stays at most 1.
        static_variable.nos_count = 0;
        game.press(1000, 350);
        player.run(1);
        Assert.Equal(0, static_variable.nos_count);
        Assert.Equal(3, static_variable.raycast_length);
        Assert.Null(game.find("nos_rays"));
        Assert.True(static_variable.boost < 1.01f);
    }

    [Fact]
    public void a_coin_touched_is_counted_sounded_and_removed()
    {
        game.fresh("metro_scene");
        player.run(5.5f);
        // The coin is placed 150 units ahead at the bus's own z. Within 2 s it is counted once,
        // removed, and heard through an AudioSource.
        var coin = place(level.m_coins, 150, 22.77942f, bus.position.z);
        game.until(() => static_variable.coins == 1, 2);
        Assert.DoesNotContain(coin, player.live());
        Assert.Contains(player.live(), o => o.GetComponent<AudioSource>()?.last_played == "coin");

        game.fresh();
        var collector = new GameObject("collector");
        collector.AddComponent<Collider>();
        collector.AddComponent<AudioSource>();
        collector.AddComponent<coin_sound>().click_sound = new AudioClip { name = "ding" };
        // The "coin"-tagged object starts 5 units away for one frame and then moves onto the
        // collector, so the touch begins during the run. coin_sound then counts it, removes it and
        // plays its own click_sound.
        var loose = new GameObject("loose") { tag = "coin" };
        loose.AddComponent<Collider>();
        loose.transform.position = new Vector3(5, 0, 0);
        player.frame();
        loose.transform.position = Vector3.zero;
        player.run(0.05f);
        Assert.Equal(1, static_variable.coins);
        Assert.DoesNotContain(loose, player.live());
        Assert.Equal("ding", collector.GetComponent<AudioSource>().last_played);
    }

    [Fact]
    public void passing_a_car_in_the_next_lane_is_a_close_call_while_alive()
    {
        game.fresh("metro_scene");
        player.run(5.5f);
        // A hurdels[1] copy 300 units ahead at this z gives one close call within 3 s, and its
        // close_call object lasts under half a second.
        place(level.hurdels[1], 300, -50.44433f, -5.205635f);
        game.until(() => static_variable.score_sidding == 1, 3);
        Assert.NotNull(game.find("close_call"));
        player.run(0.5f);
        Assert.Null(game.find("close_call"));

        // With life_bus false, passing another copy leaves score_sidding at 1.
        static_variable.life_bus = false;
        place(level.hurdels[1], 300, -50.44433f, -5.205635f);
        player.run(2);
        Assert.Equal(1, static_variable.score_sidding);
    }

    [Fact]
    public void a_mission_starts_at_its_trigger_and_ends_once_at_the_next()
    {
        game.fresh();
        // Sets first_mission before loading. In the tutorial test, where this pref is not set, the
        // same stop piece pauses the run.
        PlayerPrefs.SetInt("first_mission", 1);
        player.load("metro_scene");
        player.run(5.5f);
        // A bridge[23] copy 200 units behind the bus. Within 3 s its mission_gate is removed,
        // mission_start appears and mission_trigger becomes 3; one frame later the finish line is
        // shown.
        var stop = place(level.bridge[23], -200, 12.19f, 6.403614f);
        var gate = player.live().Single(o => o.name == "mission_gate");
        game.until(() => game.find("mission_start") != null, 3);
        Assert.DoesNotContain(gate, player.live());
        Assert.Equal(3, static_variable.mission_trigger);
        player.frame();
        Assert.True(game.find("finish_line").GetComponent<Renderer>().enabled);

        // The mission ends within 8 s: mission_start goes, the finish line is hidden and "x2" is
        // drawn. mission1's fontSize swells past 50 and returns to 30, while mission_accomplished
        // stays at 1.
        game.until(() => static_variable.mission_accomplished == 1, 8);
        player.run(0.1f);
        Assert.Null(game.find("mission_start"));
        Assert.False(game.find("finish_line").GetComponent<Renderer>().enabled);
        Assert.Contains("x2", GUI.drawn);
        game.until(() => level.mission1.fontSize > 50, 1);
        player.run(3);
        Assert.Equal(1, static_variable.mission_accomplished);
        Assert.Equal(30, level.mission1.fontSize);
    }

    [Fact]
    public void a_crash_ends_the_run_and_saves_only_a_better_score()
    {
        game.fresh("metro_scene");
        player.run(8);
        // At 8 s a hurdels[6] copy 200 units ahead crashes the bus within a second. The speed
        // drops to 0, bus_mission_score gets the 1000 bonus, and the score is saved both as the
        // High Score pref and as highscore.
        place(level.hurdels[6], 200, -50.44433f, -5.205635f);
        game.until(() => !static_variable.life_bus, 1);
        int score = static_variable.bus_score;
        Assert.True(score > 0);
        Assert.Equal(0f, static_variable.bus_speed);
        Assert.Equal(score + 1000, static_variable.bus_mission_score);
        Assert.Equal(score, PlayerPrefs.GetInt("High Score"));
        Assert.Equal(score, static_variable.highscore);
        player.run(0.1f);
        // 0.1 s after the crash first_cam is gone and fire is shown, and end_cam then moves toward
        // negative x. By 1.2 s first_cam is back with end_scoring_screen, end_cam is gone, and
        // scoring_screen appears only about 4 s later.
        Assert.Null(game.find("first_cam"));
        Assert.NotNull(game.find("fire"));
        var end_cam = game.find("end_cam").transform;
        float x = end_cam.position.x;
        player.run(0.5f);
        Assert.True(end_cam.position.x < x);
        player.run(0.6f);
        Assert.NotNull(game.find("end_scoring_screen"));
        Assert.NotNull(game.find("first_cam"));
        Assert.Null(game.find("end_cam"));
        Assert.Null(game.find("scoring_screen"));
        player.run(4);
        Assert.NotNull(game.find("scoring_screen"));

        // A second crash while the bus is dead adds no second bonus.
        place(level.hurdels[6], 200, -50.44433f, -5.205635f);
        player.run(1);
        Assert.Equal(score + 1000, static_variable.bus_mission_score);

        // keep_prefs keeps the saved High Score. A shorter 6 s run scores less, leaves the pref
        // unchanged, and shows no scoring_screen within 6 s.
        game.fresh("metro_scene", keep_prefs: true);
        player.run(6);
        place(level.hurdels[6], 200, -50.44433f, -5.205635f);
        game.until(() => !static_variable.life_bus, 1);
        Assert.True(static_variable.bus_score < score);
        Assert.Equal(score, PlayerPrefs.GetInt("High Score"));
        player.run(6);
        Assert.Null(game.find("scoring_screen"));
    }

    [Fact]
    public void mission_bonus_grows_with_the_missions_done()
    {
        // Bonus by missions done, added to a bus_score of 100: for example, 5 missions give 100 +
        // 1500 = 1600.
        foreach (var (missions, bonus) in new[] { (4, 1000), (5, 1500), (19, 2000), (30, 3000) })
        {
            game.fresh();
            // hurdle_trigger sits alone on a "bus"-tagged collider; a "carhurdle"-tagged collider
            // at the same point sets off the crash.
            var crash = new GameObject("bus") { tag = "bus" };
            crash.AddComponent<Collider>();
            crash.AddComponent<hurdle_trigger>().scoring_screen = new GameObject("scoring_screen");
            (static_variable.life_bus, static_variable.mission_accomplished, static_variable.bus_score) = (true, missions, 100);
            var car = new GameObject("car") { tag = "carhurdle" };
            car.AddComponent<Collider>();
            player.run(0.05f);
            Assert.Equal(100 + bonus, static_variable.bus_mission_score);
        }
    }

    [Fact]
    public void tutorials_pause_once_ever_and_a_tap_resumes()
    {
        game.fresh("metro_scene");
        player.run(5.5f);
        place(level.bridge[23], -200, 12.19f, 6.403614f);
        // The stop piece pauses the run for the mission tutorial and sets boost to 0. Clicking
        // first_mission removes the tutorial and restores boost to 1.
        game.until(() => static_variable.if_pause, 2);
        Assert.Equal(0f, static_variable.boost);
        player.frame();
        player.click(game.find("first_mission"));
        player.frame();
        Assert.False(static_variable.if_pause);
        Assert.Equal(1f, static_variable.boost);
        Assert.Null(game.find("first_mission"));

        // With kept prefs, the same piece no longer pauses the run.
        game.fresh("metro_scene", keep_prefs: true);
        player.run(5.5f);
        place(level.bridge[23], -200, 12.19f, 6.403614f);
        player.run(2);
        Assert.False(static_variable.if_pause);

        // 33 s later the route tutorial pauses the run and thumb is hidden. Its click saves
        // first_route as 1, resumes the run and brings thumb back.
        player.run(33);
        Assert.True(static_variable.if_pause);
        Assert.Null(game.find("thumb"));
        player.click(game.find("first_route"));
        Assert.Equal(1, PlayerPrefs.GetInt("first_route"));
        Assert.False(static_variable.if_pause);
        Assert.NotNull(game.find("thumb"));
        Assert.Null(game.find("first_route"));
    }

    [Fact]
    public void camera_follows_shakes_and_the_shaking_object_comes_and_goes()
    {
        game.fresh("metro_scene");
        player.run(1.05f);
        Assert.Null(game.find("shaking_object"));
        // At 1.05 s the camera sits 300 units behind the bus and 40 above it. The shaking object
        // appears within 0.1 s and is gone a second later.
        var offset = game.at("first_cam") - bus.position;
        Assert.Equal((300f, 40f, 0f), (offset.x, offset.y, offset.z));
        player.run(0.1f);
        Assert.NotNull(game.find("shaking_object"));
        player.run(1);
        Assert.Null(game.find("shaking_object"));

        game.fresh();
        var view = new GameObject("view");
        view.transform.localPosition = new Vector3(1, 2, 3);
        // camShaking alone moves its local position while the shake lasts, then puts it back
        // exactly at (1, 2, 3).
        view.AddComponent<camShaking>().shake = 0.5f;
        player.run(0.1f);
        Assert.NotEqual(new Vector3(1, 2, 3), view.transform.localPosition);
        player.run(0.5f);
        Assert.Equal(new Vector3(1, 2, 3), view.transform.localPosition);
    }

    [Fact]
    public void destory_general_removes_its_object_after_15_seconds()
    {
        game.fresh();
        var pickup = new GameObject("pickup");
        pickup.AddComponent<destory_general>();
        // The object is still present at 14.9 s and removed by 15.1 s.
        player.run(14.9f);
        Assert.Contains(pickup, player.live());
        player.run(0.2f);
        Assert.DoesNotContain(pickup, player.live());
    }

    [Fact]
    public void the_brake_sound_plays_at_once_and_the_music_7_seconds_later()
    {
        game.fresh("metro_scene");
        var sound = game.find("playing_sound").GetComponent<AudioSource>();
        // bus_brake plays on the first frame, and trance_music replaces it about 7 s later.
        player.frame();
        Assert.Equal("bus_brake", sound.last_played);
        player.run(6.9f);
        Assert.Equal("bus_brake", sound.last_played);
        player.run(0.2f);
        Assert.Equal("trance_music", sound.last_played);
    }
}
