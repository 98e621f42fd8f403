/*
 * The parcel screen: the parcel is pressed open and its items handed out. The tutorial parcel
 * holds a character the player already has, which comes as a duplicate worth coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParcelOpenPanel : BasePanel
{
    public GameObject backButtonGO;
    public Button openParcelButton;

    [SerializeField]
    private Animator parcelAnimator;
    [SerializeField]
    private Animator parcelForegroundAnimator;
    [SerializeField]
    private string tutorialActorId;
    [SerializeField]
    private int tutorialDublicateCoins;

    public void ShakeParcel()
    {
        parcelAnimator.SetTrigger("Shake");
    }

    public void SetParcelState(ParcelOpenState _state)
    {
        parcelAnimator.SetTrigger(_state.ToString());
    }

    public void SetParcelForegroundState(ParcelOpenState _state)
    {
        parcelForegroundAnimator.SetTrigger(_state.ToString());
    }

    public void ShowTutorialRewards(Callbacks.EmptyCallback _onShowed)
    {
        PlayerData.Instance.DataModel.Cash.Coins += tutorialDublicateCoins;
        ScreenController.Instance.Show<ActorDublicatePanel>(false).Init(PlayerData.Instance.DataModel.Characters.GetCharacterById(tutorialActorId), tutorialDublicateCoins);
        _onShowed();
    }
}
