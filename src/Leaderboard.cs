/*
 * The leaderboard scores the game has fetched, kept by statistic name until the cache is reset.
 */
using System.Collections.Generic;

public class Leaderboard
{
    private static readonly Dictionary<string, int> cache = new Dictionary<string, int>();

    public void ResetCache()
    {
        cache.Clear();
    }
}
