/*
 * On each enable, shows itemOnImage when logicFlag is Clear and itemOffImage otherwise, so here
 * the "on" sprite marks the cleared state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Room06_02_TeaCup_Manager : MonoBehaviour {
	[SerializeField]
	protected Sprite itemOnImage;
	[SerializeField]
	protected Sprite itemOffImage;
	[SerializeField]
	private SettingData.Flags logicFlag;

	void OnEnable()
	{
		changeScreen();
	}

	void changeScreen()
	{
		SettingData.LogicStatus clearStatus = Singleton<SettingData>.Instance.GetFlagStatus(logicFlag);
		bool isClear = clearStatus == SettingData.LogicStatus.Clear;
		Sprite sprite = isClear ? itemOnImage : itemOffImage;
		Image image = GetComponent<Image>();
		image.sprite = sprite;
	}
}
