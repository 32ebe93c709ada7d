/*
 * On click, checks five RoundButton rotations against 0, 270, 0, 90 and 270 degrees. A match plays
 * the correct sound, saves CorrectSofa as Clear and sends CorrectSofa; otherwise it plays the
 * button sound. buttons needs at least five entries.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 062_05 机のオブジェの設定ボタンの処理を定義したクラス
/// </summary>
public class Room06_02_05_Button : BaseButton
{
	[SerializeField]
	private RoundButton[] buttons;

	protected override void Start()
	{
		base.Start();

		autoSound = false;
	}

	protected override void clickButton()
	{
		if (buttons[0].CurrentDegree == RoundButton.Degrees.Degree0 &&
			buttons[1].CurrentDegree == RoundButton.Degrees.Degree270 &&
			buttons[2].CurrentDegree == RoundButton.Degrees.Degree0 &&
			buttons[3].CurrentDegree == RoundButton.Degrees.Degree90 &&
			buttons[4].CurrentDegree == RoundButton.Degrees.Degree270) {
			clickSound = SoundManager.SeTypes.SeCorrect;

			Singleton<SettingData>.Instance.SaveFlagStatus(SettingData.Flags.CorrectSofa, SettingData.LogicStatus.Clear);
			eventManager.SendEvent(GameEventType.CorrectSofa, gameObject);
		} else {
			clickSound = SoundManager.SeTypes.SeButton;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(clickSound);
	}
}
