using UnityEngine;

/// <summary>
/// State shared by the scripts of the menu and the level.
/// </summary>
public class static_variable
{
    // The bus's speed is a product with boost, so it starts at 1.
    public static float boost = 1f;
    public static float bus_speed;
    public static int bus_speed_control;
    public static float bus_translation;
    public static float bus_total_speed;
    // Above the bus's starting speed of 1.
    public static float speed_limit = 10f;
    public static int bus_breaks;
    public static float fps_check;

    public static int start_countdown;
    public static bool life_bus;
    public static bool if_pause;
    public static int index_status;

    public static float score_casting;
    public static int score;
    public static int bus_score;
    public static int bus_mission_score;
    public static int highscore;
    public static int coins;
    public static int score_sidding;

    // The highest index of the nitro styles: nothing else gives nitro.
    public static int nos_count = 3;
    public static int raycast_length = 3;

    public static int check_bus_triggering;
    public static GameObject triggering_bus_control;
    public static int object_count;

    // The bus starts in the second of the four lanes.
    public static int bus_movement_control_status = 2;
    public static int bus_movement_control_previous_status;
    public static float[] bus_controled_position_points;
    public static float bus_max_left;
    public static float bus_max_right;
    public static int left_check;
    public static int right_check;
    public static int middle_check;

    public static int mission_trigger;
    public static int mission_accomplished;
    public static bool mission_increment_check;
    public static int mission_check;
    public static float start_mission_time;
    public static float time_limit;
    public static bool sound_mission_triger;

    public static float Pm_route_check;
    public static bool siren_once_triger;
    public static int car_route_translation_control;
    public static int end_cam_activation_check;
    public static int first_mission_handler;
    // The bus the menu shows first, until bus_selection stores the player's choice.
    public static int check_selection = 1;
}
