using UnityEngine;

public class coin_sound : MonoBehaviour
{
    public AudioClip click_sound;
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
        // Belongs on the collector. It counts a "coin" and destroys it, and the sound plays on the
        // collector's own source.
        if (col.gameObject.tag == "coin")
        {
            GetComponent<AudioSource>().PlayOneShot(click_sound);
            static_variable.coins += 1;
            Destroy(col.gameObject);


        }



    }
}
