/*
 * Watches this object's shootableScripts health and, once it drops to 0 or below, reports the
 * objective complete to the gameplay canvas two seconds later.
 */
using UnityEngine;

public class truckDestroy : MonoBehaviour
{
    public bool istruckDestroyed;

    public GameObject GP_canvasObj;

    // Use this for initialization
    void Start()
    {
        istruckDestroyed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!istruckDestroyed)
            if (gameObject.GetComponent<shootableScripts>().health <= 0)
            {
                Invoke("ObjectiveCompleteFun", 2f);
                // Set at once so later frames do not schedule the report again.
                istruckDestroyed = true;
            }
    }

    public void ObjectiveCompleteFun()
    {
        CancelInvoke("ObjectiveCompleteFun");
        GP_canvasObj.GetComponent<GamePlayCanvasScript>().ObjectiveCompletefun();
    }




}
