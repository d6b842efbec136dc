// Club's match scene (1), built in code: _SceneControl at the root finds the rest with GetComponentInChildren. The prefabs are
// the players, the ball, the timing bars, the GUI panels and the scripted waypoint paths that Angela picks from.
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using static SceneKit;

public static class ClubMatchScene
{
    /// <summary>
    /// Build creates the camera, then the _SceneControl tree, and hands each controller the objects
    /// and prefabs it needs; the prefab-building helpers below are called inline as arguments, so
    /// each prefab is made once, while this method runs.
    /// </summary>
    public static void Build()
    {
        // The camera carries the anchor of the timer and team panels, the fade overlay, the messages and the timing bars.
        var cam = Obj("tk2dCamera");
        Add<tk2dCamera>(cam);
        Add<ProCamera2D>(cam);
        Add<ProCamera2DPanAndZoom>(cam);
        // The anchor sits 2.8 units above the camera's origin and is passed to MainGuiControl as
        // its middle anchor.
        var anchor = Obj("anchor_middle", cam, new Vector3(0f, 2.8f, 0f));
        var black = Obj("blackScreen", cam);
        Add<tk2dSprite>(black);

        // Every controller created below is a child of this root and receives the same Data
        // transform as dataObj, so all of them read one set of user data components.
        var root = Obj("_SceneControl");
        var data = Obj("Data", root);
        Add<UsersTeam>(data);
        Add<UserPlayers>(data);
        Add<UsersEnemyTeams>(data);
        Add<UsersMatches>(data);
        Add<UserTimers>(data);
        // _SceneControl and LoadMatchData both receive the Data transform; the five data
        // components must already be on it when they are wired here.
        Add<_SceneControl>(root, "dataObj", data.transform);
        Add<LoadMatchData>(Obj("LoadMatchData", root), "dataObj", data.transform);

        var gui = Obj("GUI", root);
        // gui_manager receives GameObjects rather than transforms: the camera object under three
        // field names and the root as controlObj.
        Add<gui_manager>(gui, "mainCamera", cam, "cameraObj", cam, "camera", cam, "controlObj", root, "dataObj", data);
        // The timer panel, team panel and the four messages are built here as prefabs; the
        // messages carry literal text, not language keys.
        Add<MainGuiControl>(Obj("MainGui", gui), "cameraObj", cam.transform, "timersObj", root.transform, "blackScrObj", black.transform,
            "ancher_middle", anchor.transform, "guiControl", gui.transform, "dataObj", data.transform,
            "timerObj", TimerPanel(), "teamsObj", TeamsPanel(),
            "startMatch", Message("msg_startMatch", "Kick-off!"), "goal", Message("msg_goal", "GOAL!"),
            "halfTime", Message("msg_halfTime", "Half time"), "helpText", Message("helpText", "Tap to play"));
        // Each bar's scoring window is stop minus start: 1.0 for bar_pass, 0.7 for bar_pass_short,
        // 0.6 for attack and 0.9 for trick; with the pointer crossing 4 units in one second, the
        // pass window is open for 0.25 s and the attack window for 0.15 s.
        Add<ActiveButtonsControl>(Obj("ActiveButtons", gui),
            "passButtons", new List<GameObject> { Bar("bar_pass", 0.2f, 1.2f), Bar("bar_pass_short", 0.5f, 1.2f) },
            "attackButton", Bar("bar_attack", 0.6f, 1.2f), "trickButton", Bar("bar_trick", 0.3f, 1.2f));

        var balls = Obj("Balls", root);
        // The ball is a prefab that BallsControl instantiates; the Balls transform itself goes to
        // PlayersViewControl as ballControl.
        var ball = Prefab("ball");
        Add<tk2dSprite>(ball);
        Add<BallControl>(ball);
        Add<BallsControl>(balls, "ballPrefab", ball);

        // Three player prefabs are built: the user template, a goalkeeper template with isGk set,
        // and a single green enemy prefab, given as a one-element list.
        Add<PlayersViewControl>(Obj("Players", root), "dataObj", data.transform, "ballControl", balls.transform, "guiObj", gui.transform,
            "playerTemplate", PlayerPrefab("player", false), "testGk", PlayerPrefab("goalkeeper", true),
            "enemyPrefabsGreen", new List<GameObject> { PlayerPrefab("enemy_green", false) });
        Add<MatchControl>(Obj("MatchControl", root), "dataObj", data.transform, "guiObj", gui.transform);
        // Each scripted scenario is one path prefab wrapped in a one-element list; the last two
        // scenario lists are passed empty.
        Add<Angela>(Obj("Angela", root), "dataObj", data.transform,
            "garantedGoalCenter", One(GoalFromCentre()), "garantedMiss_center", One(MissFromCentre()),
            "enemy_garantedGoal_Center", One(EnemyGoalFromCentre()), "enemy_GarantedMiss_center", One(EnemyMissFromCentre()),
            "enemy_garantedGoal_gk", One(EnemyGoalFromKeeper()), "enemy_garantedMiss_enemygk", One(EnemyOutFromKeeper()),
            "garantedGoal_gk", One(GoalFromKeeper()), "garantedMissUserGoal", One(MissFromKeeper()),
            "garantedMissEnemyOut", new List<GameObject>(), "garantedLoose", new List<GameObject>());
    }

