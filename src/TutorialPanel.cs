/*
 * The tutorial overlay: a text and an arrow pointing at the control the player must press. The
 * press closes the overlay and calls back the substep that showed it.
 */
using TMPro;
using UnityEngine;

public class TutorialPanel : BasePanel
{
    [SerializeField]
    private TextMeshProUGUI textField;

    private GameObject target;
    private Callbacks.EmptyCallback onClick;

    protected override void Awake()
    {
        base.Awake();
        blockInputClose = true;
    }

    public void Init(GameObject _target, Callbacks.EmptyCallback _onClick, ArrowPosition _arrowPosition, TutorialState _state, bool _targetIsButton, float _fadeTime, string _text)
    {
        target = _target;
        onClick = _onClick;
        textField.text = _text;
    }

    /// <summary>
    /// A description with nothing to point at.
    /// </summary>
    public void Init(string _text, Callbacks.EmptyCallback _onClick, TutorialState _state)
    {
        Init(null, _onClick, ArrowPosition.Top, _state, false, 0f, _text);
    }

    /// <summary>
    /// The player's press on the target, or anywhere when there is none.
    /// </summary>
    public void OnClick()
    {
        Close();
        onClick();
    }
}
