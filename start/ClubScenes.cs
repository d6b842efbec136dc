// Club's scenes, built in code: 0 the home base, 1 the match.
using UnityEngine;

public static class ClubScenes
{
    public static void Register()
    {
        Engine.RegisterScene(0, () => { });
    }
}
