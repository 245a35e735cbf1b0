using UnityEngine;

public class coins_trigger : MonoBehaviour {
    public AudioClip click_sound;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        // Adds one coin and removes this coin when the bus touches it.
        if (col.gameObject.tag == "bus")
        {

            static_variable.coins++;
            AudioSource.PlayClipAtPoint(click_sound, transform.position);
            Debug.Log("coin");
            Destroy(gameObject);
        }
    }
}
