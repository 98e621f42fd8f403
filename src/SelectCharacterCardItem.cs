/*
 * One squad slot of the e-sports tab. A tap on the card asks to change the slot's member; a dead
 * member shows the death ticket button, whose tap asks to revive it.
 */
using System;
using TMPro;
using UnityEngine;

public class SelectCharacterCardItem : MonoBehaviour
{
    [SerializeField]
    private int memberId;
    [SerializeField]
    private TextMeshProUGUI nameLabel;
    [SerializeField]
    private GameObject emptyObject;
    [SerializeField]
    private GameObject highlightObject;
    [SerializeField]
    private GameObject otherBattleObject;
    [SerializeField]
    private GameObject deathTicketButton;

    private Action<int> onChangeSquadMember;
    private Action<CharacterModel, bool> onUseDeathTicket;
    private CharacterCardItemModel model;

    public void InitElement(Action<int> _onChangeSquadMember, Action<CharacterModel, bool> _onUseDeathTicket)
    {
        onChangeSquadMember = _onChangeSquadMember;
        onUseDeathTicket = _onUseDeathTicket;
    }

    /// <summary>
    /// Shows the card's character, or the empty slot for a null model.
    /// </summary>
    public void InvalidateModel(CharacterCardItemModel _model)
    {
        model = _model;
        emptyObject.SetActive(model == null);
        nameLabel.text = model != null ? model.characterModel.ID : string.Empty;
        highlightObject.SetActive(model != null && model.isHighlighted);
        otherBattleObject.SetActive(model != null && model.isSelectInOtherBattle);
        deathTicketButton.SetActive(model != null && model.characterModel.IsDead());
    }

    public void OnCardClick()
    {
        onChangeSquadMember(memberId);
    }

    public void OnDeathTicketClick()
    {
        onUseDeathTicket(model.characterModel, false);
        InvalidateModel(model);
    }
}
