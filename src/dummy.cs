/*
 * Drives the player bus in the run scene and draws its on-screen controls, keeping most state in
 * static_variable fields shared with other scripts. Start sets the lane points, z bounds and
 * flags, and starts three repeating timers: a pickup every 5 s, a route object every 30 s and a
 * light blink every 0.3 s. Update accelerates or brakes, raises the score, moves the bus, reads
 * keys and tilt, switches to the end camera when flagged, and spawns a bridge piece and a hurdle
 * whenever check_bus_triggering is raised. OnGUI draws the labels and buttons; the nitro button
 * ramps boost up until boost_reduce ends it 6 s later.
 */
using UnityEngine;

public class dummy : MonoBehaviour 
{
	
	/// <summary>
	/// Hurdle prefabs spawned in turn; index_hurdel wraps by this length, so it must not be empty.
	/// </summary>
	public GameObject[] hurdels;
	public GameObject rout;
	public GameObject metro;
	
	public GameObject nos_generation;
	
	public GameObject mission_start;
	
	public GameObject  fire;
	
	public GameObject nos_rays;
	
	public GameObject ending_screen;
	
	public GameObject first_cam;
	public GameObject end_cam;
	private GameObject obj;

	
	private int counter;
	
	/// <summary>
	/// Alternates 0 and 1 through rote_light and selects red[index_rout], so red needs at least two
	/// styles.
	/// </summary>
	private int index_rout;
	
	public GUIStyle style;
	public GUIStyle style1;
	public GUIStyle needle;
	
	public GUIStyle mission;	
	
	public GUIStyle score;
	public GUIStyle speed_style;
	public GUIStyle score1;
	public GUIStyle mission1;
	
	public GUIStyle breaks;	
	public GUIStyle air_blow;
	
	public GUIStyle left_arrow;
	public GUIStyle right_arrow;
	
	public GUIStyle close_call;
	public GUIStyle close_call_font;
	
	public GUIStyle[] red;
	
	/// <summary>
	/// Indexed by static_variable.nos_count, so it needs one style for every count from 0 upward.
	/// </summary>
	public GUIStyle[] nos;
	
	
	public Vector3 crunt_position;
	public Vector3 changed_position;
	public AudioSource tabdeli;
	
	int count;
	/// <summary>
	/// Used in order from index 0 to 24 before wrapping, so at least 25 prefabs are needed.
	/// </summary>
	public GameObject[] bridge;
	public GameObject last_car_generated;
	/// <summary>
	/// Starts at -1 because Update increments it before use, so the first bridge is bridge[0].
	/// </summary>
	private int index_bridge=-1;
	/// <summary>
	/// Size of the mission-count font; after a mission it grows one step a frame past 60, then
	/// drops back to 30.
	/// </summary>
	private int font_size=35;
	/// <summary>
	/// The mission count whose font animation has finished; while it differs from
	/// mission_accomplished the font keeps growing.
	/// </summary>
	int font_size_control;
	
	public int bridge_counter;
	
	public float speed=0.1f;

	/// <summary>
	/// Shared by car_hurdles and nos_generating, and both advance it.
	/// </summary>
	private int index_hurdel;
	
	void Start () 
	{
		// The first call of each timer comes after the same delay as its repeat interval.
		InvokeRepeating("nos_generating",5,5);
		InvokeRepeating("rote_hurdles",30,30);
		InvokeRepeating("rote_light",0.3f,0.3f);
		// Four fixed z positions for the bus, one a lane; the arrow buttons put it on them.
		static_variable.bus_controled_position_points=new float[4];
		static_variable.bus_controled_position_points[0]=-24.60076f;
		static_variable.bus_controled_position_points[1]=14.19239f;
		static_variable.bus_controled_position_points[2]=54.10885f;
		static_variable.bus_controled_position_points[3]=94.08235f;
			
		// World-z limits that Update clamps the bus to each frame.
		static_variable.bus_max_right=124f;
		static_variable.bus_max_left=-58f;
		
		nos_rays.SetActive(false);
		first_cam.SetActive(true);
		end_cam.SetActive(false);
		
		// Cleared so the end-camera switch in Update waits for a new crash signal.
		static_variable.end_cam_activation_check=0;
		
		fire.SetActive(false);
		
		static_variable.Pm_route_check =0f;
		static_variable.life_bus=true;
		static_variable.bus_translation=1f;
		static_variable.bus_speed=1f;
	}

