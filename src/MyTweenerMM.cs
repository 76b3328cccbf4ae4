/*
 * Slides its object in from x = 12 whenever it is enabled. DisableDeactive slides it toward x =
 * -12 and, after 0.5 s of real time, so that it works at timeScale 0, restores the Awake position
 * and deactivates the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MyTweenerMM : MonoBehaviour
{
	Vector3 spawnPos;
	void Awake()
	{
		spawnPos = transform.position;
	}
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
        
	}
    void OnEnable()
    {
        iTween.MoveFrom(gameObject, iTween.Hash("x", 12, "time", 1, "ignoretimescale", true));
    }
    public void DisableDeactive()
    {
		iTween.MoveTo(gameObject, iTween.Hash("x", -12,"time",1.0f, "ignoretimescale", true));
		StartCoroutine (Reset ());
    }
	IEnumerator Reset()
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + 0.5f)
		{
			yield return null;
		}
		transform.position = spawnPos;
		gameObject.SetActive (false);
	}
}
