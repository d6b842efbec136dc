/*
 * Copies four of its resource fields to and from PlayerPrefs under keys equal to the field names;
 * res_ppl, res_cargo and days_played are not stored.
 */
using UnityEngine;

public class io_save_load : MonoBehaviour
{
    int res_level = -1, res_exp = -1, res_coins = -1, res_bux = -1, res_ppl = -1, res_cargo = -1, days_played = -1;

    void Start()
    {

    }

    /// <summary>
    /// SaveData and LoadData must use the same key strings.
    /// </summary>
    void SaveData()
    {
        PlayerPrefs.SetInt("res_level", res_level);
        PlayerPrefs.SetInt("res_exp", res_exp);
        PlayerPrefs.SetInt("res_coins", res_coins);
        PlayerPrefs.SetInt("res_bux", res_bux);
    }

    void LoadData()
    {
        // Keys that were never saved leave the fields as they are.
        res_level = PlayerPrefs.GetInt("res_level", res_level);
        res_exp = PlayerPrefs.GetInt("res_exp", res_exp);
        res_coins = PlayerPrefs.GetInt("res_coins", res_coins);
        res_bux = PlayerPrefs.GetInt("res_bux", res_bux);
    }
}
