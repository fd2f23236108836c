using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu: clicking the play button loads the scene at build index 2.
/// </summary>
public class mnu : MonoBehaviour {

    public Button playbutton;

	// Use this for initialization
	void Start () {
        // The listener is registered once, in Start.
        playbutton.onClick.AddListener(TaskOnClick);

	}
    void TaskOnClick()
    {
        SceneManager.LoadScene(2);
    }

	// Update is called once per frame
	void Update () {
		
	}
}
