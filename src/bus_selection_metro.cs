using UnityEngine;

public class bus_selection_metro : MonoBehaviour
{

    public int selection;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Runs every frame and keeps this object active only while check_selection equals
        // selection.
        if (static_variable.check_selection == selection)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }

    }
}
