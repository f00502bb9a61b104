/*
 * At Start, adds an animation event at 0.5 seconds to this object's tear-card death clip. At that
 * point, the clip calls DeathTearCard on this object. The clip name comes from StringAnimation for
 * weapon type one. The event's function name comes from GetEventFuctionName.
 */
using UnityEngine;


public class CommonAnimationCallBack : MonoBehaviour 
{




    private static CommonAnimationCallBack instance;

    private Animation mCharacterAnimation = null;

    void Start()
    {
        if (mCharacterAnimation == null)
        {
            // The legacy Animation component is read from this object. Without it, an error is
            // logged and no event is added.
            mCharacterAnimation = gameObject.animation;
            if (mCharacterAnimation == null)
            {
                Debug.LogError("not find animation = " + gameObject.name);
                return;
            }
        }

        AddAnimationEvent(eDeathEnenyState.eDeathEnenyState_TearCard, 0.5f);

    }

    string GetAnimationName(eDeathEnenyState state)
    {
        // Only the TearCard state is mapped. Any other state still returns the tear-card clip
        // name, but GetEventFuctionName gives it an empty function name.
        GamePlayer.AnimType anim = GamePlayer.AnimType.kMyDeathTearCard;

        if (state == eDeathEnenyState.eDeathEnenyState_TearCard)
        {
            anim = GamePlayer.AnimType.kMyDeathTearCard;
        }

        return StringAnimation.sharedInstance.GetAnimationName(anim, GamePlayer.eWeaponType.eWeaponType_One);
    }

    string GetEventFuctionName(eDeathEnenyState state)
    {
        string name = string.Empty;

        if (state == eDeathEnenyState.eDeathEnenyState_TearCard)
        {
            name = "DeathTearCard";
        }
        return name;
    }

    //给每个不同的source添加动画事件
    void AddAnimationEvent(eDeathEnenyState state, float time)
    {
        string strAniName = GetAnimationName(state);

        // The Animation indexer returns null for a clip name it does not hold, and in that case no
        // event is added.
        if (mCharacterAnimation[strAniName] != null)
        {
            AnimationClip clip = mCharacterAnimation[strAniName].clip;
            AnimationEvent evt = new AnimationEvent();
            evt.functionName = GetEventFuctionName(state);
            evt.time = time;
            clip.AddEvent(evt);
        }
    }

    /// <summary>
    /// The event added in Start targets this method by name, so its name must stay equal to
    /// "DeathTearCard" in GetEventFuctionName.
    /// </summary>
    void DeathTearCard()
    {
        
    }

}
