/*
 * When a Driver UsedItem event arrives while this object is active, saves logicFlag as Clear and
 * redraws. After that the off sprite is shown and the zoom button replaces the use button.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 031 ロジック192のポスターの処理を定義したクラス
/// </summary>
public class Room03_01_01_Manager : MonoBehaviour {
	[SerializeField]
	protected Sprite itemOnImage;
	[SerializeField]
	protected Sprite itemOffImage;
	[SerializeField]
	private GameObject usedItemButton;
	[SerializeField]
	private GameObject zoomButton;
	[SerializeField]
	private SettingData.Flags logicFlag;

	private EventManager eventManager;

	void Awake()
	{
		eventManager = null;
	}

	void Start()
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
		if(gameObject.activeInHierarchy && itemUsedArea.Item == ItemManager.ItemTypes.Driver){
			// The flag is saved before changeScreen, because changeScreen reads it back to pick
			// the sprite.
			Singleton<SettingData>.Instance.SaveFlagStatus(logicFlag, SettingData.LogicStatus.Clear);
			changeScreen();
		}
	}

	void changeScreen()
	{
		SettingData.LogicStatus clearStatus = Singleton<SettingData>.Instance.GetFlagStatus(logicFlag);
		Sprite sprite = clearStatus == SettingData.LogicStatus.Clear ? itemOffImage : itemOnImage;
		Image image = GetComponent<Image>();
		image.sprite = sprite;

		// Both button fields are used without a null check, so both must be assigned.
		usedItemButton.SetActive(sprite == itemOnImage);
		zoomButton.SetActive(sprite == itemOffImage);
	}
}
