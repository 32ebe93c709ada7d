/*
 * Shows a three-stage screen driven by Wrench and Key progress and turns the use and pickup
 * buttons on or off to match. It redraws on enable, and while active also on a Key GetItem event
 * or a Wrench UsedItem event.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  画面遷移前に呼ばれる処理を定義したクラス。
/// </summary>
public class Room05_01_01_Manager : MonoBehaviour {
	[SerializeField]
	protected Sprite beforeImage;
	[SerializeField]
	protected Sprite itemOnImage;
	[SerializeField]
	protected Sprite itemOffImage;
	[SerializeField]
	protected GameObject usedItemButton;
	[SerializeField]
	protected GameObject getItemButton;

	protected EventManager eventManager;

	void Awake()
	{
		eventManager = null;
	}

	protected virtual void Start()
	{
		eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
		eventManager.AddListener(GameEventType.GetItem, getItem);
		eventManager.AddListener(GameEventType.UsedItem, usedItem);
	}

	void OnEnable()
	{
		changeScreen();
	}

	void getItem(GameObject go)
	{
		ItemArea itemAreaItem = go.GetComponent<ItemArea>();
		if(gameObject.activeInHierarchy && itemAreaItem.Item == ItemManager.ItemTypes.Key){
			changeScreen();
		}
	}

	void usedItem(GameObject go)
	{
		ItemUsedArea itemUsedArea = go.GetComponent<ItemUsedArea>();
		if (gameObject.activeInHierarchy && itemUsedArea.Item == ItemManager.ItemTypes.Wrench)
		{
			changeScreen();	
		}
	}

	protected virtual void changeScreen()
	{
		// Until the Wrench is Used, beforeImage shows with the use button. After that, itemOnImage
		// shows with the pickup button while Key is None. For example, with the Wrench Used and
		// the Key Belonging, itemOffImage shows and both buttons are hidden.
		Sprite sprite = beforeImage;
		ItemManager.ItemStatus status = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.Wrench);
		if (status == ItemManager.ItemStatus.Used) {
			ItemManager.ItemStatus itemStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.Key);
			sprite = itemStatus == ItemManager.ItemStatus.None ? itemOnImage : itemOffImage;
		}
		Image image = GetComponent<Image>();
		image.sprite = sprite;
		// Each button is null-checked, so either one may be left unassigned.
		if (usedItemButton != null) {
			usedItemButton.SetActive(sprite == beforeImage);
		}
		if (getItemButton != null) {
			getItemButton.SetActive(sprite == itemOnImage);
		}
	}
}
