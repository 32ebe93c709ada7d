/*
 * On each enable, shows itemOffImage when logicFlag is Clear and itemOnImage otherwise. It listens
 * for no events, so a flag cleared while this object is shown appears only after it is enabled
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 31_01画面のスクリーンの処理を定義したクラス
/// </summary>
public class Room03_01Manager : MonoBehaviour {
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
		Sprite sprite = isClear ? itemOffImage : itemOnImage;
		Image image = GetComponent<Image>();
		image.sprite = sprite;
	}
}
