using UnityEngine;

public class scenemanager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Application.LoadLevel loads by build index: 1 forward, 0 back.
    /// </summary>
    public void nextScne()
    {
        Application.LoadLevel(1);
    }

    public void previousScne()
    {
        Application.LoadLevel(0);
    }
}
