/*
 * Destroys this object's parent GameObject when the private Close method runs.
 */
using UnityEngine;

public class gui_close_final : MonoBehaviour
{

    public gui_close_final()
    {
    }

    private void Close()
    {
        Destroy(transform.parent.gameObject);
    }
}
