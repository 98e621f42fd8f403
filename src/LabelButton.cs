/*
 * A button whose label can be changed.
 */
using TMPro;
using UnityEngine;

public class LabelButton : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI label;

    public void UpdateLabel(string _text)
    {
        label.text = _text;
    }
}
