/*
 * One character picked in the inventory: its level, the button to revive it while it is dead,
 * whatever revived it, and the way to its details.
 */
using UnityEngine;

public class SelectCharacterPanel : BasePanel
{
    public GameObject ResurectButtonGo;
    public GameObject CharacterLevelView;

    private CharacterModel character;

    public void Init(CharacterModel _character)
    {
        character = _character;
        ResurectButtonGo.SetActive(character.IsDead());
    }

    private void Update()
    {
        ResurectButtonGo.SetActive(character.IsDead());
    }

    public void OnUseDeathTicketButtonClick()
    {
        ScreenController.Instance.Show<SelectDeathTicketPanel>(false).Init(character);
    }

    public void OnGetInfoClicked()
    {
        ScreenController.Instance.Show<CharacterDetailInfoPanel>(false).Init(character);
    }
}
