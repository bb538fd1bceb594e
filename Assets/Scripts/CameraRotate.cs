using UnityEngine;

public class CameraRotate : MonoBehaviour
{
		public float speed;
		public float origspeed;
		public int startmoving;
		public float direction;
		public float origsize;
		
		public float timer; //internal timer
		public int songend; //whether song has ended or not

		///<summary>
		///Constructor for CameraRotate.
		///</summary>
		public CameraRotate ()
		{
				speed = 5f;
				direction = -1f;
		}

		///<summary>
		///Sets original speed, the size of the camera, and initializes songend.
		///</summary>
		public void Start ()
		{
				origspeed = speed;
				origsize = Camera.main.orthographicSize;
				songend = 0;
		}
	
		///<summary>
		///Moves the camera visuals slightly based on audio input.
		///</summary>
		public void Update ()
		{
				timer += Time.deltaTime; //add the delta time to internal timer
				SoundScript1 soundscript = GameObject.Find ("NotePlacer").GetComponent<SoundScript1> (); //Gets the sound script of the NotePlacer object

				if (soundscript.c1 >= 0.15f && speed < 40f) { //change speed
						speed += 4f;
						startmoving = 1;
				} else {
						speed = origspeed;
				}
				if (startmoving == 1) {
						transform.Rotate (0f, 0f, Random.Range (speed, -speed) * Time.deltaTime);
				}
		
				Camera.main.orthographicSize = origsize - soundscript.c1 * 10; //zoom in the camera view
				if (timer >= 137.5f) { //manage camera after song ends
						GameObject.Find ("BackKeys").transform.localPosition = new Vector3 (GameObject.Find ("BackKeys").transform.localPosition.x, 475f, -20f); //Move BackKeys into view so player can see the backbuffer
						songend = 1;
						if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.DownArrow)) {
								if (songend == 1) {
										Application.LoadLevel (0); //load level 0 (menu) if entered
								}
						}
				}

				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel (0);
				}
		}
}
