/*
 * Starts and completes bus missions through shared static_variable state when the bus enters
 * tagged triggers. A "mission" trigger resets the mission timers, sets mission_trigger to 1 and
 * destroys its parent so it fires only once. A "missioncomplete" trigger counts a mission only
 * once bus_translation has moved mission_trigger to 3. mission_increment_check ensures each
 * started mission is counted just once.
 */
using UnityEngine;

public class bus_mission_accomplished : MonoBehaviour
{
    public AudioClip impact;

    bool check;
    public GameObject timer_activation;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "bus")
        {
            if (gameObject.tag == "mission")
            {



                static_variable.start_mission_time = 25f;
                mission_time.mission_timer_count = 20;
                static_variable.time_limit = 25f;
                static_variable.sound_mission_triger = true;
                static_variable.mission_trigger = 1;
                static_variable.mission_increment_check = true;
                Destroy(gameObject.transform.parent.gameObject);

            }
            if (static_variable.mission_trigger == 3 && gameObject.tag == "missioncomplete")
            {
                if (static_variable.mission_increment_check)
                {
                    static_variable.mission_accomplished++;
                    static_variable.mission_increment_check = false;
                    static_variable.mission_trigger = 0;
                }
            }

        }
    }


}
