/*
 * Shows one of three cargo panel layouts, picked by cargo count, and updates per-slot remaining
 * counts inside the chosen layout. Slots 0, 1 and 2 map to children named cargo_count and
 * done_icon, cargo_count2 and done_icon2, and cargo_count3 and done_icon3. A count of zero hides
 * the slot's count label, marks the slot in doneCargo and reveals its done icon. ShowCargo must
 * run before SetCargoCount, because the latter searches only the selected layout.
 */
using UnityEngine;

// Клас котрл панели выбора грузов 
public class gui_select_cargo_control : MonoBehaviour {

    [SerializeField]
    private Transform cargoOne = null;
    [SerializeField]
    private Transform cargoTwo = null;
    [SerializeField]
    private Transform cargoThree = null;

    /// <summary>
    /// Stays null until ShowCargo picks a layout.
    /// </summary>
    private Transform selectedScheme = null;

    /// <summary>
    /// One flag per slot, indices 0 to 2. Flags are only ever set here, so a finished slot stays
    /// finished.
    /// </summary>
    [SerializeField]
    private bool[] doneCargo = new bool[3];

    /// <summary>
    /// Only 1, 2 or 3 picks a layout. Any other count keeps the earlier selection, and with none
    /// made yet selectedScheme is null and SetActive throws. Layouts activated earlier are not
    /// hidden.
    /// </summary>
    public void ShowCargo(int count) {
        if (count == 1)
        {   
            selectedScheme = cargoOne;
        }
        if (count == 2)
        {
            selectedScheme = cargoTwo;
        }
        if (count == 3)
        {
             selectedScheme = cargoThree;
        }
        selectedScheme.gameObject.SetActive(true);



    }

    /// <summary>
    /// Slot numbers other than 0, 1 or 2 change nothing.
    /// </summary>
    public void SetCargoCount(int tmp_slot, int tmp_count) {
        
         if (tmp_slot == 0)
         {
             
             // GetComponentsInChildren skips inactive objects, so a count label hidden by an
             // earlier zero is not found again.
             Transform[] allChildren = selectedScheme.gameObject.GetComponentsInChildren<Transform>();
             foreach (var child in allChildren)
             {
                 if (child.gameObject.name == "cargo_count")
                 {
                     // A zero count finishes the slot. For example, SetCargoCount(0, 0) hides
                     // cargo_count and sets doneCargo[0]. done_icon's renderer is enabled in the
                     // same pass if that child comes later in traversal order, otherwise on the
                     // next call for slot 0.
                     if (tmp_count == 0)
                     {
                         child.gameObject.SetActive(false);
                         doneCargo[0] = true;
                     }
                     else
                     {
                         tk2dTextMesh count = child.gameObject.GetComponent<tk2dTextMesh>();
                         count.text = tmp_count.ToString();
                     }
                 }
                 if (child.gameObject.name == "done_icon")
                 {
                     if (doneCargo[0])
                     {
                         MeshRenderer doneIcon = child.gameObject.GetComponent<MeshRenderer>();
                         doneIcon.enabled = true;
                     }
                 }
             }
         }
         // Same steps as slot 0, using the names ending in 2 and flag index 1.
         if (tmp_slot == 1)
         {
             Transform[] allChildren = selectedScheme.gameObject.GetComponentsInChildren<Transform>();
             foreach (var child in allChildren)
             {
                 if (child.gameObject.name == "cargo_count2")
                 {
                     if (tmp_count == 0)
                     {
                         child.gameObject.SetActive(false);
                         doneCargo[1] = true;
                     }
                     else
                     {
                         tk2dTextMesh count = child.gameObject.GetComponent<tk2dTextMesh>();
                         count.text = tmp_count.ToString();
                     }
                 }
                 if (child.gameObject.name == "done_icon2")
                 {
                     if (doneCargo[1])
                     {
                         MeshRenderer doneIcon = child.gameObject.GetComponent<MeshRenderer>();
                         doneIcon.enabled = true;
                     }
                 }

             }
         }
         // Same steps as slot 0, using the names ending in 3 and flag index 2.
         if (tmp_slot == 2)
         {
             Transform[] allChildren = selectedScheme.gameObject.GetComponentsInChildren<Transform>();
             foreach (var child in allChildren)
             {
                 if (child.gameObject.name == "cargo_count3")
                 {
                     if (tmp_count == 0)
                     {
                         child.gameObject.SetActive(false);
                         doneCargo[2] = true;
                     }
                     else
                     {
                         tk2dTextMesh count = child.gameObject.GetComponent<tk2dTextMesh>();
                         count.text = tmp_count.ToString();
                     }
                 }
                 if (child.gameObject.name == "done_icon3")
                 {
                     if (doneCargo[2])
                     {
                         MeshRenderer doneIcon = child.gameObject.GetComponent<MeshRenderer>();
                         doneIcon.enabled = true;
                     }
                 }
             }
         }
    }

}
