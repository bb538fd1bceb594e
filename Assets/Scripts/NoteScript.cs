/*
 * Flies across the screen at a random tilt and, on touching the player sprite, changes the score
 * and multiplier on the Player's PlayerMoveScript. The result depends on the tag and on whether
 * the key was held at contact: a "Note" pays when pressed and resets the multiplier otherwise,
 * while a "NegNote" does the reverse. The applied flag limits each note to one outcome.
 */
using UnityEngine;
using System;

public class NoteScript : MonoBehaviour {

    public float bpm = 140;
    public float angle = 30;
    public float speed = 7;
    public float life = 3;

    private PlayerMoveScript playerscript;
    private int hitting = 1;
    private Vector3 movement;

    public float deathtime;
    private int hit;
    private int pressed;
    private float timer;
    private int applied;

    // Use this for initialization
    void Start () {

        playerscript = GameObject.Find("Player").GetComponent<PlayerMoveScript>();
        // Overrides the inspector value with four beats plus 0.65 s; at 140 bpm that is 60/140*4 +
        // 0.65, about 2.36 s.
        life = (60 / bpm) * 4 + .65f;

        // Notes right of the origin get 180 degrees plus a tilt, and notes left of it get only the
        // tilt. Above y 4.2 and below -4.2 the tilt keeps one sign, otherwise it spans -angle to
        // angle.
        if (this.transform.localPosition.x > 0)
        {
            if (this.transform.localPosition.y > 4.2)
            {
                this.transform.Rotate(0, 0, UnityEngine.Random.Range(-angle, 0) + 180);
            }
            else if (this.transform.localPosition.y < -4.2)
            {
                this.transform.Rotate(0, 0, UnityEngine.Random.Range(0, angle) + 180);
            }
            else
            {
                this.transform.Rotate(0, 0, UnityEngine.Random.Range(-angle, angle) + 180);
            }
        }
        else if (this.transform.localPosition.x < 0)
        {
            if (this.transform.localPosition.y > 4.2)
            {
                this.transform.Rotate(0, 0, UnityEngine.Random.Range(0, angle));
            }
            else if (this.transform.localPosition.y < -4.2)
            {
                this.transform.Rotate(0, 0, UnityEngine.Random.Range(-angle, 0));
            }
            else
            {
                this.transform.Rotate(0, 0, UnityEngine.Random.Range(-angle, angle));
            }
        }
    }
	
	// Update is called once per frame
	void Update () {

        // Translate works in local space, so the rotation set in Start decides the real heading
        // and only the sign of the step is chosen here.
        if (this.transform.localRotation.z > 180 || this.transform.localRotation.z < 0)
        {
            movement = new Vector3(-speed, 0);
        }
        else
        {
            movement = new Vector3(speed, 0);
        }

        movement *= Time.deltaTime;

        this.transform.Translate(movement);

        deathtime += Time.deltaTime;

        // An unpressed contact is judged only after hitting has been cleared by the 0.1 s reset
        // below, while a pressed contact is judged in the first frame after the trigger.
        if (this.gameObject.tag == "Note" && hit == 1 && hitting == 0 && applied == 0)
        {
            playerscript.multiplier = 0;
            applied = 1;
        }
        else if (this.gameObject.tag == "Note" && hit == 1 && pressed == 1 && applied == 0)
        {
            // Gain is 55 times the multiplier plus 1; e.g. multiplier 3 adds 166 and then becomes
            // 4.
            playerscript.score += 55 * playerscript.multiplier + 1;

            playerscript.multiplier++;

            applied = 1;

            DestroyObject(this.gameObject);
        }

        else if (this.gameObject.tag == "NegNote" && hit == 1 && hitting == 0 && applied == 0)
        {
            playerscript.score += 55 * playerscript.multiplier + 1;

            playerscript.multiplier++;

            applied = 1;
        }
        else if (this.gameObject.tag == "NegNote" && hit == 1 && pressed == 1 && applied == 0)
        {
            playerscript.multiplier = 0;
            
            DestroyObject(this.gameObject);

            applied = 1;
        }

        // Schedules removal life seconds from this call.
        DestroyObject(this.gameObject, life);

        // Clears the contact and key flags about every 0.1 s, measured from this timer rather than
        // from the contact.
        if (timer > .1f)
        {
            hitting = 0;
            pressed = 0;
            timer = 0;
        }

        timer += Time.deltaTime;

    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.name == "PlayerSprite")
        {
            hit = 1;
            hitting = 1;
            // Copies the key state at the moment of contact, so pressing later does not change the
            // outcome.
            pressed = playerscript.pressed;
        }

    }
}
