using UnityEngine;

public class destory_general : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Removes its object 15 s after Start.
        Invoke("destroy_object", 15f);

    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void destroy_object()
    {
        Destroy(gameObject);
    }
}
