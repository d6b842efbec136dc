// The windows of the home-base jobs F-1 to F-5: the farm's order list, the relax zone (pool) and the training centre, with
// the children their controllers look up by name. No art: a sprite is a blank placeholder.
using UnityEngine;
using static SceneKit;

public static partial class ClubScenes
{
    static class JobsA
    {
        // Gives the window controllers under GUI their window prefabs.
        public static void Build()
        {
            Set(Gui.GetComponentInChildren<FarmGuiControl>(), "farmWindow", FarmWindow());
            Set(Gui.GetComponentInChildren<RelaxZoneGuiControl>(), "relaxZoneWindow", RelaxWindow());
            var train = Gui.GetComponentInChildren<TrainCenterGuiControl>();
            Set(train, "gymWindow", GymWindow());
            Set(train, "upgradePlayer", UpgradePlayer());
        }

        // A text mesh whose key the code sets or the inspector gives (TextSelector, through the window's LangInit).
        static GameObject Selector(string name, GameObject parent, string key = null)
        {
            var go = Text(name, parent);
            Add<TextSelector>(go, "key", key);
            return go;
        }

        // The row template, inactive inside its window: the scroll control copies it into the list.
        static GameObject Row(string name, GameObject window, bool clickable)
        {
            var go = Obj(name, window, false);
            Add<tk2dUILayout>(go);
            if (clickable)
            {
                Add<tk2dSprite>(go);
                Add<tk2dUIItem>(go);
            }
            return go;
        }

        // A window's panel with its "cancel" button and a label.
        static GameObject Panel(string name, GameObject window, string key)
        {
            var go = Obj(name, window);
            Label(key, go);
            ButtonIn("cancel", go, "gym_cancel");
            return go;
        }

        // Prefab: the farm's recipes (FarmGuiControl.OpenFarm, GuiFarmScrollControl): each row's "place" orders it.
        static GameObject FarmWindow()
        {
            var w = Prefab("farmWindow");
            Add<LangInit>(w);
            Label("farm_title", w);
            ButtonIn("close", w);
            var row = Row("recipe", w, false);
            Selector("recipeName", row);
            Sprite("img", row);
            Text("discription", row);
            Text("cost", row);
            Text("crates", row);
            ButtonIn("place", row, "farm_start");
            Add<GuiFarmScrollControl>(w, "prefabItem", row.GetComponent<tk2dUILayout>(), "manualScrollableArea", Scroll(w));
            return w;
        }

        // The slots of the relax zone and the gym: slot0..slot2 under "addSlots", each a button with its three states.
        static void Slots<T>(GameObject window) where T : Component
        {
            var slots = Obj("addSlots", window);
            for (int i = 0; i < 3; i++)
            {
                var slot = ButtonIn("slot" + i, slots);
                var free = Obj("free", slot);
                Label("relax_freeslot", free);
                var inUse = Obj("inUse", slot, false);
                Text("level", inUse);
                Sprite("icon", inUse);
                foreach (var t in new[] { "h", "m", "s", "skip" }) Text(t, inUse);
                var closed = Obj("closed", slot, false);
                Text("value", closed);
                Add<T>(slot, "freeSlot", free.transform, "inUse", inUse.transform, "closed", closed.transform);
            }
        }

        // The panel to pick the fast or long rest or training for the selected player.
        static void SelectTime(GameObject window, string fastKey, string longKey, bool time)
        {
            var select = Panel("selectTime", window, "relax_selectplayer");
            Text("name", select);
            var fast = ButtonIn("relax20", select, fastKey);
            Text("value", fast);
            if (time) Text("time", fast);
            Text("value", ButtonIn("relax45", select, longKey));
        }

        // Prefab: the relax zone (RelaxZoneGuiControl.OpenRelaxZone, RelaxZoneScrollControl): a player row opens the
        // choice of rest.
        static GameObject RelaxWindow()
        {
            var w = Prefab("relaxZoneWindow");
            Add<LangInit>(w);
            Label("relax_title", w);
            ButtonIn("close", w);
            Slots<RelaxSlotControl>(w);
            SelectTime(w, "relax_fast", "relax_long", false);
            Panel("noSlots", w, "relax_noslots");
            Panel("noCrates", w, "relax_nocrates");
            Panel("fullEnergy", w, "relax_fullenergy");
            var row = Row("player", w, true);
            Text("playerName", row);
            Selector("position", row);
            Text("levelValue", row);
            Sprite("icon", row);
            Selector("energy", row);
            Text("energyValue", row);
            Text("energyMax", row);
            Sprite("progress", row);
            Sprite("background", row);
            Add<RelaxZoneScrollControl>(w, "basePlayer", row.GetComponent<tk2dUILayout>(), "manualScrollableArea", Scroll(w));
            return w;
        }

        // Prefab: the gym (TrainCenterGuiControl.OpenTrainCenterID, GymScrollControl): places, a new place, the
        // centre's upgrade, the slots, and a player row that opens the choice of training.
        static GameObject GymWindow()
        {
            var w = Prefab("gymWindow");
            Add<LangInit>(w);
            Label("gym_title", w);
            ButtonIn("close", w);
            Text("nowPlaces", w);
            Text("maxPlaces", w);
            ButtonIn("addSlot", w, "relax_addslot");
            ButtonIn("upgrade", w);
            Slots<GymSlotControl>(w);
            SelectTime(w, "gym_fast", "gym_long", true);
            Panel("noSlots", w, "gym_noslots");
            Panel("noCrates", w, "gym_nocrates");
            var row = Row("player", w, true);
            Text("playerName", row);
            Selector("position", row);
            Selector("level", row, "player_level");
            Text("levelValue", row);
            Selector("xp", row, "player_xp");
            Text("xpValue", row);
            Text("xpMax", row);
            Sprite("icon", row);
            Sprite("progress", row);
            Sprite("background", row);
            Add<GymScrollControl>(w, "basePlayer", row.GetComponent<tk2dUILayout>(), "manualScrollableArea", Scroll(w));
            return w;
        }

        // Prefab: the form of a player whose training is over (TrainCenterGuiControl.OpenUpgradeForm): "tranning" collects
        // his XP.
        static GameObject UpgradePlayer()
        {
            var go = Prefab("upgradePlayer");
            Add<tk2dSprite>(go);
            Text("playerName", go);
            ButtonIn("tranning", go, "gym_levelup");
            return go;
        }
    }
}
