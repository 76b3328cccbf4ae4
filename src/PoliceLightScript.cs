/*
 * Flashes two light objects like a police siren by switching which one is active in a timed loop
 * that starts once at startup, giving two blue blinks then two red blinks.
 */
using UnityEngine;
using System.Collections;

public class PoliceLightScript : MonoBehaviour {

	public GameObject pBlue;
	public GameObject pRed;

	/// <summary>
	/// This is checked only before each pass, so clearing it stops the flashing after the current
	/// cycle, with red left on.
	/// </summary>
	public bool routerOn = true;

	// Use this for initialization
	void Start () {
		StartCoroutine(PolicelightsSwitching());
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// One pass takes 0.56 seconds: 0.12 + 0.08 + 0.08 + 0.12 + 0.08 + 0.08.
	/// </summary>
	public IEnumerator PolicelightsSwitching(){
		while(routerOn){
			yield return new WaitForSeconds(0.12f);
			pBlue.gameObject.SetActive(true);
			pRed.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.08f);
			pBlue.gameObject.SetActive(false);
			pRed.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.08f);
			pBlue.gameObject.SetActive(true);
			pRed.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.12f);
			pRed.gameObject.SetActive(true);
			pBlue.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.08f);
			pRed.gameObject.SetActive(false);
			pBlue.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.08f);
			pRed.gameObject.SetActive(true);
			pBlue.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.12f);
		}
	}
}
