using UnityEngine;

public class ScoreManagerScript : MonoBehaviour
{
	// A new mission starts its counters from 0.
	void Start ()
	{
		Globle.hitcount = 0;
		Globle.wrongblinkercount = 0;
		Globle.breakingSignalscount = 0;
		Globle.seatbeltnotActivecount = 0;
	}

	/// <summary>
	/// The share of hits among hits and mistakes, from 0 to 1; 0 when there are none.
	/// </summary>
	public float CalculateScore ()
	{
		int mistakes = Globle.wrongblinkercount + Globle.breakingSignalscount + Globle.seatbeltnotActivecount;
		if (Globle.hitcount + mistakes == 0)
		{
			return 0;
		}
		return (float)Globle.hitcount / (Globle.hitcount + mistakes);
	}
}
