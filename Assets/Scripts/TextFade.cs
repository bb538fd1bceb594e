using UnityEngine;
using UnityEngine.UI;

public class TextFade : MonoBehaviour {

    public float alpha;

    private Text txt;

    // Use this for initialization
    void Start () {

        txt = GetComponent<Text>();

	}
	
	// Update is called once per frame
	void Update () {

        alpha = txt.color.a;

        if (alpha > 0)
        {
            txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, alpha - Time.deltaTime);
        }


    }
}
