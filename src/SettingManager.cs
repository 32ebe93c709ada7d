using UnityEngine;

/// <summary>
/// 設定管理
/// </summary>
public class SettingManager : Singleton<SettingManager>
{
	/// <summary>
	/// A plain singleton, created on first Instance access and loaded from PlayerPrefs in its
	/// constructor.
	/// </summary>
	private bool isSeOn;
	private bool isBgmOn;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	protected SettingManager()
	{
		isSeOn = false;
        isBgmOn = false;

        Load();
    }

	/// <summary>
	/// SEがオンかどうか
	/// </summary>
	public bool IsSeOn
	{
		get { return isSeOn; }
		// The setters change memory only, so Save must be called to keep a value.
		set { isSeOn = value; }
	}

    /// <summary>
	/// BGMがオンかどうか
	/// </summary>
    public bool IsBgmOn
    {
        get { return isBgmOn; }
        set { isBgmOn = value; }
    }

    /// <summary>
    /// 保存
    /// </summary>
    public virtual void Save()
	{
		PlayerPrefs.SetInt("IsSeOn", IsSeOn ? 1 : 0);
        PlayerPrefs.SetInt("IsBgmOn", IsBgmOn ? 1 : 0);
        PlayerPrefs.Save();
	}

    /// <summary>
    /// 読み込む
    /// </summary>
    public virtual void Load()
	{
		// Missing keys read as 1, so sound and music start on after a fresh install. This always
		// overwrites the false values set in the constructor.
		IsSeOn = PlayerPrefs.GetInt("IsSeOn", 1) == 1;
        IsBgmOn = PlayerPrefs.GetInt("IsBgmOn", 1) == 1;
    }
}
