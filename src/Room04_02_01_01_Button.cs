/*
 * On click, compares four ColorButton indices with 3, 2, 4, 1. A match plays the correct sound,
 * saves CorrectChairColor as Clear and sends CorrectChairColor. Anything else plays the plain
 * button sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Room04_02_01_01_Button : BaseButton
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
		if (buttons[0].CurrentIndex == 3 &&
			buttons[1].CurrentIndex == 2 &&
			buttons[2].CurrentIndex == 4 &&
			buttons[3].CurrentIndex == 1) {
			clickSound = SoundManager.SeTypes.SeCorrect;

			Singleton<SettingData>.Instance.SaveFlagStatus(SettingData.Flags.CorrectChairColor, SettingData.LogicStatus.Clear);
			eventManager.SendEvent(GameEventType.CorrectChairColor, gameObject);
		} else {
			clickSound = SoundManager.SeTypes.SeButton;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(clickSound);
	}
}
