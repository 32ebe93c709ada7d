/*
 * Final screen: shows notClearImage on enable. Any Key UsedItem event starts a coroutine that
 * shows clearImage, waits 0.8 seconds, plays the correct sound and activates clearDialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// ゲームクリアの処理を定義したクラス(092)
/// </summary>
[RequireComponent(typeof(Image))]
public class RoomClearManager : MonoBehaviour {
	[SerializeField]
	private Sprite clearImage;

	[SerializeField]
	private Sprite notClearImage;

	[SerializeField]
	private GameObject clearDialog;

	private EventManager eventManager;

	void Awake()
	{
		eventManager = null;
	}

	void Start ()
	{
		eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
		eventManager.AddListener(GameEventType.UsedItem, UsedItem);
	}

	void OnEnable()
	{
		// Enabling always resets to notClearImage, because the cleared state is not read from
		// saved data here.
		changeScreen(false);
	}

	void UsedItem(GameObject go)
	{
		ItemUsedArea itemUsedArea = go.GetComponent<ItemUsedArea>();
		// No activeInHierarchy check is made, so a Key used anywhere starts the sequence.
		if(itemUsedArea.Item == ItemManager.ItemTypes.Key)
		{
			StartCoroutine(AnimeHandle());
		}
	}

	IEnumerator AnimeHandle()
	{
		Image screenImage = GetComponent<Image>();
		screenImage.sprite = clearImage;
		yield return new WaitForSeconds(0.8f);

		// クリア
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.SeTypes.SeCorrect);
		changeScreen(true);
		clearDialog.SetActive(true);
	}

	private void changeScreen(bool isClear)
	{
		Image image = GetComponent<Image>();
		image.sprite = isClear  ? clearImage : notClearImage;
	}
}
