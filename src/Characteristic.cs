/// <summary>
/// A player characteristic to raise (PlayersConrol.IncreaseCharacteristic).
/// </summary>
public class Characteristic {

    public enum characteristicTypes { strength }

    private characteristicTypes characteristicType;

    public characteristicTypes GetCharacteristicType() {
        return characteristicType;
    }
}
