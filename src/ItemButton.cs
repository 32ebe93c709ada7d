/*
 * An inventory slot that shows one item type. SetItem puts the item's picture from ItemManager on
 * it and makes an empty slot non-interactable. SetStatus switches the frame sprite. A click sends
 * SelectItem with this button, so listeners can read Type and GetStatus.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class ItemButton : BaseButton
{
    public enum ButtonStatus
    {
        None,     // 通常
        Selected, // 持ってる状態
        Zoomed,   // ズームしてる状態
    }

    [SerializeField]
    private Image itemImage;
    [SerializeField]
    private Sprite enableSprite;
    [SerializeField]
    private Sprite disableSprite;
    private ItemManager.ItemTypes  type;
    private Image buttonImage;
    private ButtonStatus status;

    public Sprite EnableSprite
    {
        get { return enableSprite; }
        set { enableSprite = value; }
    }

    public Sprite DisableSprite
    {
        get { return disableSprite; }
        set { disableSprite = value; }
    }

    public ItemManager.ItemTypes Type
    {
        get { return type; }
    }

    protected override void Awake()
    {
        base.Awake();

        buttonImage = GetComponent<Image>();
        status = ButtonStatus.None;
    }

    protected override void Start()
    {
        base.Start();
    }
    
    // ボタン押された処理
    protected override void clickButton()
    {
        eventManager.SendEvent(GameEventType.SelectItem, gameObject);
    }

    private void setImage(bool selected)
    {
        var sprite = selected ? enableSprite : disableSprite;
        buttonImage.sprite = sprite;
    }

    public void SetItem(ItemManager.ItemTypes pType)
    {
        type = pType;
        itemImage.sprite = SingletonMonoBehaviour<ItemManager>.Instance.GetItemImage(type);

        // ItemTypes.None marks an empty slot: its picture is hidden and the button can't be
        // pressed.
        var isInteractable = type != ItemManager.ItemTypes.None;

        itemImage.enabled = isInteractable;// イメージ表示切り替え
        button.interactable = isInteractable; // ボタン表示切り替え

        // Assigning an item always clears any selection or zoom on the slot.
        SetStatus(ButtonStatus.None);
    }

    public ButtonStatus GetStatus()
    {
        return status;
    }

    public void SetStatus(ButtonStatus pStatus)
    {
        status = pStatus;
        // Selected and Zoomed both show enableSprite, and only None shows disableSprite.
        setImage(pStatus != ButtonStatus.None);
    }
}
