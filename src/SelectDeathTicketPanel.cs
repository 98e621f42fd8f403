/*
 * Offers to revive a dead character with a death ticket.
 */
public class SelectDeathTicketPanel : BasePanel
{
    public LabelButton TicketButton;
    public CharacterModel characterModel;

    public void Init(CharacterModel _character)
    {
        characterModel = _character;
    }

    public void OnTicketButtonClick()
    {
        InventoryManager.RestoreDeathCharacter(characterModel, false);
        Close();
    }
}
