/*
 * Moves its object a fixed step each frame along one axis and turns it at fixed local coordinates,
 * tracing a closed six-corner loop. xdir and ydir hold the heading, and each corner check snaps
 * the position onto the corner and sets the next heading.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {

    public float speed = 5;
    public float timer;

    private int xdir = 1;
    private int ydir = 0;

    private Vector3 movement;

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
        // The step is speed units per frame, not scaled by Time.deltaTime; e.g. speed 5 heading
        // right adds 5 to x every frame.
        movement = new Vector3(speed * xdir, speed * ydir, 0f);
        this.transform.Translate(movement);

        // Each corner test compares one coordinate exactly, relying on the previous corner's snap
        // to have placed the object on that row or column; e.g. after the (749.4, 320.6) snap, y
        // is exactly 320.6 when the x >= 889.5 test runs.
        if(this.transform.localPosition.x >= 749.4f && this.transform.localPosition.y == 472.7f)
        {
            this.transform.localPosition = new Vector3(749.4f, 472.7f, -16);
            ydir = -1;
            xdir = 0;
        }
        else if(this.transform.localPosition.x == 749.4f && this.transform.localPosition.y <= 320.6f)
        {
            this.transform.localPosition = new Vector3(749.4f, 320.6f, -16);
            ydir = 0;
            xdir = 1;
        }
        else if(this.transform.localPosition.x >= 889.5f && this.transform.localPosition.y == 320.6f)
        {
            // This corner places y at 330.6 while heading up, and the next turn comes once y
            // reaches 379.4.
            this.transform.localPosition = new Vector3(889.5f, 330.6f, -16);
            ydir = 1;
            xdir = 0;
        }
        else if(this.transform.localPosition.x == 889.5f && this.transform.localPosition.y >= 379.4f)
        {
            this.transform.localPosition = new Vector3(889.5f, 379.4f, -16);
            ydir = 0;
            xdir = -1;
        }
        else if(this.transform.localPosition.x <= 450.8f && this.transform.localPosition.y == 379.4f)
        {
            this.transform.localPosition = new Vector3(450.8f, 379.4f, -16);
            ydir = 1;
            xdir = 0;
        }
        else if (this.transform.localPosition.x == 450.8f && this.transform.localPosition.y >= 472.7f)
        {
            this.transform.localPosition = new Vector3(450.8f, 472.7f, -16);
            ydir = 0;
            xdir = 1;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
    }
}
