/*
 * Sets every listed TextMesh Pro label's font size to the slider value when the slider changes.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;

public class FontTestPanel : BasePanel 
{
	[SerializeField]
	private List<TextMeshProUGUI> fontList;
	[SerializeField]
	private Slider slider;


	public void OnChangeSliderValue(){
		float value = slider.value;
		foreach (TextMeshProUGUI label in fontList) {
			label.fontSize = value;
		}		
	}
}
