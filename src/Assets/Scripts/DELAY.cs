/*
 * Waits startDelay seconds after the object starts, then plays a named Animator state. Start runs
 * as a coroutine to do this.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Audio;

[Serializable]
public class DELAY : MonoBehaviour
{
    public float startDelay;

    public virtual IEnumerator Start()
    {
        // The Animator is fetched before the wait, so it must already be on this object when Start
        // runs.
        Animator animator = GetComponent<Animator>();
        yield return new WaitForSeconds(startDelay);
        animator.Play("ENEMY_ANIMATION_LAZER");
    }

    public virtual void Main()
    {
    }

}
