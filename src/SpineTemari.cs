/*
 * Switches a Spine skeleton on this GameObject between two looping base animations and a looping
 * tap animation.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
using TMPro;

public class SpineTemari : MonoBehaviour
{
    private SkeletonAnimation skeletonAnim;
    private Spine.AnimationState spineAnimationState;
    // Start is called before the first frame update
    void Start()
    {
        skeletonAnim = GetComponent<SkeletonAnimation>();
        // The AnimationState is cached in Start, so calling any animation method before Start runs
        // would hit null.
        spineAnimationState = skeletonAnim.AnimationState;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void BaseAnim01()
	{
        // SetAnimation on track 0 replaces whatever is playing there, and true makes it loop until
        // replaced.
        spineAnimationState.SetAnimation(0, "baseLoop", true);
    }

    public void BaseAnim02()
	{
        spineAnimationState.SetAnimation(0, "baseLoop2", true);
    }

    public void MimiTap()
    {
        spineAnimationState.SetAnimation(0, "TapAnim", true);
    }
}
