using UnityEngine;

/// <summary>
/// Berth Timer Visual Handler
/// </summary>
public class berth_control_beta : MonoBehaviour
{
    [SerializeField]
    GameObject timer;
    GameObject timerRender;

    /// <summary>
    /// Creating timer
    /// </summary>
    public void ShowTimer()
    {
        // Spawns at the world origin and keeps the instance in timerRender; each call replaces the
        // reference without removing the earlier one.
        timerRender = Instantiate(timer, Vector3.zero, Quaternion.identity);
    }
    /// <summary>
    /// Updating timer
    /// </summary>
    public void UpdateTimer()
    {
    }
}
