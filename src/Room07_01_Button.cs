/*
 * On click, checks four RoundButton rotations against 180, 180, 90 and 270 degrees. A match plays
 * the correct sound, saves CorrectTeaCup as Clear and sends CorrectTeaCup, which Room07_01_Manager
 * listens for to redraw. Otherwise it plays the plain button sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 71_01_01_button.csの処理を定義したクラス
/// </summary>
public class Room07_01_Button : BaseButton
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
		if (buttons[0].CurrentDegree == RoundButton.Degrees.Degree180 &&
			buttons[1].CurrentDegree == RoundButton.Degrees.Degree180 &&
			buttons[2].CurrentDegree == RoundButton.Degrees.Degree90 &&
			buttons[3].CurrentDegree == RoundButton.Degrees.Degree270)
		{
			clickSound = SoundManager.SeTypes.SeCorrect;

			Singleton<SettingData>.Instance.SaveFlagStatus(SettingData.Flags.CorrectTeaCup, SettingData.LogicStatus.Clear);
			eventManager.SendEvent(GameEventType.CorrectTeaCup, gameObject);
		}else{
			clickSound = SoundManager.SeTypes.SeButton;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(clickSound);
	}
}
