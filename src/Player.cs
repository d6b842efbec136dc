using System;

/// <summary>
/// One footballer of the club. A new player starts at level 1 with full energy. XP collected in
/// the training centre fills the target of the current level; reaching it raises the level and the
/// rest carries over. Energy is spent in matches and restored in the relax zone, kept in 0..max.
/// </summary>
public class Player {

    // Same names and order as EnemyPlayer.fieldPositions (PathList stores one of each side by side).
    public enum fieldPositions { atk0, atk1, mid0, mid1, mid2, mid3, def0, def1, def2, def3, gk0 }
    public enum positionTypes { goalkeeper, defender, midfielder, forward, universal, all }
    // Saved as int ("<id>status"). free and idle are one state: a player who is not busy.
    public enum playerStatuses { free, idle = free, inRelaxZone, inTrainingCenter }

    private const int MAX_LEVEL = 10;
    private const int XP_PER_LEVEL = 10;
    private const int BASE_MAX_ENERGY = 10;
    private const int ENERGY_PER_CARD_LEVEL = 5;

    private int id;
    private string name;
    private string icon = string.Empty; // a slot's empty player (-1) is drawn too (TeamSelectorGUI)
    private fieldPositions fieldPosition;
    private positionTypes positionType;
    private playerStatuses status = playerStatuses.free;
    private bool unlocked;

    private int level = 1;
    private int collectedXP;
    private int needXP;

    private int maxEnergy = BASE_MAX_ENERGY;
    private int energy = BASE_MAX_ENERGY;

    public Player(int id) {
        this.id = id;
        CalculateNeedXP();
    }

    public int GetPlayerID() {
        return id;
    }

    public string GetName() {
        return name;
    }

    public void SetName(string name) {
        this.name = name;
    }

    public string GetIcon() {
        return icon;
    }

    public void SetIcon(string icon) {
        this.icon = icon;
    }

    public fieldPositions GetFieldPosition() {
        return fieldPosition;
    }

    public void SetFieldPosition(fieldPositions pos) {
        fieldPosition = pos;
    }

    public positionTypes GetPosition() {
        return positionType;
    }

    public void SetPositionType(positionTypes type) {
        positionType = type;
    }

    public playerStatuses GetStatus() {
        return status;
    }

    public void SetStatus(playerStatuses status) {
        this.status = status;
    }

    public bool IsUnlocked() {
        return unlocked;
    }

    public void UnlockPlayer() {
        unlocked = true;
    }

    // ============================================================ LEVEL AND XP

    public int GetLevel() {
        return level;
    }

    /// <summary>
    /// Sets the level only; CalculateNeedXP then sets the XP target for it.
    /// </summary>
    public void SetLevel(int level) {
        this.level = level;
    }

    public int GetMaxLevel() {
        return MAX_LEVEL;
    }

    public void CalculateNeedXP() {
        needXP = XP_PER_LEVEL * level;
    }

    public int GetXP() {
        return collectedXP;
    }

    public int GetTargetXP() {
        return needXP;
    }

    public void SetCollectedXP(int xp) {
        collectedXP = xp;
    }

    /// <summary>
    /// Fraction of the current level's target collected, 0..1; 1 at the max level.
    /// </summary>
    public float GetXPCoef() {
        if (level >= MAX_LEVEL) {
            return 1f;
        }
        return Math.Min(1f, (float)collectedXP / needXP);
    }

    public float GetLevelProgress() {
        return GetXPCoef();
    }

    /// <summary>
    /// True when adding xp would raise the level.
    /// </summary>
    public bool TestLevelUp(int xp) {
        return level < MAX_LEVEL && collectedXP + xp >= needXP;
    }

    public void IncreaseXP(int xp) {
        collectedXP += xp;
        while (level < MAX_LEVEL && collectedXP >= needXP) {
            collectedXP -= needXP;
            level++;
            CalculateNeedXP();
        }
    }

    /// <summary>
    /// Team rating counts each player's level.
    /// </summary>
    public int GetPower() {
        return level;
    }

    /// <summary>
    /// Crates a training costs: one per level.
    /// </summary>
    public int GetRequredCrates() {
        return level;
    }

    // ============================================================ ENERGY

    public int GetEnergy() {
        return energy;
    }

    /// <summary>
    /// Restores a saved value as it is (the loader sets energy before max energy).
    /// </summary>
    public void SetEnergy(int energy) {
        this.energy = energy;
    }

    public int GetMaxEnergy() {
        return maxEnergy;
    }

    /// <summary>
    /// Max energy from the level of the player's card.
    /// </summary>
    public void SetMaxEnergy(int cardLevel) {
        maxEnergy = BASE_MAX_ENERGY + ENERGY_PER_CARD_LEVEL * cardLevel;
    }

    public void SetMaxEnergyBySave(int maxEnergy) {
        this.maxEnergy = maxEnergy;
    }

    public void IncreaseEnergy(int value) {
        energy = Math.Min(energy + value, maxEnergy);
    }

    public void DecreaseEnergy(int value) {
        energy = Math.Max(energy - value, 0);
    }
}