    /// <summary>
    /// Wraps a single path prefab in the list type the Angela fields take.
    /// </summary>
    static List<GameObject> One(GameObject go) => new List<GameObject> { go };

    /// <summary>
    /// A child text mesh; the text defaults to empty, and scores and clock fields start at "0".
    /// </summary>
    static GameObject Label(string name, GameObject parent, string text = "")
    {
        var go = Obj(name, parent);
        Add<tk2dTextMesh>(go).text = text;
        return go;
    }

    /// <summary>
    /// A message prefab whose text mesh shows the given text as written.
    /// </summary>
    static GameObject Message(string name, string text)
    {
        var go = Prefab(name);
        Add<tk2dTextMesh>(go).text = text;
        return go;
    }

    /// <summary>
    /// The timer panel's minutes and seconds start at "0".
    /// </summary>
    static GameObject TimerPanel()
    {
        var go = Prefab("timer");
        Label("min", go, "0");
        Label("sec", go, "0");
        return go;
    }

    /// <summary>
    /// The team panel: the enemy badge sprite, both ratings (empty) and both scores ("0").
    /// </summary>
    static GameObject TeamsPanel()
    {
        var go = Prefab("teams");
        Add<tk2dSprite>(Obj("enemyTeam", go));
        Label("enemyRating", go);
        Label("curRating", go);
        Label("playerScore", go, "0");
        Label("enemyScore", go, "0");
        return go;
    }

    /// <summary>A timing bar: the pointer runs from -2 to 2 in one second; a tap between start and stop counts.</summary>
    static GameObject Bar(string name, float start, float stop)
    {
        var go = Prefab(name);
        var baseBar = Obj("base", go);
        Add<tk2dSprite>(baseBar);
        // The target sprite sits at the middle of the window: for bar_pass, (0.2 + 1.2) / 2 = 0.7.
        var target = Obj("target", go, new Vector3((start + stop) / 2f, 0f, 0f));
        Add<tk2dSprite>(target);
        var pointer = Obj("pointer", go, new Vector3(-2f, 0f, 0f));
        Add<tk2dSprite>(pointer);
        // The start and stop markers mark the window's edges, and end at x 2 is where the
        // pointer's run finishes.
        Add<ActiveButtonLogic>(go, "baseBar", baseBar.transform, "targetBar", target.transform, "pointer", pointer.transform,
            "startPos", Obj("start", go, new Vector3(start, 0f, 0f)).transform, "stopPos", Obj("stop", go, new Vector3(stop, 0f, 0f)).transform,
            "endPos", Obj("end", go, new Vector3(2f, 0f, 0f)).transform, "speed", 4f);
        return go;
    }

