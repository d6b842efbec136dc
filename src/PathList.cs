/*
 * Keeps inspector references to the user team's eleven path objects and the enemy team's eleven,
 * and edits them. HideEnemies and ShowEnemies toggle every enemy path object. AddColliders and
 * RemoveColliders attach or strip BoxColliders on the atk0 path's hierarchy. UpdatePaths swaps one
 * user path for a fresh instance from PositionsManager, and DeletePaths clears the user team's
 * children. DestroyImmediate is used throughout, so objects are removed at once, also in edit
 * mode.
 */
using UnityEngine;

public class PathList : MonoBehaviour
{
    [SerializeField]
    private Transform usersTeam;
    public EditorPathScript atk0;
    public EditorPathScript atk1;
    public EditorPathScript mid0;
    public EditorPathScript mid1;
    public EditorPathScript mid2;
    public EditorPathScript mid3;
    public EditorPathScript def0;
    public EditorPathScript def1;
    public EditorPathScript def2;
    public EditorPathScript def3;
    public EditorPathScript gk0;

    public EditorPathScript enemy_atk0;
    public EditorPathScript enemy_atk1;
    public EditorPathScript enemy_mid0;
    public EditorPathScript enemy_mid1;
    public EditorPathScript enemy_mid2;
    public EditorPathScript enemy_mid3;
    public EditorPathScript enemy_def0;
    public EditorPathScript enemy_def1;
    public EditorPathScript enemy_def2;
    public EditorPathScript enemy_def3;
    public EditorPathScript enemy_gk0;

    public Player.fieldPositions ballPos;
    public EnemyPlayer.fieldPositions eBallPos;

    public void HideEnemies()
    {
        // All eleven enemy fields must be assigned; an unassigned one throws and leaves the rest
        // of the list unchanged.
        enemy_atk0.gameObject.SetActive(false);
        enemy_atk1.gameObject.SetActive(false);
        enemy_mid0.gameObject.SetActive(false);
        enemy_mid1.gameObject.SetActive(false);
        enemy_mid2.gameObject.SetActive(false);
        enemy_mid3.gameObject.SetActive(false);
        enemy_def0.gameObject.SetActive(false);
        enemy_def1.gameObject.SetActive(false);
        enemy_def2.gameObject.SetActive(false);
        enemy_def3.gameObject.SetActive(false);
        enemy_gk0.gameObject.SetActive(false);
    }

    public void ShowEnemies()
    {
        // Mirror of HideEnemies, with the same need for every enemy field to be set.
        enemy_atk0.gameObject.SetActive(true);
        enemy_atk1.gameObject.SetActive(true);
        enemy_mid0.gameObject.SetActive(true);
        enemy_mid1.gameObject.SetActive(true);
        enemy_mid2.gameObject.SetActive(true);
        enemy_mid3.gameObject.SetActive(true);
        enemy_def0.gameObject.SetActive(true);
        enemy_def1.gameObject.SetActive(true);
        enemy_def2.gameObject.SetActive(true);
        enemy_def3.gameObject.SetActive(true);
        enemy_gk0.gameObject.SetActive(true);
    }

    public void AddColliders()
    {
        // The result includes atk0's own Transform, so the root gets a collider too, and each call
        // adds another BoxCollider to every object.
        UnityEngine.Transform[] transforms = atk0.transform.GetComponentsInChildren<Transform>();
        foreach (UnityEngine.Transform path in transforms)
        {
            path.gameObject.AddComponent<BoxCollider>();
        }
    }

    

    public void RemoveColliders()
    {
        UnityEngine.Transform[] transforms = atk0.transform.GetComponentsInChildren<Transform>();
        foreach (UnityEngine.Transform path in transforms)
        {
            // Removes one BoxCollider per object per call, so after two AddColliders calls one
            // RemoveColliders leaves one on each.
            DestroyImmediate(path.gameObject.GetComponent<BoxCollider>());
        }
    }

