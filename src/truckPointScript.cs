/*
 * When a collider tagged GangstersHead enters this trigger, shows the driver, starts the parent's
 * moveTruck one second later and fails the objective after 2.5 seconds with gamefailsReason.
 */
using UnityEngine;
using UnityEngine.UI;

public class truckPointScript : MonoBehaviour
{
    public GameObject GP_canvasObj;
    public GameObject driver;
    public string gamefailsReason;

    // Use this for initialization
    void Start()
    {
        gamefailsReason = " Heads Run Away !!";
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "GangstersHead")
        {
            driver.gameObject.SetActive(true);
            Invoke("movetruck", 1f);
            Invoke("level1GameOver", 2.5f);
        }
    }
    void movetruck()
    {
        CancelInvoke("movetruck");
        transform.parent.gameObject.GetComponent<moveTruck>().startmoving = true;
    }

    public void level1GameOver()
    {
        CancelInvoke("level1GameOver");
        (GP_canvasObj.gameObject.transform.FindChild("ObjectriveFailPanel").transform.GetChild(1).transform).GetComponent<Text>().text = gamefailsReason;
        // The reason goes into the Text on the second child of ObjectriveFailPanel before
        // ObjectiveFailfun runs.
        GP_canvasObj.GetComponent<GamePlayCanvasScript>().ObjectiveFailfun();
    }
}
