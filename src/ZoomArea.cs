/*
 * A zoom button whose click broadcasts ClickZoom with its own object, so listeners can read
 * DestinationRoom.
 */
using UnityEngine;

public class ZoomArea : BaseButton {
#pragma warning disable 0649
    //表示部屋
    [SerializeField]
    private Room destinationRoom;
#pragma warning restore 0649

    //表示部屋
    public Room DestinationRoom {
        get {return destinationRoom;}
    }

    //クリック時
    protected override void clickButton() {
        //拡大ボタンクリック時のアクションを送る
        eventManager.SendEvent(GameEventType.ClickZoom, this.gameObject);
    }
}
