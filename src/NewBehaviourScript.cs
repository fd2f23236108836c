/*
 * Moves a Rigidbody player from the Horizontal and Vertical axes and lifts it while Space is held.
 * It also plays a particle effect while B is down and spawns copies of a Rigidbody prefab while
 * LeftControl is held. Colliding with objects named enemy, shield or spear destroys the referenced
 * scene object, and the shield and spear pickups also activate the in-game versions that Start
 * hid. The shield pickup sets shieldactive, which OnTriggerEnter checks before taking honey from
 * honeybar; Update writes honeybar to txt every frame, and touching endone loads scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NewBehaviourScript : MonoBehaviour {

    Rigidbody rg;
    private int speed = 8;
    private float h, v;
    Vector3 velocity;

    public ParticleSystem ps;
    public GameObject enemy;
    public GameObject shield;
    public GameObject player;
    public GameObject gameshield;
    public GameObject spear;
    public GameObject gamespear;
    public bool shieldactive;

    public int honeybar = 100;
    public int shieldpower = 50;
    public GameObject spearp;

    public Rigidbody rigidB;

    public Text txt;
    // Use this for initialization
    void Start () {
        rg = GetComponent<Rigidbody>();
        ps.Stop();
        gameshield.SetActive(false);
        gamespear.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        txt.text = honeybar.ToString();
        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");

        // Both axes are negated, so pressing right (h = 1) gives an x velocity of -8 units per
        // second.
        velocity = new Vector3(-h * speed, 0, -v * speed);

        rg.MovePosition(rg.position + velocity * Time.deltaTime);

        
        if (Input.GetKey(KeyCode.Space))
        {
            transform.position += transform.up * 10 * Time.deltaTime;
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            
            ps.Play();
        }
        if (Input.GetKeyUp(KeyCode.B))
        {
            ps.Stop();
        }

        //Spear attack
        if (Input.GetKey(KeyCode.LeftControl))
        {
            Rigidbody spearCopy = Instantiate(rigidB, transform.position, transform.rotation);
            // One copy is spawned every frame the key stays held, and each copy moves at 1 unit
            // per second along the player's forward axis.
            spearCopy.velocity = transform.forward * 1;
        }

    }
    private void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.name == "enemy")
        {
            Destroy(enemy);
        }
        if (coll.gameObject.name == "shield")
        {
            Destroy(shield);
            gameshield.SetActive(true);
            shieldactive = true;
        }
        if (coll.gameObject.name == "spear")
        {
            Destroy(spear);
            gamespear.SetActive(true);
        }

        if (coll.gameObject.name == "sphere_c")
        {
            
        }
        if (coll.gameObject.name == "endone")
        {
            SceneManager.LoadScene(1);
        }
    }

    private void OnTriggerEnter(Collider c)
    {
        if(c.name == "sphere_c")
        {
            if (shieldactive == false)
            {
                // Starting from 100, two unshielded hits bring honeybar to 0; nothing here clamps
                // it, so a third hit gives -50.
                honeybar = honeybar - 50;
                Debug.Log(honeybar);
            }
        }
    }





}
