/*
 * Keeps the camera at the fixed offset (x, y, z) from the bus every frame. It copies position only
 * and leaves rotation as set in the scene.
 */
using UnityEngine;

public class camera_follow : MonoBehaviour {
    public GameObject bus;
    public float x;
    public float z;
    public float y=40f;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        float x_position_changed = bus.transform.position.x + x;

        float y_position_changed = bus.transform.position.y + y;
        float z_position_changed = bus.transform.position.z + z;

        transform.position = new Vector3(x_position_changed, y_position_changed, z_position_changed);


	
	}
}
