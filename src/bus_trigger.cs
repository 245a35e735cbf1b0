/*
 * Casts a 60-unit forward ray every frame to find the road pieces ahead and the first tutorial
 * mission. Hitting a "Player" collider stores its parent and raises check_bus_triggering, which
 * bus_translation's FixedUpdate consumes to spawn the next piece. bus_check then blocks repeat
 * hits until making_true resets it 0.5 s later. A "first_mission" hit freezes the run just once,
 * guarded by first_mission_handler and the saved "first_mission" pref.
 */
using UnityEngine;

public class bus_trigger : MonoBehaviour
{
    public AudioClip impact;
    public AudioClip siren;
    AudioSource audio;
    AudioSource audio1;
    int check_sound;
    int count;
    RaycastHit hit;
    int index_bridge = -1;
    int chk;
    int hit_count = 1;
    Vector3 fwd;
    GameObject obj;
    int counter;
    bool bus_check=true;
    bool first_mission;
    bool mission_training_texture;
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    void Update()
    {
        fwd = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, transform.forward * static_variable.raycast_length, Color.green, 100f);

        if (Physics.Raycast(transform.position, transform.forward, out hit, 60))
        {
            if (hit.collider.gameObject.tag == "Player" && bus_check)
            {
                bus_check = false;
                // The parent is taken, so each "Player" collider must sit under the object whose x
                // position anchors the next spawn.
                static_variable.triggering_bus_control = hit.collider.transform.parent.gameObject;
                static_variable.check_bus_triggering = 1;
                // Invoke finds making_true by name, so renaming it would leave bus_check false for
                // good.
                Invoke("making_true", 0.5f);
            }

            if (hit.collider.gameObject.tag == "first_mission" && static_variable.first_mission_handler == 0 && PlayerPrefs.GetInt("first_mission") != 1)
            {
                static_variable.boost = 0f;
                static_variable.bus_speed = 0f;
                static_variable.if_pause = true;
                static_variable.first_mission_handler = 1;
                PlayerPrefs.SetInt("first_mission", 1);

            }
        }

        if (Input.touchCount > 0 && mission_training_texture)
        {
            static_variable.boost = 0f;
            static_variable.bus_speed = 0f;
            static_variable.if_pause = true;
            PlayerPrefs.SetInt("first_mission", 1);
            first_mission = true;
            mission_training_texture = true;
        }

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.transform.tag == "cube" && count == 0)
        {
        }


    }
    void making_true()
    {
        bus_check = true;
    }
}
