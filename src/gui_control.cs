using UnityEngine;

/// <summary>
/// Visual Controller
/// </summary>
public class gui_control : MonoBehaviour
{
    [SerializeField]
    GameObject panel_user_resources;

    GameObject panel_user_resources_render;

    private void Awake()
    {
        //on game start
        CreatePanelUserRes();
    }

    #region Panel User Res
    /// <summary>
    /// Creates Panel
    /// </summary>
    public void CreatePanelUserRes()
    {
        // The template is activated so the copy made from it starts active.
        panel_user_resources.SetActive(true);
        // The copy goes at the origin and is kept in panel_user_resources_render, while the
        // template itself stays active as well.
        panel_user_resources_render = Instantiate(panel_user_resources, Vector3.zero, Quaternion.identity);
    }

    /// <summary>
    /// Destroys Panel
    /// </summary>
    public void DestroyPanelUserRes()
    {
    }
    #endregion
}
