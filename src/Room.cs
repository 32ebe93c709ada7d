using UnityEngine;

/// <summary>
/// 部屋の設定クラス
/// </summary>
public class Room : MonoBehaviour 
{
	/// <summary>
	/// 左の部屋
	/// </summary>
	[SerializeField]
	private Room leftRoom;
	/// <summary>
	/// Null means there is no room in that direction; the caller decides how to handle it.
	/// </summary>
	public Room LeftRoom {
		get { return leftRoom; }
	}

	/// <summary>
	/// 下の部屋
	/// </summary>
	[SerializeField]
	private Room downRoom;
	public Room DownRoom {
		get { return downRoom; }
	}

	/// <summary>
	/// 右の部屋
	/// </summary>
	[SerializeField]
	private Room rightRoom;
	public Room RightRoom {
		get { return rightRoom; }
	}
}
