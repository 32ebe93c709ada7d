/*
 * Sets this object's Image sprite from item progress, both on enable and when a HintPaper GetItem
 * event arrives while this object is active. Start looks up the scene object named "EventManager",
 * so that object must exist by then.
 */
using UnityEngine;
using UnityEngine.UI;

public class Room01_01_Manager : MonoBehaviour {
	[SerializeField]
	protected Sprite[] sprites;

	[SerializeField]
	protected GameObject itemButton;

	protected EventManager eventManager;

	void Awake()
	{
		eventManager = null;
	}

	protected virtual void Start()
	{
		eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
		eventManager.AddListener(GameEventType.GetItem, getItem);
	}

	void OnEnable()
	{
		changeScreen();
	}

	void getItem(GameObject go)
	{
		ItemArea itemAreaItem = go.GetComponent<ItemArea>();
		if(gameObject.activeInHierarchy && itemAreaItem.Item == ItemManager.ItemTypes.HintPaper){
			changeScreen();
		}
	}

	protected virtual void changeScreen()
	{
		Sprite sprite = getItemSprite();
		Image image = GetComponent<Image>();
		image.sprite = sprite;
	}

	/// <summary>
	/// Index 0 while HintPaper is None, 1 once HintPaper is held or used but DoorPart1 is still
	/// None, and 2 when both are past None; sprites needs at least three entries.
	/// </summary>
	protected Sprite getItemSprite()
	{
		// ヒントの紙
		ItemManager.ItemStatus hintPaperItem = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.HintPaper);
		int index = 0;
		if(hintPaperItem == ItemManager.ItemStatus.None)
		{
			index = 0;
		}else{
			ItemManager.ItemStatus doorPart1 = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.DoorPart1);
			index = (doorPart1 == ItemManager.ItemStatus.None) ? 1 : 2;
		}
		return sprites[index];
	}
}
