using UnityEngine;
using UnityEngine.SceneManagement;
public class tolvl2 : MonoBehaviour {
    private float time = 0.0f;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        // Counts scaled time since load; after 20 seconds it loads build index 5.
        if (time > 20)
        {
            SceneManager.LoadScene(5);
        }
    }
}
