/*
 * Sets up the current mission from the "Missons" index. Start switches off every level object,
 * switches on the one at that index, and puts the AssultRob transform at a fixed world position
 * and yaw for that mission. Indexes outside 0 to 9 leave all levels off and the transform where it
 * was.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    public GameObject[] levels;

    public Transform AssultRob;

    /// <summary>
    /// Read in Awake, before Start uses it; 0 when the key is unset.
    /// </summary>
    public int levelno;

    private GameObject[] currentpath;

    public GameObject[] cars;

    public GameObject[] RobotStartingPoints;

    private float distance;

    public int startingWayPoint;

    private int currentPointNo;

    public Transform currentWayPoint;

    public float distanceThreshold;

    public GameObject arrow;

    [SerializeField]
    public Transform target;

    void Awake()
    {
        levelno = PlayerPrefs.GetInt("Missons");
    }
    void Start()
    {
        // Every level is switched off first, so only the selected one stays active whatever state
        // the scene was saved in.
        foreach(GameObject e in levels)
        {
            e.gameObject.SetActive(false);
        }
        // levels needs ten entries to cover indexes 0 to 9.
        if(levelno >= 0 && levelno <= 9)
        {
            levels[levelno].gameObject.SetActive(true);
        }
		if(levelno >= 0 && levelno <= 9) 
		{
			if (levelno == 0) 
			{
				// Each branch sets a hard-coded position and Y rotation; missions 0 and 3 share
				// the same spot.
				AssultRob.transform.position = new Vector3 (183.86f, -47.28f, -57.43f);
				AssultRob.transform.eulerAngles = new Vector3 (0, 0, 0);
			}
			if (levelno == 1) 
			{
				AssultRob.transform.position = new Vector3 (284.9f ,-45.32f , -23.7f);
				AssultRob.transform.eulerAngles = new Vector3 (0, 180, 0);
			}
			if (levelno == 2) 
			{
				AssultRob.transform.position = new Vector3 (-78.0528f, -48.17619f, -55.24f);
				AssultRob.transform.eulerAngles = new Vector3 (0, 0, 0);
			}
			if (levelno == 3) 
			{
				AssultRob.transform.position = new Vector3 (183.86f, -47.28f, -57.43f);
				AssultRob.transform.eulerAngles = new Vector3 (0, 0, 0);
			}
			if (levelno == 4) 
			{
				AssultRob.transform.position = new Vector3 (-77.94f, -47.28f, -57.43f);
				AssultRob.transform.eulerAngles = new Vector3 (0, 0, 0);
			}
			if (levelno == 5) 
			{
				AssultRob.transform.position = new Vector3 (-242.74f, -47.28f, -64.43f);
				AssultRob.transform.eulerAngles = new Vector3 (0, 0, 0);
			}
			if (levelno == 6) 
			{
				AssultRob.transform.position = new Vector3 (282.94f ,-47.42f , -64.99f);
				AssultRob.transform.eulerAngles = new Vector3 (0, 0, 0);
			}
			if (levelno == 7) 
			{
				AssultRob.transform.position = new Vector3 (281.68f ,-47.42f , 12.38f);
				AssultRob.transform.eulerAngles = new Vector3 (0, 0, 0);
			}
			if (levelno == 8) 
			{
				AssultRob.transform.position = new Vector3 (45.17f ,-47.57f , -122.69f);
				AssultRob.transform.eulerAngles = new Vector3 (0, -91.1466f , 0);
			}
			if (levelno == 9) 
			{
				AssultRob.transform.position = new Vector3 (-0.02f ,-47.59f , -36.89f);
				AssultRob.transform.eulerAngles = new Vector3 (0, 90 , 0);
			}
			// The log indexes RobotStartingPoints with levelno, so that array must also reach the
			// current index or this line throws.
			Debug.Log("car staring point : " + AssultRob.transform.position + " : level : " + levelno + " : Sposition : " + RobotStartingPoints[levelno].transform.position);
		}
    }
    private void FixedUpdate()
    {
    }
}
