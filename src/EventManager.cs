/*
 * A simple publish-subscribe hub. Listeners register per GameEventType, and SendEvent calls each
 * listener for that type in order of registration, passing the sender's GameObject. Buttons and
 * managers find it by the GameObject name EventManager.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// イベント管理
/// </summary>
public class EventManager : MonoBehaviour
{
    // イベントを入れるディクショナリ
    private Dictionary<GameEventType, List<EventDelegate>> events = new Dictionary<GameEventType, List<EventDelegate>>();

    /// <summary>
    /// 指定したイベントタイプの処理を、指定した関数にして登録する
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="del"></param>
    public void AddListener(GameEventType eventType, EventDelegate del)
    {
        List<EventDelegate> list = new List<EventDelegate>();

        // まだディクショナリに入っていなければ追加
        if (events.TryGetValue(eventType, out list))
        {
            // The same delegate is stored at most once per event type, so repeated AddListener
            // calls don't make it fire twice.
            if (!list.Contains(del))
            {
                list.Add(del);
            }
        }
        else
        {
            List<EventDelegate> internalList = new List<EventDelegate>();
            internalList.Add(del);
            events.Add(eventType, internalList);
        }
    }

    /// <summary>
    /// 指定したイベントを削除する
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="del"></param>
    public void RemoveListener(GameEventType eventType, EventDelegate del)
    {
        List<EventDelegate> list = new List<EventDelegate>();
        if (events.TryGetValue(eventType, out list))
        {
            // Removing from an unknown type, or removing a delegate that was never registered,
            // does nothing.
            list.Remove(del);
        }
    }

    /// <summary>
    /// イベントを発生させる
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="go"></param>
    public void SendEvent(GameEventType eventType, GameObject go)
    {
        List<EventDelegate> list = new List<EventDelegate>();
        // An event with no listeners is dropped silently.
        if (events.TryGetValue(eventType, out list))
        {
            foreach (EventDelegate e in list)
            {
                // イベント登録している関数（処理）を実行
                e(go);
            }
        }
    }
}