	/// <summary>
	/// 1 while nitro is active; OnGUI ramps boost toward 2 while it is 1 and back toward 1 while it
	/// is 0.
	/// </summary>
	private int check_boost;
	void Update () 
	{
		// Speed climbs 0.05 a frame up to speed_limit unless the brake is held; from 1 it needs
		// about (limit - 1) / 0.05 frames.
		if(static_variable.bus_breaks!=1 && static_variable.bus_speed<static_variable.speed_limit)
		{
			static_variable.bus_speed=static_variable.bus_speed+0.05f;
		}

		if(static_variable.life_bus==true && static_variable.if_pause==false) //done as soon as life wipes out it wont rise
		{
			static_variable.score_casting=static_variable.score_casting+0.2f;
			// The cast applies before the multiply; score_casting 12.6 with 2 missions gives 12 ×
			// 100 × 3 = 3600.
			static_variable.score = (int) (static_variable.score_casting) *100 * (static_variable.mission_accomplished + 1) ;
		}
	
		
		
		// Boost moves between 1 and 2, so nitro can double the distance covered each frame.
		static_variable.bus_total_speed=static_variable.bus_speed*static_variable.bus_translation*static_variable.boost;

		// The bus moves along its local z each frame, and the two checks below then hold its world
		// z inside the bounds.
		gameObject.transform.Translate(new Vector3(0 , 0 , static_variable.bus_total_speed));
		
		if(gameObject.transform.position.z <static_variable.bus_max_left)
		{
			gameObject.transform.position=new Vector3(transform.position.x,transform.position.y ,static_variable.bus_max_left);
		}

		if(gameObject.transform.position.z >static_variable.bus_max_right)
		{
			gameObject.transform.position=new Vector3(transform.position.x,transform.position.y ,static_variable.bus_max_right);
		}



		
		// This is a one-shot flag: it is cleared first so the switch happens once. A set
		// mission_check suppresses the fire and is itself cleared.
		if(static_variable.end_cam_activation_check ==1)
		{
			static_variable.end_cam_activation_check=0;
			first_cam.SetActive(false);
			end_cam.SetActive(true);
			
			if(static_variable.mission_check ==1)
			{
				static_variable.mission_check=0;	
			}
			
			else
				 fire.SetActive(true);
			
			
		}
	
		// Holding s moves the bus back 5 × bus_translation a frame, so it does nothing once
		// bus_translation is 0.
		if(Input.GetKey("s"))
		{

			gameObject.transform.Translate(new Vector3( 0 , 0 , -5*static_variable.bus_translation));
			
		}

		// Key a or a tilt below -0.1 marks left and slides the bus -3.5 on local x while its world
		// z is above the left bound.
		if(Input.GetKey("a") || Input.acceleration.x<-0.1 )
		{   static_variable.left_check=1;
			static_variable.right_check=0;

			if(gameObject.transform.position.z >static_variable.bus_max_left)
			{
				gameObject.transform.Translate(new Vector3(-3.5f*static_variable.bus_translation , 0 , 0));

			}
		}

		// A released key or a tilt within ±0.1 marks neither side, and the middle flag is set.
		if(Input.GetKeyUp("a") || Input.GetKeyUp("d")|| (Input.acceleration.x>-0.1f && Input.acceleration.x<0.1f))
		{
			static_variable.left_check=0;
			static_variable.right_check=0;
			static_variable.middle_check=1;
		}

		// The right slide is 3 a frame, against 3.5 to the left.
		if(Input.GetKey("d")|| Input.acceleration.x>0.1)
		{
			static_variable.right_check=1;
			static_variable.left_check=0;
			if(gameObject.transform.position.z <static_variable.bus_max_right)
			{
		gameObject.transform.Translate(new Vector3(3f*static_variable.bus_translation , 0 , 0));
			}

		}
		
		
		// While braking, the acceleration above is skipped, so speed falls a net 0.1 a frame and
		// stops near 0.2.
		if(static_variable.bus_breaks==1 && static_variable.bus_speed>0.2f)
		{
			static_variable.bus_speed=static_variable.bus_speed-0.1f;//this make it soft breaks
		}
		
		
		// A value of 1 shows the mission panel once, and the 3 keeps it from being shown again. A
		// value of 0 hides it, and any other value leaves it as it is.
		if(static_variable.mission_trigger==1)
		{
			mission_start.SetActive(true);
			static_variable.mission_trigger=3;
		}
		
		else if(static_variable.mission_trigger==0)
		{
			mission_start.SetActive(false);
		}

		// When the mission count changes from 0 to 1, font_size goes from 35 to 61 over 26 frames;
		// on the next frame it resets to 30 and the change is recorded.
		if(font_size_control!=static_variable.mission_accomplished)
		{
			if(font_size>60)
			{
				font_size=30;
				font_size_control=static_variable.mission_accomplished;
				
			}

			else
			{
				font_size++;
			}
		}
		
		// Each trigger places the next bridge 2862 x-units from the triggering object at fixed y
		// and z, then spawns a hurdle.
		if(static_variable.check_bus_triggering==1)
		{
			index_bridge++;
			

			count=1;
			
			Vector3 pos_of_bus_control=static_variable.triggering_bus_control.transform.position;
			static_variable.object_count++;
			Instantiate(bridge[index_bridge],new Vector3(pos_of_bus_control.x-2862f , 12.19f ,  6.403614f), Quaternion.identity);

			car_hurdles();
			bridge_counter++;
			
			// After bridge[24] has been used the index returns to -1, so the next trigger reuses
			// bridge[0].
			if(index_bridge>=24)
			{
				index_bridge=-1;
			}
			
			
			// Clearing the flag means one bridge is spawned for each trigger.
			static_variable.check_bus_triggering=0;
			
		}
	
	}
	void OnGUI()
	{
		// All the Rects below are in a 1280×720 layout scaled to the screen; on 1920×1080 both
		// scales are 1.5.
		float ScaleX = Screen.width / 1280.0f;
		float ScaleY = Screen.height / 720.0f;
		GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, new Vector3( ScaleX, ScaleY, 1 ) );
		
