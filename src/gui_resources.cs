using UnityEngine;

public class gui_resources : MonoBehaviour
{

    public gui_resources()
    { }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
