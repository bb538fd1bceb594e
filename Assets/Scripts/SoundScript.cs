using UnityEngine;

public class SoundScript : MonoBehaviour
{
		//This class is for Song 1.
	
		public GameObject note;
		public GameObject bgvisualizer;
		public Vector3 pos;
		public float rot;
		public int placed;
		public float c1_upperlimit;
		public float c1_lowerlimit;
		public float placeY;

		///<summary>
		///Allows the class to be constructed.
		///</summary>
		public SoundScript ()
		{
		}

		///<summary>
		///Sets the internal variables to their proper values and sets the rotation to 0.
		///</summary>
		public void Start ()
		{
				placed = 0;
				transform.localRotation = new Quaternion (transform.localRotation.x, transform.localRotation.y, 0f, transform.localRotation.w);
		}
	
		///<summary>
		///Manages where Song 1 notes are placed to the screen.
		///</summary>
		public void Update ()
		{
				float[] spectrumData; //store spectrum data
				spectrumData = AudioListener.GetSpectrumData (1024, 0, FFTWindow.Hamming); //get spectrum data from the audio listener
				
				//Find significant audio data
				float c1;
				float c2;
				float c3;
				float c4;
				c1 = spectrumData [2] + spectrumData [3] + spectrumData [4];
				c2 = spectrumData [11] + spectrumData [12] + spectrumData [13];
				c3 = spectrumData [22] + spectrumData [23] + spectrumData [24];
				c4 = spectrumData [44] + spectrumData [45] + spectrumData [46] + spectrumData [47] + spectrumData [48] + spectrumData [49];
				
				//=== Visualizer Area ===
				//Experimental code for visualizer in background
				GameObject[] visualizers;
				visualizers = GameObject.FindGameObjectsWithTag ("Visualizer");
				int l;
				for (l = 0; l < visualizers.Length; l++) {
						visualizers [l].transform.localScale = new Vector2 (1.75f + c1, 1.75f + c1);
				}
				//=== End Visualizer Area ===
				if (c1 > c1_upperlimit && placed == 0) { //Places a key if threshold is passed and key is not already placed
						int rand;
						rand = Random.Range (1, 3); //randomize to left or right edge
						if (rand == 1) {
								pos = new Vector3 (14f, Random.Range (-placeY, placeY), 15f);
								rot = 180f;
						} else {
								if (rand == 2) {
										pos = new Vector3 (-14f, Random.Range (-placeY, placeY), 15f);
										rot = 0f;
								}
						}
						Object.Instantiate (note, pos, Quaternion.identity);
						placed = 1; //key placed
				} else {
						if (c1 < c1_lowerlimit) { //reset when level drops below lower limit
								placed = 0;
						}
				}
		}
}
