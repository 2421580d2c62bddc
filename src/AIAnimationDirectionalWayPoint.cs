using UnityEngine;

/// <summary>
/// Plays the guide's idle, walk or run clip from the speed sent by AIDirectionalWayPoint, and the
/// clip of a dialogue line while the guide talks.
/// </summary>
[System.Serializable]
public class AIAnimationDirectionalWayPoint : MonoBehaviour
{
    public string IdleAnimation = "idle";
    public string WalkAnimation = "walk";
    public string RunAnimation = "run";
    // Speeds above zero and up to this value walk; faster speeds run.
    public float WalkSpeed = 3;
    private string defaultIdle;
    private string defaultWalk;
    private string defaultRun;
    private string sayAnimation;

    public virtual void Start()
    {
        defaultIdle = IdleAnimation;
        defaultWalk = WalkAnimation;
        defaultRun = RunAnimation;
    }

    public virtual void SetIdle(string clip)
    {
        IdleAnimation = clip;
    }

    public virtual void SetWalk(string clip)
    {
        WalkAnimation = clip;
    }

    public virtual void SetRun(string clip)
    {
        RunAnimation = clip;
    }

    public virtual void RestoreAnimationDefault()
    {
        IdleAnimation = defaultIdle;
        WalkAnimation = defaultWalk;
        RunAnimation = defaultRun;
    }

    public virtual void SetAnimation(float speed)
    {
        Animation anim = GetComponent<Animation>();
        if (!anim) return;

        // A dialogue clip is never cut off; locomotion resumes once it has finished.
        if (sayAnimation != null && anim.IsPlaying(sayAnimation)) return;
        sayAnimation = null;

        string clip = RunAnimation;
        if (speed <= 0) clip = IdleAnimation;
        else if (speed <= WalkSpeed) clip = WalkAnimation;

        // Empty names (as AIFollower may set) play nothing; a clip already playing is not restarted.
        if (string.IsNullOrEmpty(clip) || anim.IsPlaying(clip)) return;
        anim.Play(clip);
    }

    public virtual void setAndSearchSayAnimation(string clip)
    {
        Animation anim = GetComponent<Animation>();
        // A line may name no animation; Play also reports a clip the guide does not have.
        if (!anim || string.IsNullOrEmpty(clip)) return;

        if (anim.Play(clip, PlayMode.StopAll))
            sayAnimation = clip;
    }
}
