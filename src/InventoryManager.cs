/*
 * Checks and spends what the player holds.
 */
public static class InventoryManager
{
    public const string DEATH_TICKET_TYPE = "DeathTicket";

    public static bool HasCash(Cash _price)
    {
        Cash cash = PlayerData.Instance.DataModel.Cash;
        return cash.Coins >= _price.Coins && cash.Gems >= _price.Gems;
    }

    /// <summary>
    /// Spends one death ticket to revive the character; without one it stays dead.
    /// </summary>
    public static void RestoreDeathCharacter(CharacterModel _character, bool _videoReduce)
    {
        TicketsModel tickets = PlayerData.Instance.DataModel.Tickets;
        int count = tickets.GetTicketsCount(DEATH_TICKET_TYPE);
        if (count < 1)
        {
            return;
        }
        tickets.Tickets[DEATH_TICKET_TYPE] = count - 1;
        _character.Resurrect();
        PlayerData.Instance.SaveAll();
    }
}
