using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

    private Text timer;
    private float time;

	// Use this for initialization
	void Start () {

        timer = gameObject.GetComponent<Text>();

	}
	
	// Update is called once per frame
	void Update () {

        time += Time.deltaTime;
        // Shows elapsed seconds to one decimal, e.g. 12.34 becomes "12.3".
        timer.text = time.ToString("F1");

    }
}
