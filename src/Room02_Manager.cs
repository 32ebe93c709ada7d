/*
 * Shows the sprite for a spot that holds itemType and keeps its pickup button in step. It redraws
 * on enable and when a GetItem event for itemType arrives while this object is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Room02_Manager : MonoBehaviour {
	[SerializeField]
	protected ItemManager.ItemTypes itemType;
	[SerializeField]
	protected Sprite itemOnImage;
	[SerializeField]
	protected Sprite itemOffImage;
	[SerializeField]
	protected Sprite tackupOffImage;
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
		eventManager.AddListener(GameEventType.GetItem, GetItem);
	}

	void OnEnable()
	{
		ChangeScreen();
	}

	void GetItem(GameObject go)
	{
		ItemArea itemAreaItem = go.GetComponent<ItemArea>();
		if(gameObject.activeInHierarchy && itemAreaItem.Item == itemType){
			ChangeScreen();
		}
	}

	protected virtual void ChangeScreen()
	{
		Sprite sprite = GetItemSprite();
		Image image = GetComponent<Image>();
		image.sprite = sprite;
		// 画像が変わったらボタンのActiveも更新する
		if(itemButton != null){
			// The button stays visible only while itemOnImage is shown, which means the item has
			// not yet been found.
			itemButton.SetActive(sprite == itemOnImage);
		}
	}

	protected Sprite GetItemSprite()
	{
		Sprite sprite = null;
		ItemManager.ItemStatus status = Singleton<SettingData>.Instance.GetItemStatus(itemType);
		if(status == ItemManager.ItemStatus.None)
		{
			// 見つかってない状況
			sprite = itemOnImage;
		}else{
			// 見つけた後
			ItemManager.ItemStatus thumbTackup = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.ThumbTackup);
			// Once the item is found, a Used ThumbTackup selects tackupOffImage; a ThumbTackup
			// that is None or Belonging selects itemOffImage.
			sprite = (thumbTackup == ItemManager.ItemStatus.Used) ? tackupOffImage : itemOffImage;
		}
		return sprite;
	}
}
