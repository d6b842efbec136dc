using UnityEngine;

/// <summary>
/// A harbor vehicle. As a catalogue entry (controlScript.list_allBusses, filled in the inspector,
/// ids 1-based) it carries name, level, prices and unlock flags; buy_premium -1 means it is bought
/// with coins. As a driven vehicle (user_transport.transportStack) it carries its type, the people on
/// board, its state and its speed. speed is the top speed.
/// </summary>
[System.Serializable]
public class vehicleClass
{
    public enum transportTypes { taxiWhite, taxiYellow, rastabus, wagon, carRed, busCity, microbus_green, minibus, microbus_red, doubleBus }
    public enum vehicleStates { none, moving, waiting, goingToStart, goBack, goBackToStart }

    /// <summary>
    /// Last id given out, so every driven vehicle links to its own vehicleRender.
    /// </summary>
    private static int lastID;

    public int id;
    public string name;
    public int level;
    public int pplCapacity;
    public float speed;
    public int buy_coins;
    public int buy_premium;
    public bool unlocked;
    public bool skipped;
    public string spriteName;

    public float currentSpeed;
    /// <summary>
    /// Berth index under the vehicle, -1 when none.
    /// </summary>
    public int currentBerth = -1;
    public int pplOnVehicle;

    private transportTypes transportType;
    private vehicleStates vehicleState;
    private float accelerate = 2f;
    private float maxAngle = 2f;
    private float rotateCoef = 5f;

    /// <summary>
    /// A new vehicle carries pplCount people and drives to the parking point first.
    /// </summary>
    public vehicleClass(transportTypes type, int pplCount)
    {
        lastID++;
        id = lastID;
        transportType = type;
        name = type.ToString();
        pplCapacity = pplCount;
        pplOnVehicle = pplCount;
        speed = 4f;
        vehicleState = vehicleStates.goingToStart;
    }

    public int GetID() { return id; }

    public int GetPplOnVehicle() { return pplOnVehicle; }

    public float GetAccelerate() { return accelerate; }

    public float GetMaxSpeed() { return speed; }

    /// <summary>
    /// The body tilts with the speed only below this speed.
    /// </summary>
    public float GetMaxAngle() { return maxAngle; }

    /// <summary>
    /// Wheel degrees per frame for one unit of speed.
    /// </summary>
    public float GetRotateCoef() { return rotateCoef; }

    public transportTypes GetTransportType() { return transportType; }

    public vehicleStates GetVehicleState() { return vehicleState; }

    public void SetVehicleState(vehicleStates state) { vehicleState = state; }
}
