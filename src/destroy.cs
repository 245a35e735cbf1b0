using UnityEngine;

public class destroy : MonoBehaviour {
    public int pm_check;
    public float pm_time;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Invoke("destroy_object", 15f);


    }
    /// <summary>
    /// Clears Pm_route_check, which hides the red route indicator, as this object is removed.
    /// </summary>
    void destroy_object()
    {
        static_variable.Pm_route_check = 0f;
        Destroy(gameObject);
    }
}
