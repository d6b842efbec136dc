/*
 * Tracks one coin-producing module's pending reward, its timer id, and whether it is ready to
 * collect or refilling. The reward grows linearly with elapsed seconds, 1800 coins over 3600
 * seconds, and callers switch the status and reset or max the stored value.
 */
using UnityEngine;

public class CoinsCollector : MonoBehaviour {

    int respawnTime = 3600;
    int maxCoins = 1800;
    int oldCoinsValue;
    int moduleID;
    int collectedCoins;
    int timerID;
    public enum statusType {collectReward, inRespawn};

    statusType status;


    public CoinsCollector(int modileID) 
    {
        this.moduleID = modileID;
        // New collectors start out refilling rather than ready to collect.
        this.status = statusType.inRespawn;
    }

    public int GetModuleID()
    {
        return this.moduleID;
    }

    public void ResetCoins()
    {
        this.collectedCoins = 0;
    }

    public int GetCoinsValue()
    {
        return this.collectedCoins;
    }

    public void SetTimerID(int timerID)
    {
        this.timerID = timerID;
    }

    public int GetTimerID()
    {
        return this.timerID;
    }

    public int CalculateCoinsValue(int popularity, int seconds)
    {
        int coins = 0;
        // Multiplying before dividing keeps whole coins: 100 seconds gives 180000/3600 = 50, while
        // dividing first would give 0.
        coins = (seconds * maxCoins)/respawnTime;
        collectedCoins = coins;
        return coins;
    }

    public int GetRespawnTime()
    {
        return this.respawnTime;
    }

    public int GetLastCoinsValue()
    {
        return this.oldCoinsValue;
    }

    public void SetOldCoinsValue(int value)
    {
        this.oldCoinsValue = value;
    }

    public statusType GetStatus()
    {
        return this.status;
    }
    public void SetStatus(statusType status)
    {
        this.status = status;
    }

    public void SetMaxReward()
    {
        this.collectedCoins = this.maxCoins;
    }
}