    public void UpdatePaths(string way, int position)
    {
        // The manager is looked up by the object name positionsManager on every call; if no such
        // object exists this line throws.
        PositionsManager posManager = GameObject.Find("positionsManager").GetComponent<PositionsManager>();
        // Each branch handles one slot the same way: destroy the old path object, instantiate the
        // slot's route at index position through GetWay, parent it under usersTeam and store its
        // EditorPathScript. An unknown way string changes nothing.
        if (way == "atk0")
        {
            // Unity's overloaded null test is also true for a path already destroyed, e.g. by
            // DeletePaths, so that case skips the destroy.
            if (atk0 != null)
            {
                DestroyImmediate(atk0.gameObject);
            }
            GameObject newWay = posManager.GetWay(way, position);            
            // Setting parent keeps the world position GetWay placed the route at.
            newWay.transform.parent = usersTeam;
            atk0 = newWay.GetComponent<EditorPathScript>();            
        }
        else if (way == "atk1")
        {
            if (atk1 != null)
            {
                DestroyImmediate(atk1.gameObject);
            }
            GameObject newWay = posManager.GetWay(way, position);
            newWay.transform.parent = usersTeam;
            atk1 = newWay.GetComponent<EditorPathScript>();
        }
        else if (way == "mid0")
        {
            if (mid0 != null)
            {
                DestroyImmediate(mid0.gameObject);
            }
            GameObject newWay = posManager.GetWay(way, position);
            newWay.transform.parent = usersTeam;
            mid0 = newWay.GetComponent<EditorPathScript>();
        }
        else if (way == "mid1")
        {
            if (mid1 != null)
            {
                DestroyImmediate(mid1.gameObject);
            }
            GameObject newWay = posManager.GetWay(way, position);
            newWay.transform.parent = usersTeam;
            mid1 = newWay.GetComponent<EditorPathScript>();
        }
        else if (way == "mid2")
        {
            if (mid2 != null)
            {
                DestroyImmediate(mid2.gameObject);
            }
            GameObject newWay = posManager.GetWay(way, position);
            newWay.transform.parent = usersTeam;
            mid2 = newWay.GetComponent<EditorPathScript>();
        }
        else if (way == "mid3")
        {
            if (mid3 != null)
            {
                DestroyImmediate(mid3.gameObject);
            }
            GameObject newWay = posManager.GetWay(way, position);
            newWay.transform.parent = usersTeam;
            mid3 = newWay.GetComponent<EditorPathScript>();
        }
        else if (way == "def0")
        {
            if (def0 != null)
            {
                DestroyImmediate(def0.gameObject);
            }
            GameObject newWay = posManager.GetWay(way, position);
            newWay.transform.parent = usersTeam;
            def0 = newWay.GetComponent<EditorPathScript>();
        }
        else if (way == "def1")
        {
            if (def1 != null)
            {
                DestroyImmediate(def1.gameObject);
            }
            GameObject newWay = posManager.GetWay(way, position);
            newWay.transform.parent = usersTeam;
            def1 = newWay.GetComponent<EditorPathScript>();
        }
        else if (way == "def2")
        {
            if (def2 != null)
            {
                DestroyImmediate(def2.gameObject);
            }
            GameObject newWay = posManager.GetWay(way, position);
            newWay.transform.parent = usersTeam;
            def2 = newWay.GetComponent<EditorPathScript>();
        }
        else if (way == "def3")
        {
            if (def3 != null)
            {
                DestroyImmediate(def3.gameObject);
            }
            GameObject newWay = posManager.GetWay(way, position);
            newWay.transform.parent = usersTeam;
            def3 = newWay.GetComponent<EditorPathScript>();
        }
        else if (way == "gk0")
        {
            if (gk0 != null)
            {
                DestroyImmediate(gk0.gameObject);
            }
            GameObject newWay = posManager.GetWay(way, position);
            newWay.transform.parent = usersTeam;
            gk0 = newWay.GetComponent<EditorPathScript>();
        }
    }
    

    public void DeletePaths()
    {
        int childCount = usersTeam.childCount;
        // Walks backwards because each destroy shifts later indices; the loop stops before index
        // 0, so with four children it removes 3, 2 and 1 and keeps the first.
        for (int i = childCount - 1; i > 0; i--)
        {
            DestroyImmediate(usersTeam.GetChild(i).gameObject);
        }
    }
}
