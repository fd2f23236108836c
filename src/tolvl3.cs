using UnityEngine;
using UnityEngine.SceneManagement;
public class tolvl3 : MonoBehaviour {
    private float time = 0.0f;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        // Counts scaled time since load; after 15 seconds it loads build index 7.
        if (time > 15)
        {
            SceneManager.LoadScene(7);
        }
    }
}
