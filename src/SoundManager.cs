using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// サウンドマネージャ
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
	/// <summary>
	/// BGMの種類
	/// </summary>
	public enum BgmTypes
	{
		/// <summary>
		/// PlayBgm has no guard like PlaySe. Only values that are valid BgmAudioClips indexes may
		/// be passed.
		/// </summary>
		BgmNone = -1,
	}

	/// <summary>
	/// SEの種類
	/// </summary>
	public enum SeTypes
	{
		/// <summary>
		/// SeNone is -1, so it matches no list index. PlaySe skips it.
		/// </summary>
		SeNone = -1,

        /// <summary>
        /// Each value is its index in SeAudioClips, so the inspector list must keep this order:
        /// SeButton is element 0 and SeDoor is element 9.
        /// </summary>
        SeButton,
        SeItem,
        SeCorrect,
        SeLogic,
        SeHandSaw,
        SeScissors,
        SeDriver,
        SeWaterLong,
        SeWater,
        SeDoor,
    }

	/// <summary>
	/// BGMソース
	/// </summary>
	public AudioSource BgmAudioSource;

	/// <summary>
	/// SEソース
	/// </summary>
	public AudioSource SeAudioSource;

	/// <summary>
	/// BGMオーディオクリップ
	/// </summary>
	public List<AudioClip> BgmAudioClips;

	/// <summary>
	/// SEオーディオクリップ
	/// </summary>
	public List<AudioClip> SeAudioClips;

	private SoundManager()
	{
	}

	/// <summary>
	/// BGMを再生する
	/// </summary>
	/// <param name="type">指定BGM種類</param>
	public void PlayBgm(BgmTypes type)
	{
		var index = (int)type;
		playAudio(BgmAudioSource, BgmAudioClips[index]);
	}

	/// <summary>
	/// BGMを止める
	/// </summary>
	public void StopBgm()
	{
		stopAudio(BgmAudioSource);
	}

    /// <summary>
	/// SEを再生する
	/// </summary>
	/// <param name="type">指定SE種類</param>
	public void PlaySe(SeTypes type)
	{
        // "SeNone"の場合は何も再生しない
        if (type != SeTypes.SeNone)
        {
            var index = (int)type;

            // オーディオ再生処理
            playAudio(SeAudioSource, SeAudioClips[index]);
        }
	}

    /// <summary>
	/// SEを止める
	/// </summary>
    public void StopSe()
    {
		stopAudio(SeAudioSource);
	}

    /// <summary>
    /// オーディオを再生する
    /// </summary>
    /// <param name="source">オーディオソース</param>
    /// <param name="clip">オーディオクリップ</param>
    private void playAudio(AudioSource source, AudioClip clip)
	{
		// Each channel has one source, so a new clip cuts off the clip already playing.
		source.clip = clip;
		source.Play();
	}

    /// <summary>
    /// オーディオを止める
    /// </summary>
    /// <param name="source">オーディオソース</param>
    private void stopAudio(AudioSource source)
	{
		source.Stop();
		source.clip = null;
	}

	/// <summary>
	/// BGMのミュート状態を切り替える
	/// </summary>
	/// <param name="mute"></param>
	public void SetMuteBgm(bool mute)
	{
		// A muted source keeps playing silently, so unmuting resumes from the current point.
		BgmAudioSource.mute = mute;
	}

	/// <summary>
	/// SEのミュート状態を切り替える
	/// </summary>
	/// <param name="mute"></param>
	public void SetMuteSe(bool mute)
	{
		SeAudioSource.mute = mute;
	}
}
