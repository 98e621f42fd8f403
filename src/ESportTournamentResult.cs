/*
 * How a tournament went: the squad's power, the points each round gave, the rounds won and the
 * rewards that dropped.
 */
using System.Collections.Generic;

public class ESportTournamentResult
{
    public string tournamentId;
    public int statPower;
    public int roundsWin;
    public List<int> scorePointsDelta = new List<int>();
    public List<DropTableModel> rewards = new List<DropTableModel>();

    /// <summary>
    /// Sums the rewards: coins and gems by value, tickets and parcels by id, MinAmount of each.
    /// </summary>
    public AwardModel GetAwardModel()
    {
        AwardModel award = new AwardModel();
        foreach (DropTableModel drop in rewards)
        {
            switch (drop.Type)
            {
                case "Coins":
                    award.coinsAward += int.Parse(drop.Value);
                    break;
                case "Gems":
                    award.gemsAward += int.Parse(drop.Value);
                    break;
                case "Ticket":
                    int count;
                    award.tickets.TryGetValue(drop.Value, out count);
                    award.tickets[drop.Value] = count + drop.MinAmount;
                    break;
                case "Container":
                    for (int i = 0; i < drop.MinAmount; i++)
                    {
                        award.parcels.Add(drop.Value);
                    }
                    break;
            }
        }
        return award;
    }
}
