/*
 * Forwards a configured event when clicked, but only while the player holds this area's item, and
 * can hide itself once that item is marked used. Start swaps in the item click sound and sets
 * autoSound off. A UsedItem event carrying an area with the same item type plays that sound and
 * re-checks visibility, and ShowGame re-checks it as well.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// アイテム使用エリアの処理を定義したクラス
/// </summary>
public class ItemUsedArea : BaseButton
{
	[SerializeField]
	private ItemManager.ItemTypes item;
	/// <summary>
	/// アイテムの種類
	/// </summary>
	public ItemManager.ItemTypes Item
	{
		get { return item; }
	}

	[SerializeField]
	private GameEventType eventType;

	[SerializeField]
	private SoundManager.SeTypes itemClickSound = SoundManager.SeTypes.SeItem;

	[SerializeField]
	private bool noItemAfterUsed = true;

	/// <summary>
	/// アイテムを使用したら消すかどうか
	/// </summary>
	public bool NoItemAfterUsed
	{
		get { return noItemAfterUsed; }
	}

	protected override void Start()
	{
		base.Start();

		clickSound = itemClickSound;
		autoSound = false;

		eventManager.AddListener(GameEventType.ShowGame, showGame);
		eventManager.AddListener(GameEventType.UsedItem, usedItem);
	}

	protected override void clickButton()
	{
		// Only Belonging sends eventType; clicks while the status is None or Used send nothing.
		ItemManager.ItemStatus status = Singleton<SettingData>.Instance.GetItemStatus(item);
		if (status == ItemManager.ItemStatus.Belonging)
		{
			eventManager.SendEvent(eventType, gameObject);
		}
	}

	private void setEnabled()
	{
		// When noItemAfterUsed is false, this method never changes the active state, so the area
		// stays visible after use.
		if (noItemAfterUsed == true)
		{
			ItemManager.ItemStatus status = Singleton<SettingData>.Instance.GetItemStatus(item);
			gameObject.SetActive(status != ItemManager.ItemStatus.Used);
		}
	}

	private void showGame(GameObject go)
	{
		setEnabled();
	}

	private void usedItem(GameObject go)
	{
		ItemUsedArea useItem = go.GetComponent<ItemUsedArea>();
		// Matches by item type, not by object, so a UsedItem event from any area with the same
		// item also triggers the sound and refresh here.
		if (useItem.Item == item)
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(clickSound);

			setEnabled();
		}
	}
}
