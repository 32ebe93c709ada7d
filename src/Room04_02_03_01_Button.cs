/*
 * On click, checks five ImagedButton indices against 0, 1, 4, 2, 3. A match plays the correct
 * sound, saves CorrectHouseShape as Clear and sends CorrectHouseShape. Each further correct click
 * saves and sends again, because nothing stops repeats after the puzzle is solved.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 044 家のオブジェの設定ボタンの処理を定義したクラス
/// </summary>
public class Room04_02_03_01_Button : BaseButton
{
	[SerializeField]
	private ImagedButton[] buttons;

	protected override void Start()
	{
		base.Start();

		autoSound = false;
	}

	protected override void clickButton()
	{
		if (buttons[0].CurrentIndex == 0 &&
			buttons[1].CurrentIndex == 1 &&
			buttons[2].CurrentIndex == 4 &&
			buttons[3].CurrentIndex == 2 &&
			buttons[4].CurrentIndex == 3) {
			clickSound = SoundManager.SeTypes.SeCorrect;

			Singleton<SettingData>.Instance.SaveFlagStatus(SettingData.Flags.CorrectHouseShape, SettingData.LogicStatus.Clear);
			eventManager.SendEvent(GameEventType.CorrectHouseShape, gameObject);
		} else {
			clickSound = SoundManager.SeTypes.SeButton;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(clickSound);
	}
}
