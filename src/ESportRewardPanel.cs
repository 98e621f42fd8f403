/*
 * Shows how a tournament went: the new rating, the rounds won and the rewards.
 */
using TMPro;
using UnityEngine;

public class ESportRewardPanel : BasePanel
{
    [SerializeField]
    private TextMeshProUGUI ratingLabel;
    [SerializeField]
    private TextMeshProUGUI roundsLabel;
    [SerializeField]
    private TextMeshProUGUI rewardsLabel;

    public void Init(ESportTournamentResult _result, int _rating)
    {
        ratingLabel.text = _rating.ToString();
        roundsLabel.text = _result.roundsWin + "/" + _result.scorePointsDelta.Count;
        rewardsLabel.text = string.Join("\n", _result.rewards.ConvertAll(drop => drop.Type + " " + drop.Value));
    }
}
