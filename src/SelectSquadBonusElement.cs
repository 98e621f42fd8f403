/*
 * The squad bonus of the e-sports tab: shows the chosen bonus and the ones the squad can have; a
 * tap on one of them chooses it while choosing is allowed.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class SelectSquadBonusElement : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI selectedLabel;
    [SerializeField]
    private TextMeshProUGUI bonusesLabel;

    private List<SquadBonusMatchModel> bonuses;
    private Action<SquadBonusMatchModel> onSelect;
    private bool interactable;

    public void Init(SquadBonusMatchModel _selected, List<SquadBonusMatchModel> _bonuses, Action<SquadBonusMatchModel> _onSelect, bool _interactable)
    {
        bonuses = _bonuses ?? new List<SquadBonusMatchModel>();
        onSelect = _onSelect;
        interactable = _interactable;
        selectedLabel.text = _selected != null ? _selected.ID + " +" + _selected.PowerPercent + "%" : string.Empty;
        bonusesLabel.text = string.Join("\n", bonuses.ConvertAll(bonus => bonus.ID));
    }

    public void OnBonusClick(int _index)
    {
        if (interactable)
        {
            onSelect(bonuses[_index]);
        }
    }
}
