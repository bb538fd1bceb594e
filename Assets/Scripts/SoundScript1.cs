using UnityEngine;
using System.Collections;

public class SoundScript1 : MonoBehaviour
{
		//This code is applied to Song 2.
	
		public GameObject note;
		public GameObject negnote;
		public GameObject bgvisualizer;
		public Vector3 pos;
		public float rot;
		public int placed;
		public float c1_upperlimit;
		public float c1_lowerlimit;
		public float placeY;
		public float c1;
	
		private bool waiting;
		private float origwidth;
		private float origheight;
		private int swap;

		///<summary>
		///Zeroes values in the buffer and initializes those that need it. Also sets the rotation to 0.
		///</summary>
		public void Start ()
		{
				placed = 0;
				transform.localRotation = new Quaternion (transform.localRotation.x, transform.localRotation.y, 0f, transform.localRotation.w);
				c1 = 0f;
				StartCoroutine (Wait ());
				waiting = false;
				origwidth = collider2D.bounds.size.x;
				origheight = collider2D.bounds.size.y;
				swap = 1;
		}

		///<summary>
		///Manages where Song 2 notes are placed to the screen.
		///</summary>
		public void Update ()
		{
				float[] spectrumData; //store spectrum data
				spectrumData = AudioListener.GetSpectrumData (1024, 0, FFTWindow.Hamming); //get spectrum data from the audio listener

				//Find significant audio data
				c1 = spectrumData [2] + spectrumData [3] + spectrumData [4];
				float c2;
				float c3;
				float c4;
				c2 = spectrumData [11] + spectrumData [12] + spectrumData [13];
				c3 = spectrumData [22] + spectrumData [23] + spectrumData [24];
				c4 = spectrumData [44] + spectrumData [45] + spectrumData [46] + spectrumData [47] + spectrumData [48] + spectrumData [49];
				
				//=== Visualizer Area ===
				//Experimental code for visualizer in background
				GameObject[] visualizers;
				visualizers = GameObject.FindGameObjectsWithTag ("Visualizer");
				int l;
				for (l = 0; l < visualizers.Length; l++) {
						visualizers [l].transform.localScale = new Vector2 (50f + c1 * 30f, 50f + c1 * 30f);
				}
				transform.localScale = new Vector2 (2.35f + c1 * 5.5f, 2.35f + c1 * 5.5f);
				//=== End Visualizer Area ===
				
				
				//|=||=||=|
				//o|| ||o|
				//o|| ||o|
				//o|| ||o|
				//=== NOTE LANE AREA ===
				if (c1 > c1_upperlimit && placed == 0) { //Places a key if threshold is passed and key is not already placed
						pos = new Vector3 (transform.localPosition.x, transform.localPosition.y, -15f); //places new notes in the track if the conditions are met
						rot = 0f;
						if (swap > 0) { //To generate pattern between blue notes (true) and red notes (false)
								Object.Instantiate (note, pos, Quaternion.identity); //Generate in the scene
						} else {
								Object.Instantiate (negnote, pos, Quaternion.identity); //Generate red note in the scene
						}
						placed = 1; //key placed
						if (!waiting) { //Runs Wait() to prevent spam of notes being placed on intense song passages
								StartCoroutine_Auto (Wait ());
						}
				} else {
						if (c1 < c1_lowerlimit) { //Randomly choose the kind of the next note
								swap = Random.Range (0, 2);
						}
				}
				//=== END NOTE LANE AREA ===
		}

		///<summary>
		///Coroutine to place notes while prevent excess clutter.	
		///</summary>
		public virtual IEnumerator Wait ()
		{
				waiting = true;
				yield return new WaitForSeconds (0.0001f);
				placed = 0;
				waiting = false;
		}
}
