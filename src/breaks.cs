/*
 * Draws two on-screen brake pedals laid out for 1280×720 and scaled to the real screen. Holding
 * either pedal sets the shared bus_breaks flag.
 */
using UnityEngine;

public class breaks : MonoBehaviour
{
    public GUIStyle break_paddal;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        float screenw = Screen.width / 1280f;
        float screenh = Screen.height / 720f;

        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(screenw, screenh, 1));
        if (GUI.RepeatButton(new Rect(280, 540, 150, 150), string.Empty, break_paddal))
        {
            static_variable.bus_breaks = 1;
        }
        else
        {
            static_variable.bus_breaks = 0;
        }


        // This pedal only sets the flag. The first button's else branch clears it on each pass, so
        // holding either pedal keeps the flag at 1.
        if (GUI.RepeatButton(new Rect(850, 540, 150, 150), string.Empty, break_paddal))
        {
            static_variable.bus_breaks = 1;
        }
    }
}
