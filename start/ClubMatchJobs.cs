// The home-base windows of the jobs that lead into and out of the match (F-8 to F-12): the line-up, the friendly matches,
// the world tour (story) and the ad button of the result messages, with the children their controllers look up by name.
// No art: a sprite is a blank placeholder.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using static SceneKit;

public static partial class ClubScenes
{
    static class MatchJobs
    {
        // Gives the window controllers under GUI their window prefabs.
        public static void Build()
        {
            Set(Gui.GetComponentInChildren<TeamSelectorGUI>(), "teamSelectorPrefab", TeamWindow());
            Set(Gui.GetComponentInChildren<MatchesGuiSelector>(), "matchSelectorWindow", FriendlyWindow());
            Set(Gui.GetComponentInChildren<StoryMatchesGUI>(), "defaultWindow", StoryWindow());

            // The result messages offer the after-match video: their "video" button asks AdsControl for it.
            var messages = Gui.GetComponentInChildren<MessagesControl>();
            foreach (var field in new[] { "matchWinned", "matchDraw", "matchFailed" })
            {
                var message = (GameObject)typeof(MessagesControl).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(messages);
                var video = ButtonIn("video", message);
                video.GetComponent<tk2dButtonOneSprite>().targetObject = Root.GetComponentInChildren<AdsControl>().gameObject;
                video.GetComponent<tk2dButtonOneSprite>().messageName = "ShowAds";
            }
        }

        // A text mesh filled by loadText with the text of key, under the name the code looks it up by.
        static GameObject Keyed(string name, GameObject parent, string key)
        {
            var go = Text(name, parent);
            Add<loadText>(go, "key", key);
            return go;
        }

        // A list row template, inactive inside its window: the scroll control copies it into the list.
        static GameObject Row(string name, GameObject window, params string[] texts)
        {
            var go = Obj(name, window, false);
            Add<tk2dUILayout>(go);
            foreach (var text in texts) Text(text, go);
            return go;
        }

        // Prefab: the line-up (TeamSelectorGUI.OpenTeam): the 4-4-2 field of slots, the team power, the hints, and the list of
        // free players a slot opens (GuiTeamScrollControl).
        static GameObject TeamWindow()
        {
            var go = Prefab("teamWindow");
            Add<tk2dSprite>(go);
            Add<LangInit>(go);
            Label("team_title", go);
            ButtonIn("close", go);
            Label("team_power", go);
            Text("power", go);
            Keyed("help", go, "team_help");
            Keyed("attention", go, "team_attention");
            var list = Obj("list_4_4_2", go, false);
            string[] slots = { "goalkeeper", "def0", "def1", "def2", "def3", "mid0", "mid1", "mid2", "mid3", "atk0", "atk1" };
            for (int i = 0; i < slots.Length; i++)
            {
                var slot = ButtonIn(slots[i], list);
                slot.transform.localPosition = new Vector3(i == 0 ? 0f : (i + 3) / 4 * 1.5f, i == 0 ? 0f : 1.5f - (i + 3) % 4, 0f);
                var plashka = Obj("plashka", slot);
                var values = new List<object>();
                foreach (var (field, name, text) in new[] { ("en", "energy", true), ("enIcon", "energyIcon", false), ("level", "level", true),
                    ("levIcon", "levelIcon", false), ("back", "back", false) })
                {
                    values.Add(field);
                    values.Add((text ? Text(name, plashka) : Sprite(name, plashka)).transform);
                }
                Add<TeamPlayerViewControl>(plashka, values.ToArray());
                Text("title", slot);
            }
            Add<FormationViewControl>(go, "list_4_4_2", list.transform);
            var row = Row("player", go, "name", "level", "energy");
            Add<tk2dSprite>(row);
            Add<tk2dUIItem>(row);
            Add<tk2dButtonOneSprite>(row);
            Add<BoxCollider>(row);
            Sprite("icon", row);
            Sprite("background", row);
            Add<GuiTeamScrollControl>(go, "prefabItem", row.GetComponent<tk2dUILayout>(), "manualScrollableArea", Scroll(go));
            return go;
        }

        // Prefab: the friendly matches (MatchesGuiSelector.OpenMatchSelector): a row per match (MatchSelectorScrollControl), the
        // renewal countdown with its skip cost and the speed-up button.
        static GameObject FriendlyWindow()
        {
            var go = Prefab("friendlyWindow");
            Add<tk2dSprite>(go);
            Add<LangInit>(go);
            Label("friendly_title", go);
            ButtonIn("close", go);
            ButtonIn("speedup", go, "friendly_speedup");
            foreach (var name in new[] { "h", "m", "s", "cost" }) Text(name, go);
            var opened = Row("match", go, "teamName", "power", "result", "enemyResult");
            Add<LangInit>(opened);
            Sprite("logo", opened);
            ButtonIn("place", opened, "friendly_start");
            Keyed("less15", opened, "friendly_reward");
            Keyed("more15", opened, "friendly_reward");
            var winned = Row("matchWinned", go, "teamName", "power", "result", "enemyResult");
            Sprite("logo", winned);
            var failed = Row("matchFailed", go, "teamName", "power", "result", "enemyResult");
            Sprite("logo", failed);
            Add<MatchSelectorScrollControl>(go, "prefabItem", opened.GetComponent<tk2dUILayout>(), "matchWinned", winned.GetComponent<tk2dUILayout>(),
                "matchFailed", failed.GetComponent<tk2dUILayout>(), "manualScrollableArea", Scroll(go));
            return go;
        }

        // Prefab: the world tour (StoryMatchesGUI.OpenStoryMatches, StoryViewControl): the map of eight steps, the start
        // button, the match energy, and the cooldown with its skip cost and speed-up button.
        static GameObject StoryWindow()
        {
            var go = Prefab("storyWindow");
            Add<tk2dSprite>(go);
            Add<LangInit>(go);
            Label("story_title", go);
            ButtonIn("close", go);
            var start = ButtonIn("start", go, "friendly_start");
            Text("energy", go);
            var timer = Obj("timer", go);
            Label("story_next", timer);
            var clock = new List<object>();
            foreach (var (field, name) in new[] { ("hours", "h"), ("minutes", "m"), ("seconds", "s"), ("skipCost", "skipCost") })
            {
                clock.Add(field);
                clock.Add(Text(name, timer).GetComponent<tk2dTextMesh>());
            }
            var speedup = ButtonIn("speedup", timer);
            var map = Obj("map01", go);
            var points = new List<Transform>();
            for (int i = 0; i < 8; i++)
            {
                var point = ButtonIn("step" + i, map);
                point.transform.localPosition = new Vector3(2f * i, 0f, 0f);
                Text("state", point);
                points.Add(point.transform);
            }
            var view = Add<StoryViewControl>(go, clock.ToArray());
            Set(view, "manualScrollableArea", Scroll(go));
            foreach (var (field, value) in new (string, object)[] { ("map01", map.transform), ("button", start.transform), ("timer", timer.transform),
                ("speedupButton", speedup.transform), ("allPoints", points) })
                Set(view, field, value);
            return go;
        }
    }
}
