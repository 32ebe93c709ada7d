/*
 * On click, accepts the answer when WetTowel is not None and five NumberButtons read 5, 0, 7, 1,
 * 4. Then it plays the correct sound, saves CorrectHouseNumber as Clear and sends
 * CorrectHouseNumber. Otherwise it plays the button sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 081_01 用紙のオブジェの設定ボタンの処理を定義したクラス
/// </summary>
public class Room08_01_01_Button : BaseButton
{
	[SerializeField]
	private NumberButton[] buttons;

	protected override void Start()
	{
		base.Start();

		autoSound = false;
	}

	protected override void clickButton()
	{
		ItemManager.ItemStatus status = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.WetTowel);
		// Only None is rejected, so a WetTowel that is Belonging or Used both pass the item check.
		if (status != ItemManager.ItemStatus.None &&
			buttons[0].CurrentNumber == 5 &&
			buttons[1].CurrentNumber == 0 &&
			buttons[2].CurrentNumber == 7 &&
			buttons[3].CurrentNumber == 1 &&
			buttons[4].CurrentNumber == 4)
		{
			clickSound = SoundManager.SeTypes.SeCorrect;

			Singleton<SettingData>.Instance.SaveFlagStatus(SettingData.Flags.CorrectHouseNumber, SettingData.LogicStatus.Clear);
			eventManager.SendEvent(GameEventType.CorrectHouseNumber, gameObject);
		}else{
			clickSound = SoundManager.SeTypes.SeButton;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(clickSound);
	}
}
