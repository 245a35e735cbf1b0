using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the game's scenes from the real scripts, as Unity would load them: blank placeholders for
/// art (plain objects, empty clips and sprites), the scripts' public fields wired, prefabs marked.
/// </summary>
public static class scenes
{
    /// <summary>
    /// The scene Program loads when no scene name is given on the command line.
    /// </summary>
    public const string first = "logo";

    public static void register()
    {
        // The logo scene is one object that holds only the logoToMenu script.
        player.register(first, () => add<logoToMenu>(obj("logo")));
        player.register("menu", menu);
        player.register("metro_scene", () => level(false));
        // Both level scenes run the same builder; the flag picks the bus's controller script and
        // its starting z.
        player.register("dummy", () => level(true));
    }

    /// <summary>
    /// SetActive here never wakes scripts, because in_play is false while a scene is loading;
    /// player.load awakens the active roots once the builder returns. The parent setter keeps world
    /// position, so localPosition is then reset to put the child at its parent's origin.
    /// </summary>
    static GameObject obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var o = new GameObject(name) { tag = tag ?? "Untagged" };
        if (parent != null)
        {
            o.transform.parent = parent.transform;
            o.transform.localPosition = Vector3.zero;
        }
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Scripts come from the generic AddComponent, which needs a parameterless constructor, hence
    /// the new() constraint.
    /// </summary>
    static T add<T>(GameObject o) where T : Component, new() => o.AddComponent<T>();

    /// <summary>A script on an object that also has an AudioSource for the script's sounds.</summary>
    static T sounding<T>(string name, bool active = true) where T : Component, new()
    {
        // The AudioSource and the script share one object, so the script's
        // GetComponent<AudioSource> finds it.
        var o = obj(name, null, active);
        add<AudioSource>(o);
        return add<T>(o);
    }

    /// <summary>
    /// A clip is only a name: AudioSource.last_played records that name, and look prints it.
    /// </summary>
    static AudioClip clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Size is the full extent of the box in world axes: the bus, at z 9.11 with depth 30, spans z
    /// from -5.89 to 24.11.
    /// </summary>
    static Collider box(GameObject o, float x, float y, float z)
    {
        var c = add<Collider>(o);
        c.size = new Vector3(x, y, z);
        return c;
    }

    static void menu()
    {
        // The camera carries an Animation so that the animations the menu scripts play are
        // recorded and shown by look.
        var camera = obj("Main Camera");
        add<Animation>(camera);
        GameObject light1 = obj("light1"), light2 = obj("light2");
        // The four red and four blue lights start inactive; the arrow and selection scripts get
        // these same objects.
        var red = new[] { "red_headlight1", "red_headlight2", "red_spotlight1", "red_spotlight2" }.Select(n => obj(n, null, false)).ToArray();
        var blue = new[] { "blue_headlight1", "blue_headlight2", "blue_spotlight1", "blue_spotlight2" }.Select(n => obj(n, null, false)).ToArray();
        var click = clip("click");

        // Every object that title is given starts inactive.
        var t = add<title>(obj("title"));
        t.Etro_bus = obj("Etro_bus", null, false);
        t.d = obj("d", null, false);
        t.m = obj("m", null, false);
        t.play = obj("play_label", null, false);
        t.select_metro_bus = obj("select_metro_bus_label", null, false);
        t.quit = obj("quit_label", null, false);

        sounding<play>("play").click_sound = click;
        var q = sounding<quit>("quit");
        (q.camera, q.light1, q.light2, q.click_sound) = (camera, light1, light2, click);
        var no = sounding<No>("No");
        (no.camera, no.light1, no.light2, no.click_sound) = (camera, light1, light2, click);

        var left_arrow = obj("leftArrow", null, false);
        var right_arrow = obj("rightArrow", null, false);
        var select = sounding<select_metro_bus>("select_metro_bus");
        (select.camera, select.light1, select.light2, select.click_sound, select.left_arrow) = (camera, light1, light2, click, left_arrow);
        (select.headlight1, select.headlight2, select.spotlight1, select.spotlight2) = (red[0], red[1], red[2], red[3]);

        // The arrows get an AudioSource before their scripts, on the same objects that
        // select_metro_bus and the bus_selection scripts receive as left_arrow and right_arrow.
        add<AudioSource>(left_arrow);
        add<AudioSource>(right_arrow);
        var l = add<leftArrow>(left_arrow);
        var r = add<rightArrow>(right_arrow);
        (l.camera, l.rightarrow, l.leftarrow, l.lights_sound) = (camera, right_arrow, left_arrow, clip("lights"));
        (r.camera, r.rightarrow, r.leftarrow, r.lights_sound) = (camera, right_arrow, left_arrow, clip("lights"));
        (l.red_headlight1, l.red_headlight2, l.red_spotlight1, l.red_spotlight2) = (red[0], red[1], red[2], red[3]);
        (r.red_headlight1, r.red_headlight2, r.red_spotlight1, r.red_spotlight2) = (red[0], red[1], red[2], red[3]);
        (l.blue_headlight1, l.blue_headlight2, l.blue_spotlight1, l.blue_spotlight2) = (blue[0], blue[1], blue[2], blue[3]);
        (r.blue_headlight1, r.blue_headlight2, r.blue_spotlight1, r.blue_spotlight2) = (blue[0], blue[1], blue[2], blue[3]);

        // Two selection objects, bus_selection_1 and bus_selection_2, differ only in bus_no.
        foreach (var bus_no in new[] { 1, 2 })
        {
            var s = sounding<bus_selection>("bus_selection_" + bus_no);
            (s.camera, s.bus_no, s.light1, s.lights2, s.click_sound, s.right_arrow, s.left_arrow) = (camera, bus_no, light1, light2, click, right_arrow, left_arrow);
        }
        var back = sounding<back>("back");
        (back.camera, back.light1, back.lights2, back.click_sound) = (camera, light1, light2, click);
        var back_left = sounding<back_from_left_side>("back_from_left_side");
        (back_left.camera, back_left.light1, back_left.lights2, back_left.click_sound) = (camera, light1, light2, click);
        (back_left.right_arrow, back_left.left_arrow) = (right_arrow, left_arrow);

        add<leader_board>(obj("leader_board"));
        var share = obj("fb_share_buton");
        // The renderer's first sprite has the same name as again_withoutclick, but it is a
        // separate Sprite object.
        add<SpriteRenderer>(share).sprite = new Sprite { name = "again_withoutclick" };
        var fb = add<fb_share_buton>(share);
        (fb.again_onclick, fb.again_withoutclick) = (new Sprite { name = "again_onclick" }, new Sprite { name = "again_withoutclick" });
        add<intantial_class>(obj("intantial_class"));
        add<clickToShowBanner>(obj("clickToShowBanner"));
        var h = obj("highscore");
        // highscore writes into the GUIText on its own object, so look shows that text beside the
        // object.
        add<highscore>(h).myGUIText = add<GUIText>(h);
    }