		// The HUD and its controls are drawn only while the bus is alive, so braking and nitro
		// stop after a crash.
		if(static_variable.life_bus==true)
		{
			GUI.Label(new Rect(500 , 600,300,300), static_variable.score_sidding + string.Empty,style);
			
			GUI.Label(new Rect(800 , 370,550,370),string.Empty,style1);

			// The multiplier shown is the same mission_accomplished + 1 factor that Update uses
			// for the score.
			GUI.Label(new Rect(730,30,450,55), "x" + (static_variable.mission_accomplished + 1), score1);
			GUI.Label(new Rect(810,30,450,55), "    :Score" , score);
			
			GUI.Label(new Rect(900,30,430,55), static_variable.score + string.Empty , score1);

			
			mission1.fontSize=font_size;
			
			GUI.Label(new Rect(20 , 30,400,55), "Missions:",mission);
			GUI.Label(new Rect(280 , 38,400,55),string.Empty + static_variable.mission_accomplished,mission1);
			
			GUI.Label(new Rect(37,360,170,170),string.Empty ,close_call);
			
			GUI.Label(new Rect(95,425,150,150), string.Empty + static_variable.score_sidding , close_call_font);
			
			// The shown speed is the total speed rounded to one decimal, times 25.5; 2 × 1 × 1.5 =
			// 3.0 shows 76.5.
			GUI.Label(new Rect(1060 , 590,430,400),string.Empty + (Mathf.Round(static_variable.bus_speed*static_variable.bus_translation*static_variable.boost *10f)/10f)*25.5,speed_style);
			
			
			GUI.Label(new Rect(0,0,1350,750),string.Empty,air_blow);
			
		
			// rote_hurdles raises this flag, and the red style then blinks as index_rout toggles.
			if(static_variable.Pm_route_check==1f)
			{
				GUI.Label(new Rect(0 , 200,150,90), string.Empty,red[index_rout]);
			}
			

			
			
			// The button is drawn with the style for the current count, but a click does nothing
			// when the count is 0. Each use lengthens the raycast, lights the rays and restarts
			// the 6 s timer, so pressing again extends the boost.
			if(GUI.Button(new Rect(1000,280,150,70),string.Empty,nos[static_variable.nos_count]) && static_variable.nos_count>0)
			{
				static_variable.raycast_length=7;
			

				if(static_variable.nos_count>0)
				{
					static_variable.nos_count=static_variable.nos_count-1;
				}
				
				nos_rays.SetActive(true);
				check_boost=1;
				CancelInvoke("boost_reduce");
				Invoke("boost_reduce",6);	
			}
			
		   // RepeatButton returns true on every call while it is held, so the brake lasts only as
		   // long as the press.
		   if(GUI.RepeatButton(new Rect(50,550,150,150), string.Empty,breaks))
			{
				static_variable.bus_breaks=1;
				
			}
			
			else
			{
				
				static_variable.bus_breaks=0;
			}
			
			// The ramp is 0.01 for each OnGUI call, which can happen several times a frame, so
			// going from 1 to 2 takes about 100 calls rather than 100 frames.
			if(check_boost==1 &&  static_variable.boost<2)
			{
				static_variable.boost=static_variable.boost+0.01f;
			}
			
			if(check_boost==0 && static_variable.boost>1)
			{
				static_variable.boost=static_variable.boost-0.01f;
			}
		
		
			
			if(GUI.Button(new Rect(300,550,150,150),string.Empty,left_arrow))
			{
				// The lane changes only while the current one is above 1; the bus is put on its z.
				if(static_variable.bus_movement_control_status>1)
				{
					static_variable.bus_movement_control_previous_status=static_variable.bus_movement_control_status;
					static_variable.bus_movement_control_status=static_variable.bus_movement_control_status-1;
				}
				// The lane number must be 1 to 4; lane n uses bus_controled_position_points[n-1].
				gameObject.transform.position=new Vector3(transform.position.x,transform.position.y,static_variable.bus_controled_position_points[static_variable.bus_movement_control_status-1]);
			
			}
			
		
		
		
			if(GUI.Button(new Rect(700,550,150,150),string.Empty,right_arrow))
			{
				
				// The lane changes only while the current one is below 4; the bus is put on its z.
				if(static_variable.bus_movement_control_status<4)
				{
					static_variable.bus_movement_control_previous_status=static_variable.bus_movement_control_status;
					static_variable.bus_movement_control_status=static_variable.bus_movement_control_status+1;
				}
				gameObject.transform.position=new Vector3(transform.position.x,transform.position.y,static_variable.bus_controled_position_points[static_variable.bus_movement_control_status-1]);
				
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Spawns the current hurdle prefab 1200 x-units below the bus at fixed y and z, records it as
	/// last_car_generated, and advances the index; with 3 prefabs the order is 0, 1, 2, 0.
	/// </summary>
	void car_hurdles()
	{
		
		
		Instantiate(hurdels [index_hurdel], new Vector3(gameObject.transform.position.x-1200 , -50.44433f ,  -5.205635f), Quaternion.identity);
		last_car_generated=hurdels [index_hurdel];


		index_hurdel=index_hurdel+1;

		index_hurdel=index_hurdel % hurdels.Length;
	}
	/// <summary>
	/// Every 30 s this raises the route and siren flags and places the route object 750 x-units
	/// above the bus.
	/// </summary>
	void rote_hurdles()
	{

		static_variable.Pm_route_check=1f;
		static_variable.siren_once_triger=true;

		Instantiate(rout, new Vector3(gameObject.transform.position.x+750 , 173.6037f ,  3.408601f), Quaternion.identity);
	}
	
	/// <summary>
	/// Spawns a nitro pickup 1100 x-units below the bus. It also advances index_hurdel, so the next
	/// car_hurdles call skips one prefab.
	/// </summary>
	void nos_generating()
	{
		Instantiate(nos_generation,new Vector3 (gameObject.transform.position.x-1100 , 145.8787f , 16.73834f), Quaternion.identity);
		index_hurdel=index_hurdel+1;
		index_hurdel=index_hurdel % hurdels.Length;
	}
	
	/// <summary>
	/// The modulo keeps the index at 0 or 1, which blinks the red indicator every 0.3 s.
	/// </summary>
	void rote_light()
	{
		
		index_rout=index_rout+1;
		
		
		index_rout=index_rout % 2;
	}
	
	/// <summary>
	/// Ends nitro: the rays are hidden, check_boost is cleared so OnGUI ramps boost back down, and
	/// the raycast length returns to 3.
	/// </summary>
	void boost_reduce()
	{
		nos_rays.SetActive(false);
		check_boost=0;
		static_variable.raycast_length=3;
	}
	
}
