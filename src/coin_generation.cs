/*
 * Starting 5 s in and repeating every 5 s, spawns a coin at this object's x minus 3500, in one of
 * the first three z_val lanes. z_val therefore needs at least three entries.
 */
using UnityEngine;

public class coin_generation : MonoBehaviour
{

    public GameObject m_coins;
    public float[] z_val;
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("coin", 5f, 5f);

    }

    // Update is called once per frame
    void Update()
    {

    }
    void coin()
    {

        Debug.Log("coin_generated");
        GameObject coin_instance = Instantiate(m_coins);
        int i = UnityEngine.Random.Range(0, 3);
        float value = z_val[i];

        coin_instance.transform.position = new Vector3(gameObject.transform.position.x - 3500F, 22.77942f, value);

    }
}
