/// <summary>
/// A farm recipe: pays gold and, after its crafting time, gives the crates its name tells
/// (equipement_5 gives 5). Its slot ID is the recipe type's number.
/// </summary>
public class FarmSlot {
    public enum recipeTypes { equipement_5, equipement_20, equipement_50 }

    private recipeTypes type;
    private int craftingTime;
    private Resource inResource;
    private Resource outResource;

    public FarmSlot(recipeTypes type) {
        this.type = type;
        switch (type) {
            case recipeTypes.equipement_5:
                craftingTime = 5 * 60;
                inResource = new Resource(Resource.resourcesTypes.gold, 10);
                outResource = new Resource(Resource.resourcesTypes.crates, 5);
                break;
            case recipeTypes.equipement_20:
                craftingTime = 30 * 60;
                inResource = new Resource(Resource.resourcesTypes.gold, 35);
                outResource = new Resource(Resource.resourcesTypes.crates, 20);
                break;
            case recipeTypes.equipement_50:
                craftingTime = 2 * 60 * 60;
                inResource = new Resource(Resource.resourcesTypes.gold, 80);
                outResource = new Resource(Resource.resourcesTypes.crates, 50);
                break;
        }
    }

    public int GetSlotID() {
        return (int)type;
    }

    /// <summary>
    /// Language key of the recipe's name: the small, medium or big pack.
    /// </summary>
    public string GetName() {
        return new[] { "farm_fast", "farm_medium", "farm_big" }[(int)type];
    }

    public string GetIcon() {
        return type.ToString();
    }

    /// <summary>
    /// In seconds.
    /// </summary>
    public int GetCraftingTime() {
        return craftingTime;
    }

    public Resource GetInResource() {
        return inResource;
    }

    public Resource GetOutResource() {
        return outResource;
    }
}
