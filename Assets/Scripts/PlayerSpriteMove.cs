/*
 * Lifts the sprite for the single frame in which Space goes down, and otherwise pins it to its
 * parent's origin.
 */
using UnityEngine;

public class PlayerSpriteMove : MonoBehaviour {

    public float speed = 50;
    public float fall = 1;
    public float xjump;
    public float yjump;

    private PlayerMoveScript playerobj;

    private Vector3 movement;

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // The lift is speed times that frame's deltaTime; e.g. 50 * 0.016 gives 0.8 units at
            // 60 fps.
            this.transform.localPosition = new Vector2(0, speed * Time.deltaTime);
        }
        else
            this.transform.localPosition = new Vector2(0, 0);
    }
}
