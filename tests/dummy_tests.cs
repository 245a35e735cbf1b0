/*
 * Drives the "dummy" scene frame by frame and checks its bus controller: screen presses that step
 * the bus across four lanes, forward motion and the HUD speed text, the order in which road, car,
 * nitro and route copies appear, braking and nitro timing, and keyboard and tilt steering. Each
 * part starts with game.fresh, which restores every static_variable field, swaps in a new prefs
 * file and seeds Random with 1, so spawns repeat from run to run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The other driving controller: "dummy" as the start builds it.</summary>
public class dummy_tests
{
    static Transform bus => game.find("bus").transform;

    [Fact]
    public void lane_arrows_move_the_bus_between_the_four_lanes()
    {
        game.fresh("dummy");
        player.frame();
        var lanes = static_variable.bus_controled_position_points;
        // Each press at (750, 600) steps one lane up. At lanes[3] a further press leaves z where
        // it is, and the status reads one above the lane index.
        Assert.Equal(lanes[1], bus.position.z);
        game.press(750, 600);
        Assert.Equal(lanes[2], bus.position.z);
        game.press(750, 600);
        Assert.Equal(lanes[3], bus.position.z);
        game.press(750, 600);
        Assert.Equal(4, static_variable.bus_movement_control_status);
        Assert.Equal(lanes[3], bus.position.z);
        game.press(350, 600);
        Assert.Equal(3, static_variable.bus_movement_control_status);
        Assert.Equal(lanes[2], bus.position.z);
    }

    [Fact]
    public void bus_drives_ahead_each_frame_steers_within_the_road_and_spawns_in_turn()
    {
        game.fresh("dummy");
        var spawned = new System.Collections.Generic.List<GameObject>();
        // 720 frames are 12 seconds at the 60 frames per second that game.until also counts.
        for (int i = 0; i < 12 * 60; i++)
        {
            player.frame();
            spawned.AddRange(player.live().Where(o => o.name.EndsWith("(Clone)") && !spawned.Contains(o)));
        }
        // [..^7] drops the seven-character "(Clone)" suffix, so "road_0(Clone)" compares as
        // "road_0".
        Assert.Equal(new[] { "road_0", "road_0", "road_1", "road_2" }, spawned.Where(o => o.name.StartsWith("road_")).Select(o => o.name[..^7]).Take(4));
        // Reads the one character after "car_" as a digit; the first car must be 0, and the
        // numbers must never go down.
        var cars = spawned.Where(o => o.name.StartsWith("car_")).Select(o => o.name[4] - '0').ToArray();
        Assert.Equal(0, cars[0]);
        Assert.Equal(cars.OrderBy(c => c), cars);
        Assert.Equal(2, spawned.Count(o => o.name == "nitro(Clone)"));
        player.run(18.2f);
        Assert.Single(player.live(), o => o.name == "rout(Clone)");
        Assert.Equal(1f, static_variable.Pm_route_check);

        game.fresh("dummy");
        player.frame();
        float x = bus.position.x;
        player.frame();
        Assert.Equal(x - static_variable.bus_total_speed, bus.position.x, 3);
        // Expected HUD text: speed times boost is rounded to one decimal before the 25.5 factor,
        // so 0.84 becomes 0.8.
        var hud = (Mathf.Round(static_variable.bus_speed * static_variable.boost * 10f) / 10f * 25.5).ToString();
        player.frame();
        Assert.Contains(hud, GUI.drawn);

        Input.hold(100, 600);
        player.run(3);
        Assert.InRange(static_variable.bus_speed, 0.1f, 0.2f);
        Input.release();
        game.press(1050, 300);
        Assert.Equal(2, static_variable.nos_count);
        player.run(2);
        Assert.InRange(static_variable.boost, 1.99f, 2.01f);
        player.run(6);
        Assert.InRange(static_variable.boost, 0.99f, 1.01f);

        game.fresh("dummy");
        Input.set_key("a", true);
        player.run(0.5f);
        Assert.Equal(static_variable.bus_max_left, bus.position.z);
        Input.set_key("a", false);
        Input.acceleration = new Vector3(0.5f, 0, 0);
        player.run(1.2f);
        Assert.Equal(static_variable.bus_max_right, bus.position.z);
        Input.acceleration = Vector3.zero;
        x = bus.position.x;
        Input.set_key("s", true);
        player.frame();
        // Holding "s" adds 5 to x in that frame, against the bus_total_speed step the bus drives
        // ahead.
        Assert.Equal(x + 5 - static_variable.bus_total_speed, bus.position.x, 3);
        Input.set_key("s", false);
    }
}