    static GameObject PlayerPrefab(string name, bool keeper)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        Add<tk2dSpriteAnimator>(go);
        Add<PlayerAI>(go);
        Add<ZombieWalking>(go);
        // The ball-holding point is offset (0.3, -0.4) from the player; keeper decides isGk.
        Add<MoveOnPathScript>(go, "ballPosition", Obj("ballPos", go, new Vector3(0.3f, -0.4f, 0f)).transform, "isGk", keeper);
        return go;
    }

    // ---- The scripted paths. The user attacks to the right (enemy goal at x 8.6), the enemy to the left. ----

    static GameObject GoalFromCentre()
    {
        // The user's atk0 holds the ball, no enemy does, and the user attacks, so routes filled in
        // by Done step toward +x.
        var p = new PathKit("path_goal_centre", Player.fieldPositions.atk0, EnemyPlayer.fieldPositions.noPos, true);
        // Waits are made before the routes because a pass or lose in one route targets a wait that
        // lives in another; Route reparents each wait into the route that lists it.
        var atk1Wait = p.Wait(4.5f, -0.8f);
        var eDef1Wait = p.Wait(5f, 2.5f);
        // atk0 meets a pass selector, passes (active) to atk1's wait, then runs on and loses the
        // ball to enemy_def1's wait.
        p.Route("atk0", p.Point(0f, 0f), p.Selector(0.5f, 0.3f, WaypointSelector.selectorTypes.pass), p.Pass(3f, 1f, atk1Wait, true),
            p.Point(4f, 2.5f), p.Lose(4.5f, 3.5f, eDef1Wait));
        // atk1 receives at its wait, meets a kick selector, and its active attack aims at the goal
        // event at x 8.6; the later lose aims at the right corner point.
        p.Route("atk1", p.Point(0f, -1.5f), p.Point(2.5f, -1.2f), atk1Wait, p.Selector(4.5f, -0.6f, WaypointSelector.selectorTypes.kick),
            p.Attack(7f, -0.2f, p.Event(MatchControl.gameEvents.goal), true), p.Point(7.5f, -2.2f), p.Lose(5.5f, -3.5f, p.Event(MatchControl.gameEvents.rightCorner)));
        // enemy_def1 picks up the lost ball at its wait and ends with a non-active attack toward
        // the enemyMiss point.
        p.Route("enemy_def1", p.Point(5f, 1f), eDef1Wait, p.Point(3f, 2f), p.Attack(1.5f, 2f, p.Event(MatchControl.gameEvents.enemyMiss), false));
        p.Route("enemy_mid1", p.Point(2.5f, 1f), p.Zombie(2f, 0.5f));
        // Four routes are given here, so Done fills the other 18 with two-step defaults.
        return p.Done();
    }

    static GameObject MissFromCentre()
    {
        var p = new PathKit("path_miss_centre", Player.fieldPositions.atk0, EnemyPlayer.fieldPositions.noPos, true);
        var atk0Wait = p.Wait(5.5f, 0.3f);
        var eDef2Wait = p.Wait(4.5f, -0.5f);
        // The trick targets atk0's own wait on success and enemy_def2's wait on failure; atk0Wait
        // appears only in atk0's route, so it is reached after the trick.
        p.Route("atk0", p.Point(0f, 0f), p.Selector(1.5f, 0.5f, WaypointSelector.selectorTypes.trick), p.Trick(4f, 0.5f, atk0Wait, eDef2Wait),
            atk0Wait, p.Attack(6.5f, 0.5f, p.Event(MatchControl.gameEvents.rightCorner), false));
        // On the fail branch enemy_def2 collects the ball at its wait and passes it toward the
        // outGoal point.
        p.Route("enemy_def2", p.Point(5f, -1f), eDef2Wait, p.Point(3f, -1f), p.Pass(2f, -1f, p.Event(MatchControl.gameEvents.outGoal), false));
        p.Route("enemy_mid1", p.Point(2.5f, 1f), p.Zombie(2f, 0.5f));
        return p.Done();
    }

    static GameObject EnemyGoalFromCentre()
    {
        // NoUser means no user player holds the ball; the enemy's atk0 does, and userAttacks false
        // makes the default routes step toward -x.
        var p = new PathKit("path_enemy_goal_centre", PathKit.NoUser, EnemyPlayer.fieldPositions.atk0, false);
        var eAtk1Wait = p.Wait(-4.5f, -0.8f);
        p.Route("enemy_atk0", p.Point(0f, 0f), p.Point(-2f, 0.5f), p.Pass(-3f, 0.5f, eAtk1Wait, false));
        p.Route("enemy_atk1", p.Point(0f, -1.5f), p.Point(-3f, -1.2f), eAtk1Wait, p.Point(-5.5f, -0.5f),
            p.Attack(-6.5f, -0.3f, p.Event(MatchControl.gameEvents.enemyGoal), false));
        // User mid1 walks to a zombie waypoint instead of joining the play.
        p.Route("mid1", p.Point(-2.5f, 1f), p.Zombie(-2f, 0.5f));
        return p.Done();
    }

    static GameObject EnemyMissFromCentre()
    {
        var p = new PathKit("path_enemy_miss_centre", PathKit.NoUser, EnemyPlayer.fieldPositions.atk0, false);
        p.Route("enemy_atk0", p.Point(0f, 0f), p.Point(-2f, 0.3f), p.Point(-4f, 0.5f),
            p.Attack(-5f, 0.5f, p.Event(MatchControl.gameEvents.enemyMiss), false));
        p.Route("mid1", p.Point(-2.5f, 1f), p.Zombie(-2f, 0.5f));
        return p.Done();
    }

    static GameObject EnemyGoalFromKeeper()
    {
        // The enemy keeper starts at (7.5, 0), the mirror of the user keeper's formation spot.
        var p = new PathKit("path_enemy_goal_gk", PathKit.NoUser, EnemyPlayer.fieldPositions.gk0, false);
        var eMid1Wait = p.Wait(2f, 1f);
        p.Route("enemy_gk0", p.Point(7.5f, 0f), p.Pass(7f, 0f, eMid1Wait, false));
        p.Route("enemy_mid1", p.Point(2.5f, 1f), eMid1Wait, p.Point(-2f, 0.8f), p.Attack(-5f, 0.3f, p.Event(MatchControl.gameEvents.enemyGoal), false));
        return p.Done();
    }

    static GameObject EnemyOutFromKeeper()
    {
        var p = new PathKit("path_enemy_out_gk", PathKit.NoUser, EnemyPlayer.fieldPositions.gk0, false);
        var eMid2Wait = p.Wait(2f, -1f);
        p.Route("enemy_gk0", p.Point(7.5f, 0f), p.Pass(7f, 0f, eMid2Wait, false));
        p.Route("enemy_mid2", p.Point(2.5f, -1f), eMid2Wait, p.Point(-2f, -1.5f), p.Attack(-4f, -2f, p.Event(MatchControl.gameEvents.outGoal), false));
        return p.Done();
    }

    static GameObject GoalFromKeeper()
    {
        // The user keeper holds the ball; its pass to mid1's wait is not tagged active.
        var p = new PathKit("path_goal_gk", Player.fieldPositions.gk0, EnemyPlayer.fieldPositions.noPos, true);
        var mid1Wait = p.Wait(-2f, 1f);
        p.Route("gk0", p.Point(-7.5f, 0f), p.Pass(-7f, 0f, mid1Wait, false));
        p.Route("mid1", p.Point(-2.5f, 1f), mid1Wait, p.Point(-0.5f, 1f), p.Selector(1.5f, 1f, WaypointSelector.selectorTypes.kick),
            p.Attack(4f, 0.6f, p.Event(MatchControl.gameEvents.goal), true), p.Point(4.5f, -1.5f), p.Lose(3f, -3f, p.Event(MatchControl.gameEvents.rightCorner)));
        return p.Done();
    }

    static GameObject MissFromKeeper()
    {
        var p = new PathKit("path_miss_gk", Player.fieldPositions.gk0, EnemyPlayer.fieldPositions.noPos, true);
        // Three waits: def1 receives from the keeper, atk0 would receive from def1, and enemy_mid0
        // collects the ball def1 loses.
        var def1Wait = p.Wait(-4.5f, 1f);
        var atk0Wait = p.Wait(3f, 0.5f);
        var eMid0Wait = p.Wait(1.5f, 3.2f);
        p.Route("gk0", p.Point(-7.5f, 0f), p.Pass(-7f, 0f, def1Wait, false));
        // def1 meets a pass selector; the active pass aims at atk0's wait, and the lose aims at
        // enemy_mid0's wait at (1.5, 3.2).
        p.Route("def1", p.Point(-5f, 1.2f), def1Wait, p.Point(-3f, 1.5f), p.Selector(-2.5f, 1.5f, WaypointSelector.selectorTypes.pass),
            p.Pass(0f, 1.5f, atk0Wait, true), p.Point(1f, 3f), p.Lose(0f, 3.5f, eMid0Wait));
        p.Route("atk0", p.Point(-0.5f, 0.5f), p.Point(1.5f, 0.5f), atk0Wait, p.Attack(4.5f, 1f, p.Event(MatchControl.gameEvents.rightCorner), false));
        p.Route("enemy_mid0", p.Point(2.5f, 3f), eMid0Wait, p.Point(-1f, 3f), p.Attack(-3f, 2.5f, p.Event(MatchControl.gameEvents.enemyMiss), false));
        return p.Done();
    }

    /// <summary>
    /// Builds one path prefab: a PathList over 22 routes (EditorPathScript with its waypoints), the waypoints named and tagged as
    /// MoveOnPathScript reads them, and the event points (named after MatchControl.gameEvents) where the ball is detected.
    /// Routes not given run two steps from the kick-off formation, forward for the attacking side's direction.
    /// </summary>
    sealed class PathKit
    {
        /// <summary>A ball position no user player holds (the enemy kicks off).</summary>
        public const Player.fieldPositions NoUser = (Player.fieldPositions)(-1);

        /// <summary>
        /// Fields and Formation share one order; index 10 is the keeper, which Done steps by a
        /// third.
        /// </summary>
        static readonly string[] Fields = { "atk0", "atk1", "mid0", "mid1", "mid2", "mid3", "def0", "def1", "def2", "def3", "gk0" };
        /// <summary>
        /// Formation holds the user side's kick-off spots in the left half; the enemy's are made by
        /// negating x.
        /// </summary>
        static readonly Vector3[] Formation = { new Vector3(-0.5f, 0.5f, 0f), new Vector3(-0.5f, -1.5f, 0f), new Vector3(-2.5f, 3f, 0f),
            new Vector3(-2.5f, 1f, 0f), new Vector3(-2.5f, -1f, 0f), new Vector3(-2.5f, -3f, 0f), new Vector3(-5f, 3f, 0f),
            new Vector3(-5f, 1f, 0f), new Vector3(-5f, -1f, 0f), new Vector3(-5f, -3f, 0f), new Vector3(-7.5f, 0f, 0f) };
        /// <summary>
        /// Event points lie on the goal lines at x 8.6 and -8.6; a type missing here makes Event
        /// throw KeyNotFoundException.
        /// </summary>
        static readonly Dictionary<MatchControl.gameEvents, Vector3> EventPoints = new Dictionary<MatchControl.gameEvents, Vector3> {
            { MatchControl.gameEvents.goal, new Vector3(8.6f, 0f, 0f) }, { MatchControl.gameEvents.rightCorner, new Vector3(8.6f, 3.5f, 0f) },
            { MatchControl.gameEvents.enemyGoal, new Vector3(-8.6f, 0f, 0f) }, { MatchControl.gameEvents.enemyMiss, new Vector3(-8.6f, 3f, 0f) },
            { MatchControl.gameEvents.outGoal, new Vector3(-8.6f, -3.5f, 0f) } };

        /// <summary>
        /// Waypoints are created under root and moved into route objects, which sit under users or
        /// enemies.
        /// </summary>
        readonly GameObject root, users, enemies;
        readonly PathList list;
        readonly bool userAttacks;
        /// <summary>
        /// One event object per event type per path, shared by every waypoint that targets it.
        /// </summary>
        readonly Dictionary<MatchControl.gameEvents, Transform> events = new Dictionary<MatchControl.gameEvents, Transform>();

        public PathKit(string name, Player.fieldPositions ballPos, EnemyPlayer.fieldPositions eBallPos, bool userAttacks)
        {
            root = Prefab(name);
            users = Obj("users", root);
            enemies = Obj("enemies", root);
            // The PathList gets the users container and both ball-holder positions when the kit is
            // created.
            list = Add<PathList>(root, "usersTeam", users.transform, "ballPos", ballPos, "eBallPos", eBallPos);
            this.userAttacks = userAttacks;
        }

        Transform Waypoint(string name, float x, float y, string tag = "Untagged")
        {
            // Waypoints start under root at (x, y); assigning Transform.parent later keeps their
            // world position.
            var go = Obj(name, root, new Vector3(x, y, 0f));
            // Unity throws when setting a tag that is not defined in the project, so "active" must
            // be a defined tag.
            go.tag = tag;
            return go.transform;
        }

        public Transform Point(float x, float y) => Waypoint("path_object", x, y);
        public Transform Zombie(float x, float y) => Waypoint("zombie", x, y);

        public Transform Wait(float x, float y)
        {
            // A wait is always tagged active and carries WaypointWating.
            var t = Waypoint("waiting", x, y, "active");
            Add<WaypointWating>(t.gameObject);
            return t;
        }

        public Transform Selector(float x, float y, WaypointSelector.selectorTypes type)
        {
            var t = Waypoint("selector", x, y);
            Add<WaypointSelector>(t.gameObject, "selectorType", type);
            return t;
        }

        public Transform Pass(float x, float y, Transform target, bool active)
        {
            // The active flag only chooses the tag; the pass component is the same either way.
            var t = Waypoint("pass", x, y, active ? "active" : "Untagged");
            Add<WaypointPass>(t.gameObject, "kickTarget", target);
            return t;
        }

        public Transform Attack(float x, float y, Transform target, bool active)
        {
            var t = Waypoint("attack", x, y, active ? "active" : "Untagged");
            Add<WaypointAttack>(t.gameObject, "attackTarget", target);
            return t;
        }

        public Transform Trick(float x, float y, Transform target, Transform fail)
        {
            // A trick is always tagged active and has two targets: success and failure.
            var t = Waypoint("trick", x, y, "active");
            Add<WaypointTrick>(t.gameObject, "trickTarget", target, "failTarget", fail);
            return t;
        }

        public Transform Lose(float x, float y, Transform target)
        {
            // A lose waypoint is never tagged.
            var t = Waypoint("lose", x, y);
            Add<WaypointLose>(t.gameObject, "loseTarget", target);
            return t;
        }

        public Transform Event(MatchControl.gameEvents type)
        {
            // Created on first request, named after the enum value and placed from EventPoints;
            // later requests return the same transform.
            if (!events.TryGetValue(type, out var point)) events[type] = point = Obj(type.ToString(), root, EventPoints[type]).transform;
            return point;
        }

        /// <summary>A route named after its PathList field ("atk0", "enemy_gk0", ...), its waypoints in order.</summary>
        public void Route(string field, params Transform[] points)
        {
            // The "enemy_" prefix decides both the container and the isEnemy flag.
            bool enemy = field.StartsWith("enemy_");
            var route = Obj(field, enemy ? enemies : users);
            // A transform listed in two routes ends up under the later one.
            foreach (var p in points) p.parent = route.transform;
            var path = Add<EditorPathScript>(route, "isEnemy", enemy);
            // pathObjs keeps the points in the given order, including waits that other routes'
            // waypoints target.
            path.pathObjs = new List<Transform>(points);
            // Stores the path in the PathList field named by field; routing the same field again
            // replaces it.
            Set(list, field, path);
        }

        public GameObject Done()
        {
            // Example with userAttacks true: user mid1 runs (-2.5, 1) to (-1, 1), enemy mid1 runs
            // (2.5, 1) to (4, 1), and gk0 moves only 0.5, (-7.5, 0) to (-7, 0).
            float step = userAttacks ? 1.5f : -1.5f;
            for (int i = 0; i < Fields.Length; i++)
            {
                Vector3 own = Formation[i];
                Vector3 theirs = new Vector3(-own.x, own.y, 0f);
                // A null PathList field means no Route call set it, so only routes left unset get
                // the default; the same check runs for the enemy field.
                if (typeof(PathList).GetField(Fields[i]).GetValue(list) == null)
                    Route(Fields[i], Point(own.x, own.y), Point(own.x + (i == 10 ? step / 3f : step), own.y));
                if (typeof(PathList).GetField("enemy_" + Fields[i]).GetValue(list) == null)
                    Route("enemy_" + Fields[i], Point(theirs.x, theirs.y), Point(theirs.x + (i == 10 ? step / 3f : step), theirs.y));
            }
            return root;
        }
    }
}
