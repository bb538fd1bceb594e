using UnityEngine;

public class CameraRotate2 : MonoBehaviour
{
		public float speed;
		public float origspeed;
		public int startmoving;
		public float direction;
		public float origsize;
		
		///<summary>
		///Constructor for CameraRotate2.
		///</summary>
		public CameraRotate2 ()
		{
				speed = 5f;
				direction = -1f;
		}

		///<summary>
		///Sets original speed and the size of the camera.
		///</summary>
		public void Start ()
		{
				origspeed = speed;
				origsize = Camera.main.orthographicSize;
		}
	
		///<summary>
		///Moves the camera visuals slightly based on audio input.
		///</summary>
		public void Update ()
		{
				SoundScript2 soundscript = GameObject.Find ("NotePlacer").GetComponent<SoundScript2> ();
				if (soundscript.c1 >= 0.15f && speed < 40f) {
						speed += 4f;
						startmoving = 1;
				} else {
						speed = origspeed;
				}
				if (startmoving == 1) {
						transform.Rotate (0f, 0f, Random.Range (speed, -speed) * Time.deltaTime);
				}
				Camera.main.orthographicSize = origsize - soundscript.c1 * 10;
				if (Input.GetKey (KeyCode.Return) || Input.GetKey (KeyCode.DownArrow)) {
						Application.LoadLevel (2);
				}
		}
}
