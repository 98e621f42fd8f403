/*
 * A popup with a title, a description and OK/cancel buttons, each with an optional callback. The
 * cancel button shows only when a cancel action is set.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// Callers chain Init and the Add methods, each of which returns the panel. Every one of them
/// except AddDescriptionIcon refreshes the buttons. OnOk and OnCancel report the close to
/// ScreenController before running their callback. The close button is hidden on every refresh.
/// Subclasses can override RefreshPanel and set onCancelAction and the sound flag.
/// </summary>
public class ConfirmPopupPanel : BasePanel
{
    [SerializeField]
    private TextMeshProUGUI titleField;
    [SerializeField]
    private TextMeshProUGUI descriptionField;
    [SerializeField]
    private GameObject descriptionIcon;
    [SerializeField]
    private GameObject buttonOk;
    [SerializeField]
    private TextMeshProUGUI buttonOkLabel;
    [SerializeField]
    protected GameObject buttonCancel;
    [SerializeField]
    private TextMeshProUGUI buttonCancelLabel;
    [SerializeField]
    protected GameObject buttonClose;

    private Callbacks.EmptyCallback onOkCallback;
    protected Callbacks.EmptyCallback onCancelAction;
    protected bool onOkClickPlaySound = true;

    public GameObject ButtonOK
    {
        get { return buttonOk; }
    }

    public string Title
    {
        get { return titleField.text; }
    }

    public string Description
    {
        get { return descriptionField.text; }
    }

    protected override void Awake()
    {
        base.Awake();
        isPopup = true;
        // The icon stays hidden until AddDescriptionIcon turns it on.
        descriptionIcon.SetActive(false);
    }

    public ConfirmPopupPanel Init(string _titleFieldText, string _descriptionFieldText)
    {
        titleField.text = _titleFieldText;
        descriptionField.text = _descriptionFieldText;
        RefreshPanel();
        return this;
    }

    public ConfirmPopupPanel AddOkAction(Callbacks.EmptyCallback _action, string _title)
    {
        onOkCallback = _action;
        // A null title keeps the label text the prefab already has.
        if (_title != null)
        {
            buttonOkLabel.text = _title;
        }
        RefreshPanel();
        return this;
    }

    public ConfirmPopupPanel AddCancelAction(Callbacks.EmptyCallback _action, string _title)
    {
        onCancelAction = _action;
        if (_title != null)
        {
            buttonCancelLabel.text = _title;
        }
        RefreshPanel();
        return this;
    }

    public ConfirmPopupPanel AddDescriptionIcon(string _iconName)
    {
        // Only the icon object's name is set and the icon is shown. No image is assigned here.
        descriptionIcon.name = _iconName;
        descriptionIcon.SetActive(true);
        return this;
    }

    public void SetupOnClickSoundState(bool _playSound)
    {
        onOkClickPlaySound = _playSound;
    }

    public virtual void OnOk()
    {
        Close();
        if (onOkClickPlaySound)
        {
            SoundsPlayer.Instance.OnButtonClick();
        }
        if (onOkCallback != null)
        {
            onOkCallback();
        }
    }

    public void OnCancel()
    {
        Close();
        // Unlike OnOk, the cancel click sound cannot be turned off.
        SoundsPlayer.Instance.OnButtonClick();
        if (onCancelAction != null)
        {
            onCancelAction();
        }
    }

    protected virtual void RefreshPanel()
    {
        // The cancel button stays hidden while onCancelAction is null. An empty delegate still
        // counts as an action and shows the button.
        buttonCancel.SetActive(onCancelAction != null);
        buttonClose.SetActive(false);
    }
}
