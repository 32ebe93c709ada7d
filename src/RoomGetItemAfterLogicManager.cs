/*
 * Adds a puzzle gate to the item screen. Until flagType is Clear it shows beforeImage and inputUI.
 * After that it shows the inherited GetItemSprite result, and itemButton appears only while that
 * result is itemOnImage. It also redraws whenever the logicType event arrives.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ロジック正解後にアイテムを取得できる
/// </summary>
public class RoomGetItemAfterLogicManager : RoomGetItemManager {
	[SerializeField]
	private GameEventType logicType;
	[SerializeField]
	private SettingData.Flags flagType;
	[SerializeField]
	private Sprite beforeImage;
	[SerializeField]
	private GameObject inputUI;

	protected override void Start()
	{
		base.Start();

		eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
		eventManager.AddListener(logicType, correctLogic);
	}

	void correctLogic(GameObject go)
	{
		ChangeScreen();
	}

	protected override void ChangeScreen()
	{
		Sprite sprite = null;
		SettingData.LogicStatus clearStatus = Singleton<SettingData>.Instance.GetFlagStatus(flagType);
		bool isClear = clearStatus == SettingData.LogicStatus.Clear;
		if (!isClear) {
			sprite = beforeImage;
		}else{
			sprite = GetItemSprite();
		}
		Image image = GetComponent<Image>();
		image.sprite = sprite;

		inputUI.SetActive(!isClear);
		// isClear is checked too, so itemButton stays hidden before the puzzle even if beforeImage
		// matches itemOnImage.
		itemButton.SetActive(isClear && sprite == itemOnImage);
	}
}
