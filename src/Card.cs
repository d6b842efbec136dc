using UnityEngine;

/// <summary>
/// A player's card. Its level starts at 0 (player still locked); each upgrade costs the need count
/// of the level it leaves, taken from the table of its upgrade model.
/// </summary>
public class Card {
    public enum cardType { casual }
    // The same rarity under the spelling GetRarity's callers use.
    public enum cardTypes { cassual = (int)cardType.casual }

    private static readonly int[][] upgradeModels = {
        new int[] { 1, 2, 4, 10, 20, 50, 100, 200, 400, 800 }
    };

    private int id;
    private cardType type;
    private int playerID;
    private int openLevel;
    private int level;
    private int upgradeModel;

    public Card(int id, cardType type) {
        this.id = id;
        this.type = type;
    }

    public int GetID() {
        return id;
    }

    public cardTypes GetRarity() {
        return (cardTypes)type;
    }

    public int GetPlayerID() {
        return playerID;
    }

    public void SetPlayerID(int playerID) {
        this.playerID = playerID;
    }

    public int GetOpenLevel() {
        return openLevel;
    }

    public void SetOpenLevel(int openLevel) {
        this.openLevel = openLevel;
    }

    public int GetLevel() {
        return level;
    }

    public void SetLevel(int level) {
        this.level = level;
    }

    public void LevelUp() {
        level++;
    }

    public void SetUpgradeModel(int upgradeModel) {
        this.upgradeModel = upgradeModel;
    }

    /// <summary>
    /// Copies needed to leave the current level; past the table's end the last value holds.
    /// </summary>
    public int GetNeedCount() {
        int[] needs = upgradeModels[upgradeModel];
        return needs[Mathf.Min(level, needs.Length - 1)];
    }
}
