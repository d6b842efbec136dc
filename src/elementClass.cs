/*
 * Describes one kind of cargo or passenger load. The constructor picks, per element type, an icon
 * key, a display name, a numeric cargo id and whether the load goes to passenger or cargo storage.
 * It then sets flat costs that are the same for every type. The getters only read these fields
 * back, so an instance's values are fixed once it is constructed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class elementClass : MonoBehaviour
{
    public enum elementTypes
    {
        casualPeople,
        bricks,
        ore,
        iron,
        nails,
        logs,
        wood,
        plywood,
        cardboard,
        chairs,
        sand,
        glass
    }
    public elementTypes type;

    /// <summary>
    /// Numeric id set per type in the constructor. It does not follow the enum's order: ore is
    /// declared second but gets 5, and iron gets 2.
    /// </summary>
    private int cargoID;
    private string icon, nameKey;
    /// <summary>
    /// All three get the same values for every type at the end of the constructor; GetPrice returns
    /// skipCost.
    /// </summary>
    private int skipCost, goldCost, xpCost;

    private storageClass.storageTypes storageType;

    /// <summary>
    /// Each case sets type to the argument, whether written as tmpType or as the matching enum
    /// member. A type with no case, such as sand or glass, keeps the field defaults: null icon and
    /// name, and id 0.
    /// </summary>
    public elementClass(elementTypes tmpType)
    {
        switch (tmpType)
        {
            case elementTypes.casualPeople: type = elementTypes.casualPeople; icon = "casual_people"; nameKey = "People"; cargoID = 0; storageType = storageClass.storageTypes.ppl; break;
            case elementTypes.bricks: type = elementTypes.bricks; icon = "box_108_1"; nameKey = "Bricks"; cargoID = 1; storageType = storageClass.storageTypes.cargo; break;
            case elementTypes.iron: type = elementTypes.iron; icon = "cargo_metal"; nameKey = "Iron"; cargoID = 2; storageType = storageClass.storageTypes.cargo; break;
            case elementTypes.logs: type = elementTypes.logs; icon = "cargo_ logs"; nameKey = "Logs"; cargoID = 3; storageType = storageClass.storageTypes.cargo; break;
            case elementTypes.wood: type = elementTypes.wood; icon = "cargo_wood"; nameKey = "Wood"; cargoID = 4; storageType = storageClass.storageTypes.cargo; break;
            case elementTypes.plywood: type = tmpType; icon = "cargo_plywood"; nameKey = "Plywood"; cargoID = 6; storageType = storageClass.storageTypes.cargo; break;
            case elementTypes.cardboard: type = tmpType; icon = "cargo_cardboard"; nameKey = "Cardboard"; cargoID = 7; storageType = storageClass.storageTypes.cargo; break;
            case elementTypes.chairs: type = tmpType; icon = "cargo_chairs"; nameKey = "Chairs"; cargoID = 8; storageType = storageClass.storageTypes.cargo; break;
            case elementTypes.ore: type = elementTypes.ore; icon = "cargo_iron_ore"; nameKey = "Iron Ore"; cargoID = 5; storageType = storageClass.storageTypes.cargo; break;
            case elementTypes.nails: type = tmpType; icon = "cargo_nails"; nameKey = "Nails"; cargoID = 9; storageType = storageClass.storageTypes.cargo; break;
        }
        skipCost = 16;
        goldCost = 2;
        xpCost = 1;
    }

    public int GetGoldCost() { return goldCost; }

    public int GetXpCost() { return xpCost; }

    public string GetIcon() { return icon; }

    public string GetName() { return nameKey; }

    public int GetID() { return cargoID; }

    public int GetPrice() { return skipCost; }

    public storageClass.storageTypes GetStorageType() { return storageType; }

}
