/*
 * Tints the object while the input axis named after its GameObject is positive, and while that
 * holds it destroys any object entering its trigger.
 */
using UnityEngine;

public class KeyboardScript : MonoBehaviour {

    private string name;
    private Color defaultcolor;

    // Use this for initialization
    void Start () {
        name = this.gameObject.name;
        defaultcolor = GetComponent<Renderer>().material.color;
    }
	
	// Update is called once per frame
	void Update () {
        // The axis name is the GameObject name read in Start, so each key object must carry the
        // name of an Input Manager axis.
        if(Input.GetAxis(name) > 0)
        {
            GetComponent<Renderer>().material.color = new Color(0f, 10f, 145f, 255f);
        }
        else
        {
            // Restores the colour captured in Start once the axis reads zero or less.
            GetComponent<Renderer>().material.color = defaultcolor;
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (Input.GetAxis(name) > 0)
        {
            Destroy(other.gameObject);
        }
    }
}
