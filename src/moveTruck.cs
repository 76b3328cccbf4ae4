/*
 * While startmoving is set, moves toward destinationPoint at speed units per second while facing
 * it, and stops once its local position equals finaldistination.
 */
using UnityEngine;

public class moveTruck :MonoBehaviour
{
	public bool startmoving;
	public bool reachedDestination;
	public Vector3 finaldistination;
	public Transform destinationPoint;
	public float speed;
	void Start ()
	{
		
	}
	
	void Update()
	{
		if(startmoving)
		{
			transform.position = Vector3.MoveTowards (transform.position, destinationPoint.transform.position, speed * Time.deltaTime);
			transform.LookAt(destinationPoint.transform.position);

			if(transform.localPosition == finaldistination)
			{
				startmoving = false;
			}
		}
	}
}
