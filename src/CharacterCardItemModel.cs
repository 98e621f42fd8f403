/*
 * What a squad slot card shows: the character, whether it is highlighted and whether it is chosen
 * for another tournament.
 */
public class CharacterCardItemModel
{
    public CharacterModel characterModel;
    public bool isHighlighted;
    public bool isSelectInOtherBattle;
}
