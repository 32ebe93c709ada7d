/*
 * On click, turns the button non-interactable, shows the door-open sprite on screenImage, waits
 * half a second, sends ClickZoom and makes the button interactable again. OnEnable also restores
 * interactability, so a button hidden during the wait can be used when shown again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;

/// <summary>
/// 奥の部屋へ進むボタンの処理を定義したクラス
/// </summary>
public class NextDoorButton : ZoomArea
{
	[SerializeField]
	private Image screenImage;

	[SerializeField]
	private Sprite animeImage;

	protected override void Start()
	{
		base.Start();
		clickSound = SoundManager.SeTypes.SeDoor;
	}

	private void OnEnable()
	{
		GetComponent<Button>().interactable = true;
	}

	protected override void clickButton()
	{
		GetComponent<Button>().interactable = false;
		StartCoroutine(animeDoor());
	}

	private IEnumerator animeDoor()
	{
		screenImage.sprite = animeImage;

		// ドアが開くアニメーション見せたいので、アニメーション秒待つ
		yield return new WaitForSeconds(0.5f);

		// ドア開いたらズーム
		eventManager.SendEvent(GameEventType.ClickZoom, gameObject);

		GetComponent<Button>().interactable = true;
	}
}
