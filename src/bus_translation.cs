/*
 * Drives the endless bus run through static_variable state that other scripts also read and write:
 * movement, road spawning, scoring, nitro and the HUD. Start resets the run and schedules timers
 * by method name. f_bus_translation_invoke runs every 0.025 s to accelerate, score, move and clamp
 * the bus, and to react to flags that trigger scripts raise. FixedUpdate spawns the next road
 * piece when bus_trigger raises check_bus_triggering, and it grows or decays the nitro boost.
 * OnGUI draws the HUD and reads the nitro and brake buttons.
 */
using UnityEngine;

public class bus_translation : MonoBehaviour
{

    public GameObject[] hurdels;
    public GameObject rout;
    public GameObject metro;
    public GameObject nos_generation;
    public GameObject mission_start;
    public GameObject fire;
    public GameObject nos_rays;
    public GameObject thumb;
    public GameObject first_route;

    public GameObject ending_screen;


    public GameObject m_coins;
    public float[] z_val;
    private int bridge_mission_counter_check = 0;
    /// <summary>
    /// Counts ordinary spawns toward the index-5 piece. Starting at 6 makes the first one appear on
    /// the 10th ordinary spawn, and every 16th after that.
    /// </summary>
    private int dharna_count = 6;
    private float countdown_font_size = 10f;
    public static bool check1 = false;
    public static bool check2 = false;
    public GameObject first_cam, end_cam;
    GameObject obj;
    int index_bridge = -1;
    int counter;
    public float speed = 0.1f;
    int index_rout;
    public GUIStyle textstyle1;
    int font_size = 35;
    public GUIStyle style;
    public GUIStyle style1;
    public GUIStyle needle;
    public GUIStyle start_countdown_style;
    public GUIStyle mission;
    public GUIStyle score;
    public GUIStyle speed_style;
    public GUIStyle score1;
    public GUIStyle mission1;
    public GUIStyle breaks;
    public GUIStyle air_blow;
    public GUIStyle left_arrow;
    public GUIStyle right_arrow;
    public GUIStyle close_call;
    public GUIStyle close_call_font;
    public GUIStyle[] red;
    public GUIStyle[] nos;
    public Vector3 crunt_position;
    public Vector3 changed_position;
    public AudioSource tabdeli;
    public GameObject[] bridge;


    int count;
    public GameObject last_car_generated;
    int font_size_control;
    float speed_increasing;
    public int bridge_counter;
    int index_hurdel;
    int check_boost;
    bool start_time;
    void Awake()
    {
       Application.targetFrameRate = 60;
    }
    // Use this for initialization
    void Start()
    {
        start_time = false;
        Application.targetFrameRate = 60;


        static_variable.index_status = 2;
        static_variable.if_pause = false;
        countdown_font_size = 10f;
        // Invoke resolves these methods by their string names, so renaming a method silently stops
        // its timer. Nitro pickups start at 15 s and repeat every 25 s; route hazards start at 40
        // s and repeat every 45 s.
        InvokeRepeating("nos_generating", 15f, 25f);
        InvokeRepeating("rote_hurdles", 40f, 45f);
        InvokeRepeating("rote_light", .3f, .3f);

        InvokeRepeating("start_counting", 1.0f, 1.3f);
        InvokeRepeating("start_counting_font", 0.03f, 0.03f);
        InvokeRepeating("Score_increment", 0.03f, 0.03f);
        InvokeRepeating("f_bus_translation_invoke", 0.025f, 0.025f);
        InvokeRepeating("f_speed_increasing", 10f, 10f);
        InvokeRepeating("coin", 5f, 5f);
        static_variable.bus_controled_position_points = new float[4];
        static_variable.bus_controled_position_points[0] = -45.5396f;
        static_variable.bus_controled_position_points[1] = 9.109539f;
        static_variable.bus_controled_position_points[2] = 62.24055f;
        static_variable.bus_controled_position_points[3] = 114.6911f;
        // These are the z bounds that f_bus_translation_invoke clamps the bus position to.
        static_variable.bus_max_right = 124f;
        static_variable.bus_max_left = -58f;
        nos_rays.SetActive(false);
        first_cam.SetActive(true);
        end_cam.SetActive(false);
        static_variable.end_cam_activation_check = 0;
        fire.SetActive(false);
        static_variable.Pm_route_check = 0f;

        static_variable.life_bus = true;
        // bus_translation and bus_speed are factors of bus_total_speed. bus_speed_control stays 0
        // while the countdown shows, so the bus holds still until start_counting releases it.
        static_variable.bus_translation = 1f;
        static_variable.bus_speed = 1f;
        // A run starts afresh when the level is loaded again: countdown, score, counts and nitro.
        static_variable.start_countdown = 3;
        static_variable.score_casting = 0f;
        static_variable.mission_accomplished = 0;
        static_variable.coins = 0;
        static_variable.score_sidding = 0;
        static_variable.nos_count = 3;
        AudioListener.pause = false;
        AudioListener.volume = 0.7f;
    }

