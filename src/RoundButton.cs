/*
 * A button that rotates itself a quarter turn about Z on each click, through 0, 90, 180 and 270
 * degrees and back to 0. A ShowGame event resets it to 0 degrees.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoundButton : BaseButton
{
    public enum Degrees
    {
        /// <summary>
        /// DegreeSTART and Degree0 share the value 0, so the DegreeSTART case also covers Degree0.
        /// DegreeMAX is the wrap bound, not an angle.
        /// </summary>
        DegreeSTART = 0,

        Degree0   = 0,
        Degree90  = 1,
        Degree180 = 2,
        Degree270 = 3,

        DegreeMAX = 4,
    }
    private Degrees currentDegree;

    /// <summary>
    /// 現在の角度を取得
    /// </summary>
    public Degrees CurrentDegree
    {
        get { return currentDegree; }
    }

    protected override void Start()
    {
        base.Start();

        clickSound = SoundManager.SeTypes.SeLogic;

        // 初期状態は0にする
        currentDegree = Degrees.DegreeSTART;

        eventManager.AddListener(GameEventType.ShowGame, showGame);
    }

    // ボタン押された処理
    protected override void clickButton()
    {
        // 角度変更
        currentDegree++;

        // Example: Degree270 is 3, so the increment gives 4, which equals DegreeMAX, and the angle
        // returns to DegreeSTART.
        if (currentDegree >= Degrees.DegreeMAX)
        {
            currentDegree = Degrees.DegreeSTART;
        }

        DisplayDegree();
    }

    private void showGame(GameObject go)
    {
        currentDegree = Degrees.DegreeSTART;
        DisplayDegree();
    }

    private void DisplayDegree()
    {
        float rotZ = 0;
        switch (CurrentDegree)
        {
            case Degrees.DegreeSTART:
                break;
            case Degrees.Degree90:
                rotZ = 90;
                break;
            case Degrees.Degree180:
                rotZ = 180;
                break;
            case Degrees.Degree270:
                rotZ = 270;
                break;
            default:
                break;
        }
        // Sets the world rotation, replacing any other rotation on this transform.
        transform.rotation = Quaternion.Euler(0, 0, rotZ);
    }
}
