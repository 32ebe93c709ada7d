/*
 * Signature for every EventManager listener, which receives the GameObject passed to SendEvent.
 */
using UnityEngine;

public delegate void EventDelegate(GameObject go);
