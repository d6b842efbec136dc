// The prefabs that the Club home base's start-up instantiates: buildings, popups, the resource panel, the on-screen
// buttons, the starter-offer icon and the match messages. No art: a sprite is a blank placeholder.
using UnityEngine;
using static SceneKit;

public static partial class ClubScenes
{
    // A child button: the code points it at its handler (tk2dButtonOneSprite), with an optional label.
    static GameObject ButtonIn(string name, GameObject parent, string key = null)
    {
        var go = Obj(name, parent);
        Add<tk2dSprite>(go);
        Add<tk2dButtonOneSprite>(go);
        if (key != null) Label(key, go);
        return go;
    }

    // The scroll list a window's rows go into.
    static tk2dUIScrollableArea Scroll(GameObject window)
    {
        var go = Obj("scroll", window);
        return Add<tk2dUIScrollableArea>(go, "contentContainer", Obj("content", go));
    }

    // A text mesh child "label" that loadText fills from langControl with the text of key.
    static GameObject Label(string key, GameObject parent)
    {
        var go = Text("label", parent);
        Add<loadText>(go, "key", key);
        return go;
    }

    // Prefab: a building; BuildingsControl instantiates it at the building's position.
    static GameObject Building(string name)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        return go;
    }

    // Prefab: the farm, whose door gives way to the loader while it works (FarmViewControl).
    static GameObject FarmBuilding()
    {
        var go = Building("building_farm");
        var door = Obj("door", go);
        var loader = Obj("loader", go, false);
        Add<FarmViewControl>(go, "door", door.transform, "loader", loader.transform);
        return go;
    }

    // Prefab: the relax zone (pool), with the idle animations RelaxZoneViewControl shows per resting player.
    static GameObject RelaxBuilding()
    {
        var go = Building("building_relaxZone");
        var anims = new object[8];
        for (int i = 0; i < 4; i++)
        {
            anims[2 * i] = "anim0" + (i + 1);
            anims[2 * i + 1] = Obj("anim0" + (i + 1), go, false).transform;
        }
        Add<RelaxZoneViewControl>(go, anims);
        return go;
    }

    // Prefab: a button that the code points at its handler (tk2dButtonOneSprite), with an optional label.
    static GameObject Button(string name, string key = null)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        Add<tk2dButtonOneSprite>(go);
        if (key != null) Label(key, go);
        return go;
    }

    // Prefab: a building popup (PopupsControl): a button with its label and the texts the code fills by name.
    static GameObject Popup(string name, string key, params string[] texts)
    {
        var go = Button(name, key);
        Add<LangInit>(go);
        foreach (var text in texts) Text(text, go);
        return go;
    }

    // Prefab: the popup over the recruiting centre below 5 popularity; no button.
    static GameObject ClosedPopup()
    {
        var go = Prefab("popup_closed");
        Add<tk2dSprite>(go);
        Add<LangInit>(go);
        Label("popup_closed", go);
        return go;
    }

    // Prefab: the top resource bar with its five values and the buttons to the real-money shop.
    static GameObject ResourcePanel()
    {
        var go = Prefab("resourcePanel");
        var values = new object[10];
        int i = 0;
        foreach (var name in new[] { "gold", "popularity", "crates", "premium", "teamRating" })
        {
            values[i++] = name;
            values[i++] = Text(name, go);
        }
        Add<ResourcePanelControl>(go, values);
        foreach (var name in new[] { "AddCoins", "AddPremium" })
        {
            var button = Obj(name, go);
            Add<tk2dSprite>(button);
            Add<tk2dButtonOneSprite>(button);
        }
        return go;
    }

    // Prefab: the message after a match (MessagesControl): its title, the close button and, for a win or a draw, three
    // award slots.
    static GameObject Message(string name, string key, bool award)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        Add<LangInit>(go);
        Label(key, go);
        var close = Obj("close", go);
        Add<tk2dSprite>(close);
        Add<tk2dButtonParam>(close);
        if (award)
            for (int i = 1; i <= 3; i++)
            {
                var slot = Obj("award" + i, go);
                var icon = Obj("icon", slot);
                Add<tk2dSprite>(icon);
                Add<ItemViewControl>(slot, "icon", icon.transform, "count", Text("count", slot).transform);
            }
        return go;
    }
}
