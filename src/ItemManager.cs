using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// アイテムのマネージャー
/// </summary>
public class ItemManager : SingletonMonoBehaviour<ItemManager>
{
	/// <summary>
	/// 最大アイテム数
	/// </summary>
	public const int MAX_ITEM_NUM = 6;

	/// <summary>
	/// アイテムの状態
	/// </summary>
	public enum ItemStatus
	{
		None,		// なし
		Belonging,	// 所有中
		Used		// 使用済み
	}

	/// <summary>
	/// アイテムの種類
	/// </summary>
	public enum ItemTypes
	{
		None = -1,
		// 入力順変更不可
		START = 0,
		Key = 0,
		HintPaper = 1,
		OpenedPaper = 2,
		HandSaw = 3,
		DoorPart1 = 4,
		DoorPart2 = 5,
		DoorPart,
		WaterServerHandle,
		VaseEmpty,
		VaseWater,
		Towel,
		WetTowel,
		BlueKey,
		YellowKey,
		RedKey,
		GreenKey,
		Driver,
		Scissors,
		ThumbTackup,
		Wrench,
		MAX
	}

	[SerializeField]
	private List<Sprite> itemImages;

	/// <summary>
	/// アイテム画像の取得
	/// </summary>
	/// <returns>画像</returns>
	/// <param name="type">アイテムの種類</param>
	public Sprite GetItemImage(ItemTypes type)
	{
		Sprite sprite = null;
		// None (-1) has no image and returns null instead of indexing the list.
		if (type != ItemTypes.None)
		{
			// The enum value is used directly as the list index, so itemImages must hold one
			// sprite per type in declaration order, from Key at 0 up to Wrench.
			sprite = itemImages[(int)type];
		}
		return sprite;
	}
}
