/*
 * Swaps one of three module slots for its purchase variant. SwitchMoudle hides the named module,
 * shows the matching buy module and returns it so the caller can fill it in. Any name other than
 * the three literal strings logs an error and returns null without changing any object.
 */
using UnityEngine;

public class cargoPlashka_control : MonoBehaviour
{
    [SerializeField]
    private GameObject moudle01;
    [SerializeField]
    private GameObject moudle02;
    [SerializeField]
    private GameObject moudle03;
    [SerializeField]
    private GameObject buyMoudle01;
    [SerializeField]
    private GameObject buyMoudle02;
    [SerializeField]
    private GameObject buyMoudle03;

    public GameObject SwitchMoudle(string moudleName)
    {
        switch (moudleName)
        {
            case "moudle01":
                moudle01.SetActive(false);
                buyMoudle01.SetActive(true);
                return buyMoudle01;
            case "moudle02":
                moudle02.SetActive(false);
                buyMoudle02.SetActive(true);
                return buyMoudle02;
            case "moudle03":
                moudle03.SetActive(false);
                buyMoudle03.SetActive(true);
                return buyMoudle03;
            default:
                Debug.LogError("no moudle to create");
                return null;
        }
    }
}
