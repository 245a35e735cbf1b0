using UnityEngine;

public class destroy_trigger : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerExit(Collider col)
    {
        // When a piece's "Player" collider leaves, removes its parent and resets object_count to
        // 4.
        if (col.gameObject.tag == "Player")
        {
            Destroy(col.gameObject.transform.parent.gameObject);
            static_variable.object_count = 4;



        }
        if (col.gameObject.tag == "destroy_triger")
        {
        }



    }
}
