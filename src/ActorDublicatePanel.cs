/*
 * Shows a character that came out of a parcel although the player already had it, and the coins
 * it was turned into. It closes by its OK button or by itself after showTime seconds.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ActorDublicatePanel : BasePanel
{
    public Button OkButton;

    [SerializeField]
    private TextMeshProUGUI nameField;
    [SerializeField]
    private TextMeshProUGUI coinsField;
    [SerializeField]
    private float showTime = 2f;

    public void Init(CharacterModel _character, int _coins)
    {
        nameField.text = _character.ID;
        coinsField.text = _coins.ToString();
        StartCoroutine(CloseInTime());
    }

    public void OnOkClick()
    {
        Close();
    }

    private IEnumerator CloseInTime()
    {
        yield return new WaitForSeconds(showTime);
        Close();
    }
}
