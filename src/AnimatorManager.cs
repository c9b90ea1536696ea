using UnityEngine;

public class AnimatorManager : MonoBehaviour {
    Animator animator;
    /// <summary>
    /// Must run before any other method here, since each one uses the animator field that only this
    /// assignment fills; until then they fail on a null reference.
    /// </summary>
    public void Init() {
        animator = GetComponent<Animator>();
        // Adds the event component only when absent, so repeated Init calls never stack
        // duplicates.
        if (gameObject.GetComponent<AnimatorEventManager>() == null) {
            gameObject.AddComponent<AnimatorEventManager>();
        }
    }

    public void Idle() {
        animator.SetTrigger("IdleTrigger");
    }

    public void Show() {
        // Integer overload excludes the maximum, so ShowBlend gets exactly 0 or 1, picking one of
        // two variants.
        animator.SetFloat("ShowBlend", Random.Range(0, 2));
        animator.SetTrigger("ShowTrigger");
    }

    public void Wait() {
        animator.SetTrigger("WaitTrigger");
    }

    public void Run() {
        animator.SetTrigger("RunTrigger");
    }

    public void IsRun(bool isRun) {
        animator.SetBool("IsRun", isRun);
    }

    public void Gas() {
        animator.SetTrigger("GasTrigger");
    }

    /// <summary>
    /// Scales playback of every state at once.
    /// </summary>
    public void SetSpeed(float speed) {
        animator.speed = speed;
    }

    public void SetWaitBlend(float waitBlend) {
        animator.SetFloat("WaitBlend", waitBlend);
    }

    public void SetRunBlend(float runBlend) {
        animator.SetFloat("RunBlend", runBlend);
    }

    public void SetEnabled(bool enabled) {
        animator.enabled = enabled;
    }
}
