/*
 * On each enable, activates cupGameObjects[0] to [3] exactly when PourWater1 to PourWater4,
 * respectively, are Clear.
 */
using UnityEngine;

/// <summary>
/// 62画面のコップの処理を定義したクラス
/// </summary>
public class Room06_02_Manager : MonoBehaviour {
	[SerializeField]
	protected GameObject[] cupGameObjects;

	void OnEnable()
	{
		changeScreen();
	}

	/// <summary>
	/// cupGameObjects needs at least four entries. No event is heard, so a pour made while this
	/// object is shown appears only after it is enabled again.
	/// </summary>
	void changeScreen()
	{
		SettingData.LogicStatus waterStatus = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.PourWater1);
		cupGameObjects[0].SetActive(waterStatus == SettingData.LogicStatus.Clear);

		waterStatus = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.PourWater2);
		cupGameObjects[1].SetActive(waterStatus == SettingData.LogicStatus.Clear);

		waterStatus = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.PourWater3);
		cupGameObjects[2].SetActive(waterStatus == SettingData.LogicStatus.Clear);

		waterStatus = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.PourWater4);
		cupGameObjects[3].SetActive(waterStatus == SettingData.LogicStatus.Clear);
	}
}
