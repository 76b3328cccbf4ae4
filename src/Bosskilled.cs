/*
 * Counts boss kills in the current mission and, when the needed number is reached, tells the
 * gameplay canvas one second later that the objective is complete. The count is static, so every
 * Bosskilled in the scene adds to one shared total.
 */
using UnityEngine;

public class Bosskilled : MonoBehaviour
{
	public bool ObjectiveCompletebool;
	public GameObject GP_canvasObj;

	public int levelno;
	public static int Bosskilledcount;

	void Awake ()
	{
		levelno = PlayerPrefs.GetInt ("Missons");
	}

	void Start ()
	{
		Bosskilledcount = 0;
	}

	void Update ()
	{
		if (gameObject.GetComponent<AIBehaviourr> ().killed && !ObjectiveCompletebool) {
			ObjectiveCompletebool = true;
			Bosskilledcount++;

			// Missions 5 and 6 need one kill, 7 needs two, and 2, 4 and 9 need three; the check is
			// for an exact count, so only the kill that reaches it schedules completion, and other
			// missions never complete here.
			if (levelno == 5 || levelno == 6) {
				if (Bosskilledcount == 1) {
					Invoke ("ObjectiveCompleteFun", 1f);
				}
			} else if (levelno == 7) {
				if (Bosskilledcount == 2) {
					Invoke ("ObjectiveCompleteFun", 1f);
				}
			} else if (levelno == 9 || levelno == 2 || levelno == 4) {
				if (Bosskilledcount == 3) {
					Invoke ("ObjectiveCompleteFun", 1f);
				}
			}


		}

	}

	public void ObjectiveCompleteFun ()
	{
		CancelInvoke ("ObjectiveCompleteFun");
		GP_canvasObj.GetComponent<GamePlayCanvasScript> ().ObjectiveCompletefun ();
	}
}
