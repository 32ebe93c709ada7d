/*
 * Sets this object's Image sprite from item progress each time it is enabled. It listens for no
 * events, so progress made while it is shown appears only after it is enabled again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Room01_Manager : MonoBehaviour {
	[SerializeField]
	protected Sprite[] sprites;

	void OnEnable()
	{
		changeScreen();
	}

	protected virtual void changeScreen()
	{
		Sprite sprite = getItemSprite();
		Image image = GetComponent<Image>();
		image.sprite = sprite;
	}

	/// <summary>
	/// Gives 0, 1 or 2 from HintPaper, then DoorPart1 status.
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
