using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// A tap sends UseWater. One of three watered events selects the sprite, which shows for one second
/// before defalutImage returns. The button is disabled meanwhile. OnEnable re-enables it and restores
/// defalutImage because deactivating the object stops the coroutine before it can.
/// </summary>
public class WaterManager : BaseButton {
#pragma warning disable 0649
    //スクリーンイメージ
    [SerializeField]
    private Image screenImage;
    //標準のイメージ
    [SerializeField]
    protected Sprite defalutImage;
    //水を流すときのイメージ
    [SerializeField]
    protected Sprite animeImage;
    //花瓶を置いてある時に水を流したイメージ
    [SerializeField]
    protected Sprite animeImageWithVase;
    //シャツを置いてあるとき水を流したイメージ
    [SerializeField]
    protected Sprite animeImageWithTowel;
#pragma warning restore 0649

    //Start
    protected override void Start() {
        base.Start();
        //クリック音
        clickSound = SoundManager.SeTypes.SeWaterLong;
        //アクションのリスナーを登録する
        eventManager.AddListener(GameEventType.Watered, new EventDelegate(watered));
        eventManager.AddListener(GameEventType.WateredWithVase, new EventDelegate(wateredWithVase));
        eventManager.AddListener(GameEventType.WateredWithTowel, new EventDelegate(wateredWithTowel));
    }

    //スクリーンアクティブ
    void OnEnable() {
        //Buttonコンポーネントを取得する
        Button btn = GetComponent<Button>();
        //ボタンが押せるようにする
        btn.interactable = true;
        screenImage.sprite = defalutImage;
    }

    //ボタンクリック時
    protected override void clickButton() {
        //水を流した時のアクションを送る
        eventManager.SendEvent(GameEventType.UseWater, this.gameObject);
    }

    //水を流したとき
    private void watered(GameObject go) {
        // The sender is not checked; every WaterManager that receives the event animates.
        StartCoroutine(animeWater(animeImage));
    }

    //花瓶の裏に水を流したとき
    private void wateredWithVase(GameObject go) {
        StartCoroutine(animeWater(animeImageWithVase));
    }

    //シャツのシミのある所に水を流した時
    private void wateredWithTowel(GameObject go) {
        StartCoroutine(animeWater(animeImageWithTowel));
    }

    //水を流すコルーチン
    private IEnumerator animeWater(Sprite animeSprite) {
        //BUTTONコンポーネントを取得する
        Button btn = GetComponent<Button>();
        //ボタンが押せないようにする
        btn.interactable = false;
        //スクリーンのイメージ変更
        screenImage.sprite = animeSprite;
        //1秒待つ
        yield return new WaitForSeconds(1f);
        //スクリーンのイメージを元に戻す
        screenImage.sprite = defalutImage;
        //ボタンが押せるようにする
        btn.interactable = true;
    }
}
