using System.Collections.Generic;

/// <summary>
/// An animation a response starts. It calls onNormalComplete when done; ForceComplete jumps to
/// its end and calls onForceComplete.
/// </summary>
public abstract class BaseAnimation
{
    protected BaseResponse baseResponse;
    protected Context.OnDeletegateNone onNormalComplete;
    protected Context.OnDeletegateNone onForceComplete;

    public abstract void Run();
    protected abstract void CompeleteDotween();

    public void ForceComplete()
    {
        CompeleteDotween();
        if (onForceComplete != null)
        {
            onForceComplete();
        }
    }
}

/// <summary>
/// The running animations of a scene by type; Add throws while one of the type is running.
/// </summary>
public class AnimationDictionary : Dictionary<int, BaseAnimation>
{
    public void ForceCompleteAnimation()
    {
        // The force callbacks remove their own keys, so the values are copied first.
        foreach (BaseAnimation animation in new List<BaseAnimation>(Values))
        {
            animation.ForceComplete();
        }
    }

    public void ForceCompleteAnimation(int animationType)
    {
        BaseAnimation animation;
        if (TryGetValue(animationType, out animation))
        {
            animation.ForceComplete();
        }
    }
}