    void FixedUpdate()
    {
        // bus_trigger raises this flag when its ray hits a road piece. Clearing it at the end of
        // this block makes each hit spawn exactly one piece.
        if (static_variable.check_bus_triggering == 1)
        {

            index_bridge++;
            count = 1;
            Vector3 pos_of_bus_control = static_variable.triggering_bus_control.transform.position;
            {
                static_variable.object_count++;
                // The upper bound of the int overload is exclusive, so value is 0 to 24 and bridge
                // needs at least 25 entries.
                int value = UnityEngine.Random.Range(0, 25);
                bridge_mission_counter_check++;
                // The threshold is re-rolled from 10 to 14 on every check, so the forced piece 23
                // arrives between the 10th and 14th spawn since the last one; at 14 the check
                // always passes.
                if (bridge_mission_counter_check >= UnityEngine.Random.Range(10, 15))
                {
                    Debug.Log("stop_generated");
                    bridge_mission_counter_check = 0;
                    value = 23;
                    // New pieces are placed 2862 units along -x from the piece the ray hit, at a
                    // fixed y and z.
                    Instantiate(bridge[value], new Vector3(pos_of_bus_control.x - 2862f, 12.19f, 6.403614f), Quaternion.identity);
                    value = 5;
                }

                else
                {
                    // A random 5 is replaced by 1, so piece 5 appears only through dharna_count.
                    if (value == 5)
                    {
                        value = 1;
                    }
                    dharna_count++;
                    if (dharna_count == 16)
                    {
                        value = 5;
                        dharna_count = 0;
                    }

                    Instantiate(bridge[value], new Vector3(pos_of_bus_control.x - 2862f, 12.19f, 6.403614f), Quaternion.identity);
                }

            }
            car_hurdles();
            bridge_counter++;
            if (index_bridge >= 24)
            {
                index_bridge = -1;
            }
            static_variable.check_bus_triggering = 0;
        }

        // These checks are not exclusive. At fps_check 55 all three upper branches add, giving
        // 0.004 + 0.0065 + 0.012 = 0.0225 per step. At 35 only 0.012 is added, below 30 it is
        // 0.015, and at exactly 30 nothing is added. Growth stops once boost reaches 2, though the
        // last step can overshoot slightly.
        if (check_boost == 1)
        {
            if (static_variable.boost < 2f)
            {
                if (static_variable.fps_check > 50f)
                {

                    static_variable.boost += 0.004f;
                }
                if (static_variable.fps_check > 40f)
                {

                    static_variable.boost += 0.0065f;
                }
                if (static_variable.fps_check > 30f)
                {

                    static_variable.boost += 0.012f;
                }
                if (static_variable.fps_check < 30f)
                {

                    static_variable.boost += 0.015f;
                }

            }
        }
        // Outside nitro, boost decays by 0.01 per physics step toward 1. At Unity's default 0.02 s
        // step, a boost of 2 takes about two seconds to settle.
        if (check_boost == 0)
        {
            if (static_variable.boost > 1f)
            {
                static_variable.boost -= 0.01f;
            }
        }

    }

