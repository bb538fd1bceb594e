/*
 * Moves the player around the same six-corner loop as MoveScript after a four-beat delay, records
 * whether Return or the Down arrow is held, and refreshes the score and multiplier texts.
 * NoteScript reads pressed and writes score and multiplier here, and Update displays them. Start
 * needs objects named "Lives", "Score" and "PlayerSprite".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerMoveScript : MonoBehaviour {

    public float speed = 5;
    public int xdir = 1;
    public int ydir;
    public int pressed = 1;
    public int life = 3;
    public float bpm = 140f;
    public int score;
    public int multiplier = 1;
    public float sec = 2;

    private int start;
    private Vector3 movement;

    private GameObject hitstyle;

    public float distance;

    public float released;

    private Text txt;
    private Text scoretxt;
    protected Animator animator;

    // Use this for initialization
    void Start () {

        // The coroutine sets start to 1 after four beats; until then the player does not move and
        // pressed keeps its initial value of 1.
        StartCoroutine(Wait());
        sec = 1.5f;
        Wait();
        
        txt = GameObject.Find("Lives").GetComponent<UnityEngine.UI.Text>();
        scoretxt = GameObject.Find("Score").GetComponent<UnityEngine.UI.Text>();

        animator = GameObject.Find("PlayerSprite").GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {

        if (start == 1)
        {
            // The step is per frame, not scaled by Time.deltaTime.
            movement = new Vector3(speed * xdir, speed * ydir, 0f);
            this.transform.Translate(movement);

            if (Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.DownArrow))
            {
                pressed = 1;
            }
            else
                pressed = 0;
        }

        // These corner checks match MoveScript's, including the 330.6 placement on the third turn,
        // and run even before start is set.
        if (this.transform.localPosition.x >= 749.4f && this.transform.localPosition.y == 472.7f)
        {
            this.transform.localPosition = new Vector3(749.4f, 472.7f, -16);
            ydir = -1;
            xdir = 0;
        }
        else if (this.transform.localPosition.x == 749.4f && this.transform.localPosition.y <= 320.6f)
        {
            this.transform.localPosition = new Vector3(749.4f, 320.6f, -16);
            ydir = 0;
            xdir = 1;
        }
        else if (this.transform.localPosition.x >= 889.5f && this.transform.localPosition.y == 320.6f)
        {
            this.transform.localPosition = new Vector3(889.5f, 330.6f, -16);
            ydir = 1;
            xdir = 0;
        }
        else if (this.transform.localPosition.x == 889.5f && this.transform.localPosition.y >= 379.4f)
        {
            this.transform.localPosition = new Vector3(889.5f, 379.4f, -16);
            ydir = 0;
            xdir = -1;
        }
        else if (this.transform.localPosition.x <= 450.8f && this.transform.localPosition.y == 379.4f)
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

        // Sends the animator 1 while a key is held and 0 otherwise.
        animator.SetInteger("pressed", pressed);

        // Pads the score to ten digits; e.g. 166 shows as 0000000166.
        scoretxt.text = score.ToString("0000000000");

        // The "Lives" text shows the multiplier, e.g. "x4", and is blank once a note has reset it
        // to 0.
        if(multiplier > 0)
            txt.text = "x" + multiplier.ToString();
        else
            txt.text = string.Empty;


    }

    void OnTriggerEnter2D(Collider2D other)
    {
    }

    IEnumerator Wait()
    {
        // At 140 bpm the delay is 60/140*4, about 1.71 s.
        yield return new WaitForSeconds(60f / bpm * 4);
        start = 1;
    }
}
