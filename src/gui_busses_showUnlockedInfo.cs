/*
 * Activates the pplCount and speedCount objects together when ShowInfo is called, so both info
 * displays appear at once.
 */
using UnityEngine;

public class gui_busses_showUnlockedInfo : MonoBehaviour
{
    [SerializeField]
    private GameObject pplCount;
    [SerializeField]
    private GameObject speedCount;

    public void ShowInfo()
    {
        pplCount.SetActive(true);
        speedCount.SetActive(true);
    }
}
