using UnityEngine;

public class hurdle_trigger : MonoBehaviour 
{
	public GameObject flare;
	
	public static bool highscore_celebrating_sound_check;
	
	public GameObject scoring_screen;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
    void OnTriggerEnter(Collider col)
    {

        // Runs once per crash: life_bus guards against repeated triggers.
        if (col.gameObject.tag == "carhurdle" || col.gameObject.tag == "bus" )
        {
			if(static_variable.life_bus==true)
			{
				static_variable.bus_speed=0;

				static_variable.life_bus=false;

				static_variable.bus_translation=0;
			
				static_variable.end_cam_activation_check=1;
			
				// Bonus tiers by missions done; 20 or more gets the top tier.
				if(static_variable.mission_accomplished < 5)
				{
					static_variable.bus_mission_score=static_variable.bus_score+1000;
				}

				else if(static_variable.mission_accomplished < 10)
				{
					static_variable.bus_mission_score=static_variable.bus_score+1500;
				}

				else if(static_variable.mission_accomplished <20)
				{
					static_variable.bus_mission_score=static_variable.bus_score+2000;
				}

				else
				{
					static_variable.bus_mission_score=static_variable.bus_score+3000;
				}

	
				
				// Compares against the saved "High Score"; the end screen is invoked only for a new
				// high score.
				if(static_variable.bus_score >PlayerPrefs.GetInt("High Score"))
				{
					static_variable.highscore=static_variable.bus_score;
					PlayerPrefs.SetInt("High Score",static_variable.highscore);
					PlayerPrefs.Save();
					highscore_celebrating_sound_check=true;
					Invoke("ending_screen",5f);
				}
			}
        }
    }
	
	void ending_screen()
	{
		scoring_screen.SetActive(true);
	}
}
