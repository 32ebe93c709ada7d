/*
 * Applies the sound settings to SoundManager. Awake caches SettingManager's SE and BGM flags.
 * Start mutes each source whose flag is off. LateUpdate compares the cache every frame and
 * reapplies only the flag that changed.
 */
using UnityEngine;

/// <summary>
/// 音設定
/// </summary>
public class SoundSetting : MonoBehaviour
{
    private bool isSeOn;
    private bool isBgmOn;

    private void Awake()
    {
        isSeOn = Singleton<SettingManager>.Instance.IsSeOn;
        isBgmOn = Singleton<SettingManager>.Instance.IsBgmOn;
    }

    private void Start()
    {
        setSeOn();
        setBgmOn();
    }

    private void LateUpdate()
    {
        if (isSeOn != Singleton<SettingManager>.Instance.IsSeOn)
        {
            isSeOn = Singleton<SettingManager>.Instance.IsSeOn;
            setSeOn();
        }

        if (isBgmOn != Singleton<SettingManager>.Instance.IsBgmOn)
        {
            isBgmOn = Singleton<SettingManager>.Instance.IsBgmOn;
            setBgmOn();
        }
    }
    
    private void setSeOn()
    {
        // Mute is the inverse of the setting, so SE on means the SE source is unmuted.
        SingletonMonoBehaviour<SoundManager>.Instance.SetMuteSe(!isSeOn);
    }

    private void setBgmOn()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.SetMuteBgm(!isBgmOn);
    }
}
