using UnityEngine;

public class car_destroy : MonoBehaviour
{

    public GameObject bus;
    public float x;
    // Use this for initialization
    void Start()
    {

        // An object named "bus" must exist at Start.
        bus = GameObject.Find("bus");
    }

    // Update is called once per frame
    void Update()
    {

        float x_position = gameObject.transform.position.x;

        // Destroys this object once it is x units past the bus along +x.
        if (x_position >= (bus.transform.position.x + x))
        {
            Destroy(gameObject);
        }
    }
}
