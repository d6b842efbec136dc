using System.Collections.Generic;

/// <summary>
/// An opponent club. Its players (one per field position), name, logo, kit shape and rating all
/// follow from its type and difficulty, so the match scene can rebuild it from the type alone.
/// </summary>
public class EnemyTeam {

    public enum difficultyTypes { easy, medium, hard }
    // Passed to the match scene as int ("selectedTeamType"); listed in the order of their IDs 9..17.
    public enum teamTypes { SunUnited, SeaWolfs, KingsUnited, MadBuls, Letners, StarRangers, Estanso, GlanzoVilla, WestCotton }

    public string name;

    private int id;
    private teamTypes teamType;
    private difficultyTypes difficulty;
    private int rating;
    private List<EnemyPlayer> players = new List<EnemyPlayer>();

    /// <summary>
    /// Rebuilds a team from its type; the difficulty is the one each type has in
    /// SaveLoadControl.LoadEnemyTeams (the first five easy, then three medium, then one hard).
    /// </summary>
    public EnemyTeam(teamTypes type)
        : this(-1, type, type <= teamTypes.Letners ? difficultyTypes.easy : type <= teamTypes.GlanzoVilla ? difficultyTypes.medium : difficultyTypes.hard) {
    }

    public EnemyTeam(int id, teamTypes type, difficultyTypes difficulty) {
        this.id = id;
        this.teamType = type;
        this.difficulty = difficulty;
        this.name = type.ToString();

        for (EnemyPlayer.fieldPositions pos = EnemyPlayer.fieldPositions.atk0; pos < EnemyPlayer.fieldPositions.noPos; pos++) {
            players.Add(new EnemyPlayer(pos));
        }

        // On the scale of the user's team rating (the sum of the players' levels): each player
        // counts as level 1, 2 or 3 by difficulty.
        rating = players.Count * ((int)difficulty + 1);
    }

    public int GetID() {
        return id;
    }

    public string GetName() {
        return name;
    }

    public string GetLogo() {
        return "logo_" + teamType.ToString();
    }

    public string GetShape() {
        return "shape_" + teamType.ToString();
    }

    public int GetRating() {
        return rating;
    }

    public List<EnemyPlayer> GetPlayers() {
        return players;
    }

    public teamTypes GetTeamType() {
        return teamType;
    }

    public difficultyTypes GetDifficulty() {
        return difficulty;
    }
}
