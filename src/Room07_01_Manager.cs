/*
 * Shows a four-stage towel and green key screen. It redraws on enable, on Towel or GreenKey
 * GetItem events while active, and on CorrectTeaCup. The chosen sprite decides whether
 * towelButton, keyButton or logicUI is shown, and each one appears only with its own sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class Room07_01_Manager : MonoBehaviour {
	[SerializeField]
	protected Sprite towelOnImage;
	[SerializeField]
	protected Sprite towelOffImage;
	[SerializeField]
	protected Sprite keyOnImage;
	[SerializeField]
	protected Sprite keyOffImage;
	[SerializeField]
	protected GameObject towelButton;
	[SerializeField]
	protected GameObject keyButton;
	[SerializeField]
	protected GameObject logicUI;

	protected EventManager eventManager;

	void Awake()
	{
		eventManager = null;
	}

	protected virtual void Start()
	{
		eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
		eventManager.AddListener(GameEventType.GetItem, getItem);
		eventManager.AddListener(GameEventType.CorrectTeaCup, correctTeaCup);
	}

	void OnEnable()
	{
		changeScreen();
	}

	void getItem(GameObject go)
	{
		ItemArea itemAreaItem = go.GetComponent<ItemArea>();
		if(gameObject.activeInHierarchy){
			if (itemAreaItem.Item == ItemManager.ItemTypes.Towel ||
			    itemAreaItem.Item == ItemManager.ItemTypes.GreenKey) {
				changeScreen();
			}
		}
	}

	void correctTeaCup(GameObject go)
	{
		// Unlike getItem, this handler does not check activeInHierarchy, so it redraws even while
		// this object is hidden.
		changeScreen();
	}

	protected virtual void changeScreen()
	{
		// タオル画像
		Sprite sprite = towelOnImage;
		ItemManager.ItemStatus status = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.Towel);
		// While Towel is None, towelOnImage shows with towelButton. Once the towel is taken but
		// CorrectTeaCup is not Clear, towelOffImage shows with logicUI. After the puzzle,
		// keyOnImage shows with keyButton while GreenKey is None, and then keyOffImage shows with
		// nothing else.
		if(status != ItemManager.ItemStatus.None)
		{
			SettingData.LogicStatus logicStatus = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.CorrectTeaCup);
			bool isLogicClear = logicStatus == SettingData.LogicStatus.Clear;
			if (!isLogicClear) {
				// ロジック未クリア
				sprite = towelOffImage;
			} else {
				ItemManager.ItemStatus greenKeyItemStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.GreenKey);
				sprite = (greenKeyItemStatus == ItemManager.ItemStatus.None) ? keyOnImage: keyOffImage;
			}
		}
		Image image = GetComponent<Image>();
		image.sprite = sprite;

		// ボタンのActive
		if (towelButton != null) {
			towelButton.SetActive(sprite == towelOnImage);
		}
		if (keyButton != null) {
			keyButton.SetActive(sprite == keyOnImage);
		}
		if (logicUI != null) {
			logicUI.SetActive(sprite == towelOffImage);
		}
	}
}
