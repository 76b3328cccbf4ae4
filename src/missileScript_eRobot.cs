/*
 * Each fire call spawns the prefab at this transform, sets its forward speed, pushes it upward
 * once, flashes the muzzle object for 0.05 seconds and destroys the missile after distroyTime
 * seconds.
 */
using UnityEngine;

public class missileScript_eRobot : MonoBehaviour
{

	public GameObject missilePrefab;
	public GameObject mussel;
	public float MissileVelocityfwd;
	public float MissileVelocityup;
	public float distroyTime ;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{

	}

	public void fire()
	{
		Debug.Log("before fire");
		GameObject missile = Instantiate(missilePrefab, transform.position, transform.rotation);
		mussel.gameObject.SetActive(true);
		Invoke("invokemusseloff",0.05f);

		// The prefab must carry a Rigidbody.
		missile.GetComponent<Rigidbody>().velocity = transform.forward * MissileVelocityfwd; 
		 missile.GetComponent<Rigidbody>().AddForce(transform.up * MissileVelocityup);

		Debug.Log("aft fire");
		Destroy(missile, distroyTime);
	}
	
	void invokemusseloff()
	{
		CancelInvoke("invokemusseloff");
		mussel.gameObject.SetActive(false);
	}
}
