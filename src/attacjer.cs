using UnityEngine;

public class attacjer : MonoBehaviour {

    private Animator anim;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        // This plays once, on the first frame, and then turns the script off so the animation plays on.
        if (null != anim)
        {
            // Play the animation on layer 0 (base layer) starting from 25% (0.25f) where 0=0% (start) and 1=100% (end)
            anim.Play(string.Empty, 0, 0.25f);
            enabled = false;
        }
    }
}
