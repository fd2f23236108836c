using UnityEngine;
using UnityEngine.SceneManagement;
public class launcher : MonoBehaviour {
    private float time = 0.0f;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        // Counts scaled time since load; after 77 seconds it loads build index 3.
        if (time > 77)
        {
            SceneManager.LoadScene(3);
        }
    }
}
