using UnityEngine;

/// <summary>
/// Steering wheel on the object named "Steering": while the mouse button is held it turns with the
/// pointer's horizontal distance from the wheel and writes "steer" (-1 to 1), as the Left and Right
/// buttons do; let go, it turns back upright and writes 0 once.
/// </summary>
public class Rotation : MonoBehaviour
{
    public float maxAngle = 90f;
    // Pointer distance, in screen pixels, that turns the wheel fully.
    public float fullTurnDistance = 100f;
    bool turned;

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            float steer = Mathf.Clamp((Input.mousePosition.x - transform.position.x) / fullTurnDistance, -1f, 1f);
            transform.localRotation = Quaternion.Euler(0, 0, -steer * maxAngle);
            PlayerPrefs.SetFloat("steer", steer);
            turned = true;
        }
        else if (turned)
        {
            turned = false;
            transform.localRotation = Quaternion.identity;
            PlayerPrefs.SetFloat("steer", 0);
        }
    }
}
