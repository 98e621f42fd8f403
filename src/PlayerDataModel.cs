/*
 * Everything kept about the player.
 */
using System;

[Serializable]
public class PlayerDataModel
{
    public string Name;
    public string AccessToken;
    public Cash Cash = new Cash();
    public CharactersModel Characters = new CharactersModel();
    public TicketsModel Tickets = new TicketsModel();
}
