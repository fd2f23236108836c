/*
 * Drives a Rigidbody character from the Horizontal and Vertical axes at 12 units per second and
 * lifts it while Space is held. The Animator runs only on frames where either axis is nonzero.
 * Touching objects named shield, endcy1 or endcy2 loads scene 4, 6 or 8 respectively.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class walk : MonoBehaviour {

    Animator anim;

    float h;
    float v;
    Vector3 velocity;

    [SerializeField]  //Putting Rigidbody rg as the veriable

    Rigidbody rg;
    private int speed = 12;
    [SerializeField]
    private float jumpForce = 1000f;
    // Use this for initialization
    void Start () {
        rg = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        // The Animator starts disabled, which matches the idle state that Update enforces whenever
        // both axes read zero.
        anim.enabled = false;

    }

	
	// Update is called once per frame
	void Update () {
       
        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");

        // The axes are swapped: Vertical drives world x and negated Horizontal drives z, so
        // pressing up (v = 1) moves the character 12 units per second along +x.
        velocity = new Vector3(v * speed, 0, -h * speed);

        rg.MovePosition(rg.position + velocity * Time.deltaTime);

        
        if (Input.GetKey(KeyCode.Space))
        {
            transform.position += transform.up * 20 * Time.deltaTime;
        }

        if(h != 0 || v != 0)
        {
            anim.enabled = true;
        }
        else
        {
            anim.enabled = false;
        }

    }
    private void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.name == "shield")
        {
            SceneManager.LoadScene(4);
        }
        if (coll.gameObject.name == "endcy1")
        {
            SceneManager.LoadScene(6);
        }
        if(coll.gameObject.name == "endcy2")
        {
            SceneManager.LoadScene(8);
        }
    }

}