    void OnGUI()
    {
        // The HUD is laid out for 1280×720 and the GUI matrix rescales it; on 1920×1080, for
        // example, both factors are 1.5.
        float screenw = Screen.width / 1280f;
        float screenh = Screen.height / 720f;


        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(screenw, screenh, 1));
        if (static_variable.life_bus && !static_variable.if_pause)
        {



            if (static_variable.start_countdown > 0)
            {
                // A zero here also zeroes bus_score and bus_total_speed, which both multiply by
                // this value.
                static_variable.bus_speed_control = 0;
                start_countdown_style.fontSize = (int)countdown_font_size;
                GUI.Label(new Rect(550, 285, 150, 150), "" + static_variable.start_countdown, start_countdown_style);
            }


            GUI.Label(new Rect(730, 30, 450, 55), "x" + (static_variable.mission_accomplished + 1), score1);
            GUI.Label(new Rect(810, 30, 450, 55), "    :Score", score);
            static_variable.bus_score = static_variable.score * static_variable.bus_speed_control;
            GUI.Label(new Rect(900, 30, 430, 55), static_variable.bus_score + "", score1);
            mission1.fontSize = font_size;
            GUI.Label(new Rect(20, 30, 400, 55), "Missions:", mission);
            GUI.Label(new Rect(280, 38, 400, 55), "" + static_variable.mission_accomplished, mission1);

            GUI.Label(new Rect(5, 140, 270, 220), "", close_call);
            GUI.Label(new Rect(105, 225, 150, 150), "" + static_variable.score_sidding, close_call_font);

            if (static_variable.Pm_route_check == 1)
            {
                // rote_light flips index_rout between 0 and 1 every 0.3 s, so red needs two styles
                // and the warning blinks.
                GUI.Label(new Rect(320, 30, 150, 90), "", red[index_rout]);
            }

            // The button's style is nos[nos_count], so nos needs an entry for every count from 0
            // to 3; a press only works while charges remain. Each press lengthens the ray to 7 and
            // restarts the 6 s boost_reduce timer, so pressing again extends the boost instead of
            // stacking it.
            if (GUI.Button(new Rect(950, 300, 320, 220), "", nos[static_variable.nos_count]) && static_variable.nos_count > 0)
            {

                static_variable.raycast_length = 7;
                if (static_variable.nos_count > 0)
                {
                    static_variable.nos_count--;
                }
                nos_rays.SetActive(true);
                check_boost = 1;
                CancelInvoke("boost_reduce");
                Invoke("boost_reduce", 6f);
            }
            GUI.Label(new Rect(1050, 210, 100, 100), "" + static_variable.coins, textstyle1);
            // This uses the same hold-to-brake rule as the breaks script, applied on every HUD
            // pass while the run is live.
            if (GUI.RepeatButton(new Rect(70, 340, 150, 150), string.Empty, breaks))
            {
                static_variable.bus_breaks = 1;
            }
            else
            {
                static_variable.bus_breaks = 0;
            }



        }
    }

    void car_hurdles()
    {
        // Range(0, 9) gives 0 to 8, so hurdels needs nine entries. The car spawns 1200 units along
        // -x from the bus.
        index_hurdel = UnityEngine.Random.Range(0, 9);
        {
            Instantiate(hurdels[index_hurdel], new Vector3(gameObject.transform.position.x - 1200f, -50.44433f, -5.205635f), Quaternion.identity);
        }
    }
    void rote_hurdles()
    {
        static_variable.Pm_route_check = 1f;
        static_variable.siren_once_triger = true;

        // GetInt returns 0 when "first_route" was never saved, so the first route freezes the run
        // and shows the tutorial. The route itself is spawned either way.
        if (PlayerPrefs.GetInt("first_route") == 0)
        {
            static_variable.boost = 0f;
            static_variable.bus_speed = 0f;
            static_variable.car_route_translation_control = 0;
            static_variable.if_pause = true;
            first_route.SetActive(true);
            thumb.SetActive(false);
        }
        Instantiate(rout, new Vector3(gameObject.transform.position.x + 1000f, 173.6037f, 3.408601f), Quaternion.identity);

    }

    void OnMouseDown()
    {

        static_variable.car_route_translation_control = 1;

    }
    void nos_generating()
    {
        Instantiate(nos_generation, new Vector3(gameObject.transform.position.x - 1100f, 145.8787f, 16.73834f), Quaternion.identity);
    }

    void rote_light()
    {
        index_rout++;
        // This keeps index_rout at 0 or 1 so it can index the two red styles.
        index_rout = index_rout % 2;
    }
    void boost_reduce()
    {
        nos_rays.SetActive(false);
        check_boost = 0;
        static_variable.raycast_length = 3;
    }


    /// <summary>
    /// Counts 3, 2, 1 at 1.3 s intervals, then releases the bus on the next call and cancels
    /// itself. The calls come at 1.0, 2.3, 3.6 and 4.9 s, so the bus starts moving about 4.9 s
    /// after Start.
    /// </summary>
    void start_counting()
    {
        if (static_variable.start_countdown > 0)
        {
            static_variable.start_countdown--;
            // start_counting_font adds 3.5 every 0.03 s, so each number grows from 10 to about 160
            // before the next one appears.
            countdown_font_size = 10f;
        }

        else
        {

            static_variable.bus_speed_control = 1;
            CancelInvoke("start_counting");

        }

    }
    void start_counting_font()
    {
        countdown_font_size += 3.5f;
    }
    void Score_increment()
    {
        // Adds 0.5 every 0.03 s, about 16.7 points per second before the mission multiplier.
        static_variable.score_casting += 0.5f;
    }
    void f_bus_translation_invoke()
    {

        // Accelerates by 0.05 per 0.025 s step, only when not braking, after the countdown, and
        // while below speed_limit.
        if ((static_variable.bus_breaks != 1) && (static_variable.bus_speed_control == 1) && (static_variable.bus_speed < static_variable.speed_limit))
        {
            static_variable.bus_speed += 0.05f;
        }
        if (static_variable.life_bus && !static_variable.if_pause)
        {

            // The cast applies before the multiply; 100.5 with 2 missions gives 100 × 3 = 300.
            static_variable.score = (int)static_variable.score_casting * (static_variable.mission_accomplished + 1);
        }

        // The four factors multiply, so a zero in any of them, such as the countdown or a tutorial
        // that zeroes boost, stops the bus.
        static_variable.bus_total_speed = static_variable.bus_speed * static_variable.bus_speed_control * static_variable.bus_translation * static_variable.boost;
        // Translate moves along the bus's local z axis.
        gameObject.transform.Translate(new Vector3(0, 0, static_variable.bus_total_speed));

        if (gameObject.transform.position.z < static_variable.bus_max_left)
        {
            gameObject.transform.position = new Vector3(transform.position.x, transform.position.y, static_variable.bus_max_left);
        }
        if (gameObject.transform.position.z > static_variable.bus_max_right)
        {
            gameObject.transform.position = new Vector3(transform.position.x, transform.position.y, static_variable.bus_max_right);
        }
        if (check1)
        {
        }
        if (check2)
        {
        }
        // The flag is consumed once. It switches to the end camera and shows fire unless
        // mission_check is 1, in which case mission_check is cleared instead.
        if (static_variable.end_cam_activation_check == 1)
        {
            static_variable.end_cam_activation_check = 0;
            first_cam.SetActive(false);
            end_cam.SetActive(true);
            if (static_variable.mission_check == 1)
            {
                static_variable.mission_check = 0;
            }
            else
            {

                fire.SetActive(true);
            }
        }
        if (static_variable.bus_breaks == 1)
        {
            if (static_variable.bus_speed > 0.2f)
            {
                static_variable.bus_speed -= 0.1f;
            }

        }
        // mission_trigger 1 comes from bus_mission_accomplished and becomes 3 once mission_start
        // is shown. 3 keeps it visible, and 0 hides it.
        if (static_variable.mission_trigger == 1)
        {
            mission_start.SetActive(true);
            static_variable.mission_trigger = 3;
        }
        else if (static_variable.mission_trigger == 0)
        {
            mission_start.SetActive(false);
        }

        // After the mission count changes, the font grows by 1 per step from 35 to 61, then resets
        // to 30 and records the count. This gives a pulse of about 27 steps, roughly 0.7 s.
        if (font_size_control != static_variable.mission_accomplished)
        {
            if (font_size > 60)
            {
                font_size = 30;
                font_size_control = static_variable.mission_accomplished;
            }
            else
            {
                font_size += 1;
            }
        }
    }

    void coin()
    {

        Debug.Log("coin_generated");
        // Picks one of the first three z_val lanes, so z_val needs at least three entries.
        int i = UnityEngine.Random.Range(0, 3);
        float value = z_val[i];
        Instantiate(m_coins, new Vector3(gameObject.transform.position.x - 2500F, 22.77942f, value), Quaternion.identity);

    }
    void f_speed_increasing()
    {

        // With nitro off, FixedUpdate lowers anything above 1 by 0.01 per step, so a boost of 1.1
        // returns to about 1 within ten steps.
        static_variable.boost += 0.1f;
    }
}
