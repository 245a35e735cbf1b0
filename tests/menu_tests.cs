/*
 * Drives the menu front end through a scripted player and game harness. Each test resets state
 * with game.fresh, sometimes seeds saved or static values, loads a scene, then advances time,
 * steps frames or clicks. It then asserts on the scene name, which objects exist, the last
 * animation or sound played, and log output. Timing checks sit just before and just after each
 * expected moment. Shared values such as static_variable.check_selection and PlayerPrefs carry
 * choices from the menu into later scenes.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>The front end: the first scene and "menu".</summary>
public class menu_tests
{
    [Fact]
    public void splash_loads_the_menu_after_3_seconds()
    {
        game.fresh(scenes.first);
        // Running 2.9 seconds and then 0.2 more straddles the 3-second switch: the logo is still
        // up at 2.9 and the menu is up at 3.1.
        player.run(2.9f);
        Assert.Equal("logo", player.scene);
        player.run(0.2f);
        Assert.Equal("menu", player.scene);
        Assert.NotNull(game.find("play"));
    }

    [Fact]
    public void title_labels_appear_in_turn()
    {
        game.fresh("menu");
        // Each pair gives the time by which a label must exist. At 1.45 none exist, at 1.6 only
        // Etro_bus does, and at 2.6 the three labels due by 2.5 do.
        var shown = new[] { (1.5f, "Etro_bus"), (2.5f, "d"), (2.5f, "play_label"), (3.3f, "m"), (3.5f, "select_metro_bus_label"), (4.5f, "quit_label") };
        float elapsed = 0;
        foreach (var checkpoint in new[] { 1.45f, 1.6f, 2.6f, 3.4f, 3.6f, 4.6f })
        {
            // Only the time since the last checkpoint is run, so total simulated time equals the
            // checkpoint; from 1.6 to 2.6 this advances one second.
            player.run(checkpoint - elapsed);
            elapsed = checkpoint;
            // Every label is checked at every checkpoint, so this also proves that later labels
            // have not appeared yet.
            foreach (var (time, label) in shown) Assert.Equal(time < checkpoint, game.find(label) != null);
        }
    }

    [Fact]
    public void play_clicks_then_loads_the_level()
    {
        game.fresh("menu");
        var play = game.find("play");
        player.click(play);
        Assert.Equal("click", play.GetComponent<AudioSource>().last_played);
        // The click sound plays at once, the scene changes on the next frame, and the bus appears
        // one frame after that.
        player.frame();
        Assert.Equal("metro_scene", player.scene);
        player.frame();
        Assert.NotNull(game.find("red_bus"));
    }

    [Fact]
    public void choosing_a_bus_moves_the_camera_and_swaps_the_lights()
    {
        game.fresh("menu");
        var camera = game.find("Main Camera").GetComponent<Animation>();
        player.click(game.find("select_metro_bus"));
        Assert.Equal("cam", camera.last_played);
        // Choosing a bus turns the menu lights off at once. The red lights are still absent at 1.5
        // seconds and on by 1.7.
        Assert.Null(game.find("light1"));
        player.run(1.5f);
        Assert.Null(game.find("red_headlight1"));
        player.run(0.2f);
        Assert.NotNull(game.find("red_spotlight2"));

        player.click(game.find("leftArrow"));
        Assert.Equal("blue_metro_focus", camera.last_played);
        // On the blue side the left arrow is hidden and blue headlights replace red ones after 0.7
        // seconds. The right arrow reverses this.
        Assert.Null(game.find("leftArrow"));
        player.run(0.7f);
        Assert.NotNull(game.find("blue_headlight1"));
        Assert.Null(game.find("red_headlight1"));
        player.click(game.find("rightArrow"));
        Assert.Equal("red_metro_focus", camera.last_played);
        player.run(0.7f);
        Assert.Null(game.find("blue_headlight1"));
        Assert.NotNull(game.find("red_headlight1"));

        player.click(game.find("bus_selection_2"));
        Assert.Equal("back_from_left_side", camera.last_played);
        // Picking bus 2 stores 2 and returns from the left side, so only leftArrow remains
        // afterwards.
        Assert.Equal(2, static_variable.check_selection);
        Assert.NotNull(game.find("leftArrow"));
        Assert.Null(game.find("rightArrow"));
        player.run(2.1f);
        Assert.NotNull(game.find("light1"));
        player.click(game.find("bus_selection_1"));
        Assert.Equal("back", camera.last_played);
        Assert.Equal(1, static_variable.check_selection);
        Assert.NotNull(game.find("rightArrow"));
        player.click(game.find("back"));
        Assert.Equal("back", camera.last_played);
        player.click(game.find("back_from_left_side"));
        Assert.Equal("back_from_left_side", camera.last_played);
        player.run(2.1f);
        Assert.NotNull(game.find("leftArrow"));
        Assert.Null(game.find("rightArrow"));

        // check_selection was last set to 1 by bus_selection_1, so the level spawns the red bus
        // and not the blue one.
        player.load("metro_scene");
        player.frame();
        Assert.NotNull(game.find("red_bus"));
        Assert.Null(game.find("blue_bus"));
    }

    [Fact]
    public void quit_dims_the_lights_and_no_brings_them_back()
    {
        game.fresh("menu");
        var camera = game.find("Main Camera").GetComponent<Animation>();
        player.click(game.find("quit"));
        Assert.Equal("quit", camera.last_played);
        Assert.Null(game.find("light1"));
        Assert.Null(game.find("light2"));
        player.click(game.find("No"));
        Assert.Equal("quit_retriving", camera.last_played);
        Assert.NotNull(game.find("light1"));
        Assert.NotNull(game.find("light2"));
    }

    [Fact]
    public void leaderboard_button_signs_in_reports_the_saved_best_and_shows_the_board()
    {
        game.fresh();
        // The score is saved before the menu loads, so the menu can read it when it starts.
        PlayerPrefs.SetInt("High Score", 777);
        player.load("menu");
        // The count is read before the click, so the test asserts an increase of exactly one
        // rather than an absolute value.
        int shown = PlayGamesPlatform.Instance.shown;
        player.click(game.find("leader_board"));
        Assert.True(LeaderBordTest.IsLogged);
        Assert.Equal(777, PlayGamesPlatform.Instance.boards["YOUR_LEADERBOARD_ID"]);
        Assert.Equal(shown + 1, PlayGamesPlatform.Instance.shown);
    }

    [Fact]
    public void sign_in_without_initialization_fails()
    {
        game.fresh();
        var log = game.log(LeaderBordTest.LogIn);
        Assert.Contains("login faild", log);
        Assert.False(LeaderBordTest.IsLogged);
    }

    [Fact]
    public void share_posts_the_feed_and_reloads_the_menu()
    {
        game.fresh();
        Assert.Contains("SetInit", game.log(() => player.load("menu")));
        var button = game.find("fb_share_buton");
        var sprite = button.GetComponent<SpriteRenderer>();
        // Pressing swaps the sprite and posts the feed. Releasing restores the sprite, and the
        // next frame reloads the menu, so a new button object replaces the old one.
        var log = game.log(() => player.mouse(button, "OnMouseDown"));
        Assert.Equal("again_onclick", sprite.sprite.name);
        Assert.Contains("challenge_brag=stand_in_user", log);
        Assert.Contains("posted: My METRO BUS", log);
        player.mouse(button, "OnMouseUp");
        Assert.Equal("again_withoutclick", sprite.sprite.name);
        player.frame();
        Assert.NotSame(button, game.find("fb_share_buton"));
    }

    [Fact]
    public void ads_show_the_interstitial_at_start_and_then_the_banner()
    {
        game.fresh();
        var ad = AdmobVNTIS_Interstitial._get();
        int shown = ad.shown;
        player.load("menu");
        // Within 0.05 seconds the interstitial has been shown once, and the intantial_class
        // component is among its OnAdOpened listeners.
        player.run(0.05f);
        Assert.Equal(shown + 1, ad.shown);
        Assert.Contains(ad.OnAdOpened.GetInvocationList(), l => l.Target == game.find("intantial_class").GetComponent<intantial_class>());
        Assert.True(AdmobVNTIS.banner_shown);
    }

    [Fact]
    public void high_score_is_shown()
    {
        game.fresh();
        static_variable.highscore = 1234;
        player.load("menu");
        // One frame lets the menu write the static high score into the GUIText with its "Score: "
        // prefix.
        player.frame();
        Assert.Equal("Score: 1234", game.find("highscore").GetComponent<GUIText>().text);
    }
}
