/*
 * On click, accepts the answer only when HintPaper is not None and the three NumberButtons read 1,
 * 1, 2. Then it plays the correct sound, saves CorrectPosterNumber as Clear and sends
 * CorrectPosterNumber. Any other click plays the plain button sound. Start sets autoSound off, and
 * each click plays its one sound at the end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 031 ロジック192のポスターの処理を定義したクラス
/// </summary>
public class Room03_02_01_Button : BaseButton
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
		ItemManager.ItemStatus status = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.HintPaper);
		if (status != ItemManager.ItemStatus.None &&
			buttons [0].CurrentNumber == 1 &&
			buttons [1].CurrentNumber == 1 &&
			buttons [2].CurrentNumber == 2) {
			clickSound = SoundManager.SeTypes.SeCorrect;

			Singleton<SettingData>.Instance.SaveFlagStatus(SettingData.Flags.CorrectPosterNumber, SettingData.LogicStatus.Clear);
			eventManager.SendEvent(GameEventType.CorrectPosterNumber, gameObject);
		} else {
			clickSound = SoundManager.SeTypes.SeButton;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(clickSound);
	}
}
