/*
 * Counts a close call when the live bus leaves a "sidding" trigger and shows close_call for 0.45
 * seconds. Invoke finds disable_close_call by name to hide it again.
 */
using UnityEngine;

public class bus_siding : MonoBehaviour {

    public GameObject close_call;

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "sidding")
        {
            if (static_variable.life_bus)
            {
                static_variable.score_sidding++;
                close_call.SetActive(true);
                Invoke("disable_close_call", 0.45f);
            }
        }
    }
    void disable_close_call()
    {
        close_call.SetActive(false);
        
    }
}
