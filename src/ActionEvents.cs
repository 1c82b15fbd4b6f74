using UnityEngine;

/// <summary>
/// Sits on a state of the player's animator and reports the state's action when it is entered.
/// </summary>
public class ActionEvents : StateMachineBehaviour
{
    public enum Actions { Normal, Dive, JumpTrick0, JumpTrick1, JumpTrick2, Slide, Flip, Cling, JumpDown, JumpOnTheSpot }

    public Actions action;

    public delegate void ScoringEvent(Animator animator, Actions action);
    public static event ScoringEvent ScoringChecking = delegate { };

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        ScoringChecking(animator, action);
    }
}
