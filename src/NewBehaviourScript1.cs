/*
 * Moves a 2D object with the arrow keys by shifting its transform at speed units per second to the
 * right, left and up. Touching an object named shield destroys the referenced shield and sets
 * shield_obtained. After that, touching wall destroys the wall.
 */
using UnityEngine;

public class NewBehaviourScript1 : MonoBehaviour {

    Rigidbody2D rg;
    private int speed = 4;
    private float h, v;
    Vector2 velocity;

    public GameObject shield;
    public GameObject wall;

    /// <summary>
    /// Once set, this stays true for the component's lifetime, because nothing here clears it.
    /// </summary>
    bool shield_obtained = false;

    // Use this for initialization
    void Start () {
        rg = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.position += transform.right * speed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.position -= transform.right * speed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Up moves at speed units per second, as left and right do.
            transform.position += transform.up * speed * Time.deltaTime;
        }
	}
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.name == "shield")
        {
            Destroy(shield);
            shield_obtained = true;
        }
        if(coll.gameObject.name == "wall" && shield_obtained == true)
        {
            Destroy(wall);
        }
    }
}
