using UnityEngine;

/// <summary>
/// Shop prices of the player robot, set in the menu scene.
/// </summary>
public class RobotProperties : MonoBehaviour
{
    public float Healthprice;
    public float Missileprice;
}
