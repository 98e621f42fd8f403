/*
 * Confirm popup with a text field. OK closes the popup and passes the trimmed input to a string
 * callback, and Enter does the same. Without a cancel action, a close button replaces the cancel
 * button.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class InputPopupPanel : ConfirmPopupPanel
{
	[SerializeField]
	TMP_InputField inputFiled;
	[SerializeField]
	TextMeshProUGUI inputPlaceholder;

	Callbacks.StringCallback onOkAction;

	public InputPopupPanel Init (string _titleFieldText, string _descriptionFieldText, string _placeholder, Callbacks.StringCallback _actionOk, string _titleOk)
	{
		// The base Init sets the title and description. The placeholder and OK callback are then
		// added on top.
		Init (_titleFieldText, _descriptionFieldText);
		inputPlaceholder.text = _placeholder;
		AddOkAction (_actionOk, _titleOk);
		return this;
	}

	public InputPopupPanel Init (string _titleFieldText, string _descriptionFieldText, string _placeholder, Callbacks.StringCallback _actionOk, string _titleOk, Callbacks.EmptyCallback _actionCancel, string _titleCancel)
	{
		Init (_titleFieldText, _descriptionFieldText, _placeholder, _actionOk, _titleOk);
		AddCancelAction (_actionCancel, _titleCancel);
		return this;
	}


	public InputPopupPanel AddOkAction (Callbacks.StringCallback _action, string _title)
	{
		onOkAction = _action;
		// The base call sets the OK label and refreshes the cancel or close buttons.
		base.AddOkAction (null, _title);
		return this;
	}

	public override void Close ()
	{
		base.Close ();
		SoundsPlayer.Instance.OnButtonClick ();
	}

	public override void OnOk ()
	{
		// The popup closes before the callback runs, so the callback can open another popup.
		base.Close();
		if(onOkClickPlaySound)
		{
			SoundsPlayer.Instance.OnButtonClick ();
		}
		if (onOkAction != null) {
			// Whitespace is trimmed from both ends before the input is passed on.
			onOkAction.Invoke (inputFiled.text.Trim ());
		}
	}


	protected override void RefreshPanel ()
	{
		if (onCancelAction == null) {
			buttonCancel.SetActive (false);
			buttonClose.SetActive (true);
		} else {
			buttonClose.SetActive (false);
			buttonCancel.SetActive (true);
		}
	}

	public override void OnEnterDown ()
	{
		base.OnEnterDown ();
		OnOk ();
	}



}
