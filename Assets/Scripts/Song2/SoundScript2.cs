using UnityEngine;

public class SoundScript2 : MonoBehaviour
{
		//This code is applied to Song 3.
	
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
				waiting = false;
				swap = 1;
		}
	
		///<summary>
		///Manages the Song 3 background visualizers.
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
				//=== End Visualizer Area ===
		}
}
