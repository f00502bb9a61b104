/*
 * Records audio state instead of producing sound: two switches kept in PlayerPrefs, the chosen
 * background music and the set of looping effects. Each play request that passes its switch is
 * written to the debug log. Every toggle saves both switches, and turning music back on logs the
 * remembered track again.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the music and sound switches (saved in PlayerPrefs) and which sounds play; nothing is
/// heard here, each play is logged.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public enum Sound_List
    {
        Bg_InGame,
        BoosBeingAttacked,
        BoosDead,
        Draggable_Panel_Or_Drag_Level_Map,
        FatWomenIdle,
        Funny_Quiz,
        Get_Coin,
        Get_Letter,
        LanceOnLand,
        LevelUp_Get_Buy,
        LuckyDrawOpenBox,
        LuckyDrawTheWinning,
        MissileExpose,
        MissileFlying,
        OnKey2TopLevel,
        OpenBox,
        PickUp_Prop,
        PlayerJump,
        RattlerRunning,
        Resurgence,
        RollScoreA,
        RollScoreEnd,
        RollUI_Map_Drag_END,
        StepOnGas,
        StepOnTrail,
        ThrowLance,
        Window_Open_Close,
        pickup_Magnet,
        pickup_Star,
        pickup_boost,
        pickup_shield
    }

    private const string g_SoundBgKey = "SoundBgState";
    private const string g_SoundEffectKey = "SoundEffectState";

    /// <summary>
    /// Awake sets this, so the newest instance replaces any earlier one.
    /// </summary>
    public static AudioManager SharedInstance = null;

    private bool mSoundBgOn = true;
    private bool mSoundEffectOn = true;
    private bool mHasBackgroundMusic = false;
    private Sound_List mBackgroundMusic = Sound_List.Bg_InGame;
    /// <summary>
    /// Looping effects held as playing, each listed at most once; turning effects off empties the
    /// list.
    /// </summary>
    private List<Sound_List> mLoopEffects = new List<Sound_List>();

    void Awake()
    {
        SharedInstance = this;
        // Only a stored "0" turns a switch off, so a switch that was never saved starts on.
        mSoundBgOn = PlayerPrefs.GetString(g_SoundBgKey) != "0";
        mSoundEffectOn = PlayerPrefs.GetString(g_SoundEffectKey) != "0";
    }

    public bool GetSoundBgState()
    {
        return mSoundBgOn;
    }

    public bool GetSoundEffectState()
    {
        return mSoundEffectOn;
    }

    public void SoundBgOn()
    {
        mSoundBgOn = true;
        SaveState();
        // A track chosen while music was off was remembered by PlayBackgroundMusic and is
        // announced now.
        if (mHasBackgroundMusic)
        {
            Debug.Log("Audio: background music " + mBackgroundMusic);
        }
    }

    public void SoundBgOff()
    {
        mSoundBgOn = false;
        SaveState();
        Debug.Log("Audio: background music off");
    }

    public void SoundEffectOn()
    {
        mSoundEffectOn = true;
        SaveState();
    }

    public void SoundEffectOff()
    {
        mSoundEffectOn = false;
        // Loops are dropped, not paused; turning effects back on doesn't restore them.
        mLoopEffects.Clear();
        SaveState();
    }

    public void PlayBackgroundMusic(Sound_List sound, float volume = 1f, float pitch = 1f)
    {
        // Remembered even while music is off, so SoundBgOn can resume it.
        mBackgroundMusic = sound;
        mHasBackgroundMusic = true;
        if (mSoundBgOn)
        {
            Debug.Log("Audio: background music " + sound);
        }
    }

    /// <summary>
    /// bStopSame stops a sound of the same kind still playing before this one starts.
    /// </summary>
    public void PlaySound(Sound_List sound, bool loop = false, float volume = 1f, float pitch = 1f, bool bStopSame = false)
    {
        if (!mSoundEffectOn)
        {
            return;
        }
        // Removing before adding keeps a looped sound listed once; with bStopSame and no loop, the
        // sound ends up removed.
        if (bStopSame)
        {
            mLoopEffects.Remove(sound);
        }
        if (loop && !mLoopEffects.Contains(sound))
        {
            mLoopEffects.Add(sound);
        }
        Debug.Log("Audio: sound " + sound);
    }

    public void StopGameEffectsMusic(Sound_List sound)
    {
        mLoopEffects.Remove(sound);
    }

    private void SaveState()
    {
        // Both switches are written together, so each change also rewrites the other one's stored
        // value.
        PlayerPrefs.SetString(g_SoundBgKey, mSoundBgOn ? "1" : "0");
        PlayerPrefs.SetString(g_SoundEffectKey, mSoundEffectOn ? "1" : "0");
        PlayerPrefs.Save();
    }
}
