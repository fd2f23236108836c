using UnityEngine;
using UnityEngine.SceneManagement;
public class splahser : MonoBehaviour {

    private float time = 0.0f;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        // Counts scaled time since load; after 5 seconds it loads build index 1.
        if (time > 5)
        {
            SceneManager.LoadScene(1);
        }
    }

}
