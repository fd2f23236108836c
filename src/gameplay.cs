/*
 * Tracks the player's health and an enemy's health (mamitohealth), writes both to Text fields
 * every frame and turns hp red at 10 or below. Holding E sets the animator's shieldactive bool and
 * shieldapply. Pressing F sets spearactive only for the single frame in which GetKeyDown is true.
 * Collision and trigger callbacks heal on newH, cost one point per bat1 to bat5 contact, and track
 * wall contact in collied, which Update combines with shieldapply to destroy the wall. Particle
 * hits from the two named systems cost health unless the shield is held; while it is held they
 * reveal defelectionweapon and drain the enemy instead.
 */
using UnityEngine.UI;
using UnityEngine;

public class gameplay : MonoBehaviour {

    public Text hp;
    public Text eh;
    /// <summary>
    /// Starting at 10 means hp turns red on the first frame; picking up newH adds 20, which lifts
    /// it to 30, but nothing here sets the color back.
    /// </summary>
    public int health = 10;
    public int mamitohealth = 25;
    public int wolfhealth = 35;
    public int jorohealth = 50;

    public bool shieldactive;
    public bool spearactve;

    public bool shieldapply;

    Animator animator;

    public GameObject honey;
    public GameObject shield;

    public GameObject wall;
    /// <summary>
    /// Set when contact with wall begins and cleared when it ends, so the wall is destroyed only
    /// while the player touches it and holds E at the same time.
    /// </summary>
    public bool collied;

    public GameObject mamito;

    public GameObject defelectionweapon;

    private ParticleSystem PSystem;
    private ParticleCollisionEvent[] CollisionEvents;
    // Use this for initialization
    void Start () {
        hp.text = health.ToString();
        eh.text = mamitohealth.ToString();
        animator = GetComponent<Animator>();
        defelectionweapon.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        eh.text = mamitohealth.ToString();
        hp.text = health.ToString();
        if(health <= 10)
        {
            hp.color = Color.red;
        }

        hp.text = health.ToString();
        if (Input.GetKey(KeyCode.E))
        {
            animator.SetBool("shieldactive", true);
            shieldapply = true;
        }
        else
        {
            animator.SetBool("shieldactive", false);
            shieldapply = false;
        }

        if (Input.GetKeyDown(KeyCode.F))
        {
            animator.SetBool("spearactive", true);
        }
        else
        {
            animator.SetBool("spearactive", false);
        }
        
        if(collied == true && shieldapply == true)
        {
            Destroy(wall);
        }

        // mamitohealth starts at 25 and each shielded particle hit removes one, so it takes 26
        // hits to reach -1 and pass this check.
        if(mamitohealth <0)
        {
            Destroy(mamito);
            Destroy(defelectionweapon);
        }
        

    }
    void OnCollisionEnter(Collision coll)
    {
        if(coll.gameObject.name == "newH")
        {
            Destroy(honey);
            health = health + 20;
        }
        if (coll.gameObject.name == "shield")
        {
            Destroy(shield);
        }
        if(coll.gameObject.name == "wall")
        {
            collied = true;
        }

        if (coll.gameObject.name == "bat1")
        {
            // A bat with a solid collider costs health here, while a bat set as a trigger costs
            // health in OnTriggerEnter instead; in both cases each new contact costs one point.
            health--;
        }
        if (coll.gameObject.name == "bat2")
        {
            health--;
        }
        if (coll.gameObject.name == "bat3")
        {
            health--;
        }
        if (coll.gameObject.name == "bat4")
        {
            health--;
        }
        if (coll.gameObject.name == "bat5")
        {
            health--;
        }

    }
    private void OnCollisionExit(Collision c)
    {
        if (c.gameObject.name == "wall")
        {
            collied = false;
        }
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.name == "bat1")
        {
            health--;
        }
        if (coll.gameObject.name == "bat2")
        {
            health--;
        }
        if (coll.gameObject.name == "bat3")
        {
            health--;
        }
        if (coll.gameObject.name == "bat4")
        {
            health--;
        }
        if (coll.gameObject.name == "bat5")
        {
            health--;
        }
    }

    void OnParticleCollision(GameObject particleHolderObject)
    {
        if (particleHolderObject.name == "Particle System" || particleHolderObject.name == "Particle System6")
        {
            if (shieldapply == false)
            {
                health--;
            }
            else
            {
                defelectionweapon.SetActive(true);
                mamitohealth--;
                
                
            }
        }
    }

}