    /// <summary>
    /// The level: the bus turned to drive toward -x, where the road, cars and coins are spawned
    /// ahead of it. With dummy the bus carries the other driving controller.
    /// </summary>
    static void level(bool with_dummy)
    {
        // The z positions of the four lanes; the bus starts in lanes[1], and the coins use only
        // the first three.
        float[] lanes = { -45.5396f, 9.109539f, 62.24055f, 114.6911f };
        var bus = obj("bus", null, true, "bus");
        bus.transform.position = new Vector3(0, 30, with_dummy ? 14.19239f : lanes[1]);
        // A yaw of -90 degrees turns the bus's forward (0, 0, 1) to (-1, 0, 0), so the bus moves
        // toward -x.
        bus.transform.rotation = Quaternion.Euler(0, -90, 0);
        box(bus, 120, 400, 30);
        add<AudioSource>(bus);
        var trigger = add<bus_trigger>(bus);
        (trigger.impact, trigger.siren) = (clip("impact"), clip("siren"));
        // close_call starts inactive, and bus_siding is given it.
        var close_call = obj("close_call", null, false);
        add<bus_siding>(bus).close_call = close_call;
        var hurdle = add<hurdle_trigger>(bus);
        hurdle.scoring_screen = obj("scoring_screen", null, false);
        foreach (var selection in new[] { 1, 2 })
            add<bus_selection_metro>(obj(selection == 1 ? "red_bus" : "blue_bus", bus)).selection = selection;
        var trailing = obj("destroy_trigger", bus);
        // Local z -3000 under the turned bus lands at world (3000, 30, 9.11), 3000 units behind
        // the bus; the box itself stays in world axes.
        trailing.transform.localPosition = new Vector3(0, 0, -3000);
        box(trailing, 10, 400, 1000);
        add<destroy_trigger>(trailing);

        // The coin is a prefab and never in play: coin_generation and bus_translation receive it,
        // and only its copies are.
        var coin = obj("coin", null, true, "coin");
        coin.prefab = true;
        box(coin, 20, 400, 20);
        add<coins_trigger>(coin).click_sound = clip("coin");
        var generation = add<coin_generation>(obj("coin_generation", bus));
        (generation.m_coins, generation.z_val) = (coin, lanes.Take(3).ToArray());

        // Each car drives in one lane; its "sidding" triggers lie beside it, in the next lanes.
        int[] car_lanes = { 0, 2, 3, 0, 2, 3, 1, 2, 0 };
        // Each car sits at the origin, and its box is moved to its lane by center: car_0 in lane 0
        // has offset -45.5396 + 5.205635 = -40.33, and its two sidding boxes are centered at
        // -70.33 and -10.33.
        var cars = car_lanes.Select((lane, i) =>
        {
            var car = obj("car_" + i, null, true, "carhurdle");
            car.prefab = true;
            float offset = lanes[lane] + 5.205635f;
            box(car, 100, 400, 30).center = new Vector3(0, 0, offset);
            // Every car prefab gets car_destroy with x set to 500.
            add<car_destroy>(car).x = 500;
            foreach (var side in new[] { -30f, 30f })
                box(obj("sidding", car, true, "sidding"), 100, 400, 30).center = new Vector3(0, 0, offset + side);
            return car;
        }).ToArray();

        // Twenty-five road prefabs, each with a child marker tagged Player, are handed to the
        // driving script as its bridge.
        var roads = Enumerable.Range(0, 25).Select(i =>
        {
            var road = obj("road_" + i);
            road.prefab = true;
            box(obj("marker", road, true, "Player"), 10, 400, 300);
            return road;
        }).ToArray();
        // The mission triggers hang on road 23: first_mission_marker 400 ahead, mission at the
        // gate 800 ahead and missioncomplete 2400 ahead along the road's local x.
        var stop = roads[23];
        part(stop, "first_mission_marker", "first_mission", -400);
        var gate = obj("mission_gate", stop);
        gate.transform.localPosition = new Vector3(-800, 0, 0);
        add<bus_mission_accomplished>(part(gate, "mission", "mission", 0));
        add<bus_mission_accomplished>(part(stop, "missioncomplete", "missioncomplete", -2400));

        // rout and nitro are prefabs, handed to the driving script as rout and nos_generation.
        var rout = obj("rout");
        rout.prefab = true;
        add<destroy>(rout);
        var nitro = obj("nitro");
        nitro.prefab = true;
        add<destory_general>(nitro);

        var first_cam = obj("first_cam");
        var follow = add<camera_follow>(first_cam);
        (follow.bus, follow.x) = (bus, 300);
        add<camShaking>(obj("first_cam_view", first_cam));
        var end_cam = obj("end_cam");
        var end_motion = add<end_camera_motion>(end_cam);
        (end_motion.end_scoring_screen, end_motion.first_cam) = (obj("end_scoring_screen", null, false), first_cam);

        // These screens and effects start inactive; the driving script and the mission scripts
        // receive them.
        var mission_start = obj("mission_start", null, false);
        var fire = obj("fire", null, false);
        var nos_rays = obj("nos_rays", null, false);
        var thumb = obj("thumb", null, false);
        var ending_screen = obj("ending_screen", null, false);
        var first_route = obj("first_route", null, false);
        var route_handler = add<first_rout_training_handler>(first_route);
        (route_handler.mission_texture, route_handler.thumb) = (first_route, thumb);
        var first_mission_screen = obj("first_mission", null, false);
        add<first_mission>(first_mission_screen).mission_texture = first_mission_screen;
        add<first_mission_handler>(obj("first_mission_handler")).first_mission_screen = first_mission_screen;
        var finish = obj("finish_line");
        add<Renderer>(finish);
        add<finish_line>(finish).check_renderer = 3;
        var music = obj("playing_sound");
        add<AudioSource>(music).clip = clip("trance_music");
        add<playing_sound>(music).bus_brake = clip("bus_brake");
        add<shaking_object_trigger>(obj("shaking_object_trigger")).shaking_object = obj("shaking_object", null, false);

        // nos holds nos_count + 1 styles, one for each index from 0 to nos_count; with nos_count
        // at 3 that is four.
        var red = new[] { new GUIStyle(), new GUIStyle() };
        var nos = Enumerable.Range(0, static_variable.nos_count + 1).Select(_ => new GUIStyle()).ToArray();
        // The bus carries exactly one driving script; both get the same objects, and only
        // bus_translation also gets the thumb, the route, the coin and the lanes.
        if (with_dummy)
        {
            var d = add<dummy>(bus);
            (d.hurdels, d.rout, d.nos_generation, d.bridge, d.red, d.nos) = (cars, rout, nitro, roads, red, nos);
            (d.mission_start, d.fire, d.nos_rays, d.ending_screen, d.first_cam, d.end_cam) = (mission_start, fire, nos_rays, ending_screen, first_cam, end_cam);
        }
        else
        {
            var b = add<bus_translation>(bus);
            (b.hurdels, b.rout, b.nos_generation, b.bridge, b.red, b.nos) = (cars, rout, nitro, roads, red, nos);
            (b.mission_start, b.fire, b.nos_rays, b.ending_screen, b.first_cam, b.end_cam) = (mission_start, fire, nos_rays, ending_screen, first_cam, end_cam);
            (b.thumb, b.first_route, b.m_coins, b.z_val) = (thumb, first_route, coin, lanes.Take(3).ToArray());
        }
        // The copy is not a prefab, so it is in play; copy's own awaken does nothing while
        // loading, and the copy, having no parent, is awakened with the other roots after the
        // build.
        UnityEngine.Object.Instantiate(roads[0], new Vector3(-300, 12.19f, 6.403614f), Quaternion.identity);
    }

    /// <summary>A tagged trigger of a road piece, the given distance ahead of its parent.</summary>
    static GameObject part(GameObject parent, string name, string tag, float ahead)
    {
        // Ahead is along the parent's local x; part is used only on road 23 and its gate, which
        // are not rotated, so it is also a world offset.
        var o = obj(name, parent, true, tag);
        o.transform.localPosition = new Vector3(ahead, 0, 0);
        box(o, 10, 400, 300);
        return o;
    }
}
