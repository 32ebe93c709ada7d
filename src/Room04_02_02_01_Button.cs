/*
 * On click, compares four ColorButton indices with 4, 3, 1, 2. A match saves CorrectFlowerColor as
 * Clear, sends the matching event and plays the correct sound; otherwise it plays the button
 * sound. No item status is checked first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Room04_02_02_01_Button : BaseButton
{
	[SerializeField]
	private ColorButton[] buttons;

	protected override void Start()
	{
		base.Start();

		autoSound = false;
	}

	protected override void clickButton()
	{
		if (buttons[0].CurrentIndex == 4 &&
			buttons[1].CurrentIndex == 3 &&
			buttons[2].CurrentIndex == 1 &&
			buttons[3].CurrentIndex == 2) {
			clickSound = SoundManager.SeTypes.SeCorrect;

			Singleton<SettingData>.Instance.SaveFlagStatus(SettingData.Flags.CorrectFlowerColor, SettingData.LogicStatus.Clear);
			eventManager.SendEvent(GameEventType.CorrectFlowerColor, gameObject);
		} else {
			clickSound = SoundManager.SeTypes.SeButton;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(clickSound);
	}
}
