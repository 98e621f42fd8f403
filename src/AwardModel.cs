/*
 * What a reward gives the player: coins, gems, tickets by type and parcels by container id.
 */
using System.Collections.Generic;

public class AwardModel
{
    public int coinsAward;
    public int gemsAward;
    public Dictionary<string, int> tickets = new Dictionary<string, int>();
    public List<string> parcels = new List<string>();
}
