/*
 * Curtain screen that redraws on enable and on a Scissors UsedItem event while this object is
 * active. Before Scissors is Used it shows the curtain with itemButton. After that it shows
 * itemOnImage, or itemOffImage once WetTowel is Used, with zoomButton instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Room07_Manager : MonoBehaviour {
	[SerializeField]
	protected Sprite curtainOnImage;
	[SerializeField]
	protected Sprite itemOnImage;
	[SerializeField]
	protected Sprite itemOffImage;
	[SerializeField]
	protected GameObject itemButton;
	[SerializeField]
	protected GameObject zoomButton;

	protected EventManager eventManager;

	void Awake()
	{
		eventManager = null;
	}

	protected virtual void Start()
	{
		eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
		eventManager.AddListener(GameEventType.UsedItem, usedItem);
	}

	void OnEnable()
	{
		changeScreen();
	}

	void usedItem(GameObject go)
	{
		ItemUsedArea itemUsedArea = go.GetComponent<ItemUsedArea>();
		if(gameObject.activeInHierarchy &&
		   itemUsedArea.Item == ItemManager.ItemTypes.Scissors
		   )
		{
			changeScreen();
		}

	}

	protected virtual void changeScreen()
	{
		Sprite sprite = curtainOnImage;
		ItemManager.ItemStatus cutStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.Scissors);
		if (cutStatus == ItemManager.ItemStatus.Used) {
			ItemManager.ItemStatus wetTowelStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.WetTowel);
			sprite = wetTowelStatus == ItemManager.ItemStatus.Used ? itemOffImage : itemOnImage;
		}
		Image image = GetComponent<Image>();
		image.sprite = sprite;

		// ボタンの表示・非表示
		if (itemButton != null) {
			// The two buttons are opposites, so for any sprite one is active and the other is not;
			// each is skipped if left unassigned.
			itemButton.SetActive(sprite == curtainOnImage);
		}
		if (zoomButton != null) {
			zoomButton.SetActive(sprite != curtainOnImage);
		}
	}
}
