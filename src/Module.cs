/// <summary>
/// Kinds of module, the same values as Building.moduleTypes.
/// </summary>
public class Module {
    public enum modulesTypes { coinsCollector = (int)Building.moduleTypes.coinsCollector }
}
