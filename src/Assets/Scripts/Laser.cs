/*
 * Grows this object's z scale toward maxLaserScale, then shrinks it back toward minLaserScale, in
 * a repeating cycle with a pause at each end. Update lerps the scale with a factor that rises
 * exponentially with the time since startTime. When the scale reaches either end, Update starts
 * Wait. Wait pauses three to six seconds, asks Update to restart the stopwatch, and one second
 * later flips max. The next phase therefore begins with a small factor again.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Audio;

[Serializable]
public class Laser : MonoBehaviour
{
    public int minLaserScale = 20;
    public int maxLaserScale = 1000;

    private bool max;
    private bool readyNow = true;
    private bool timeSnap = true;

    private float result;

    private float constant = 2;
    private float exponent = 1;
    public int denominator = 500;

    private float stopwatch;

    private float startTime;
    private bool resetWatch;

    /// <summary>
    /// Reset during the shrink phase, so the AudioSource on this object plays once at the start of
    /// each growth phase.
    /// </summary>
    public bool bossbeamaudio;

    private float randSecs;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!max)
        {
            float growScale = Mathf.Lerp(transform.localScale.y, maxLaserScale, result);
            Vector3 scale = transform.localScale;
            scale.z = growScale;
            transform.localScale = scale;
            if (bossbeamaudio == false)
            {
                AudioSource beamAudio = GetComponent<AudioSource>();
                beamAudio.Play();
                bossbeamaudio = true;
            }

        }
        else
        {
            float shrinkScale = Mathf.Lerp(transform.localScale.y, minLaserScale, result);
            Vector3 scale = transform.localScale;
            scale.z = shrinkScale;
            transform.localScale = scale;
            bossbeamaudio = false;
        }

        // Ends are checked with a one-unit margin, and readyNow stops a second Wait from starting
        // while one is pending.
        if (transform.localScale.z > maxLaserScale - 1)
        {
            if (readyNow) StartCoroutine(Wait());
        }

        else if ((transform.localScale.z < minLaserScale + 1) && max)
        {
            if (readyNow) StartCoroutine(Wait());
        }

        stopwatch = Time.time - startTime;

        // The reset comes after stopwatch is computed, so on a reset frame the factor is built
        // from zero.
        if (resetWatch)
        {
            startTime = Time.time;
            stopwatch = 0;
            resetWatch = false;
        }

        // The factor is 2 raised to three times the elapsed seconds, divided by denominator. With
        // 500 it is 0.002 at zero seconds and 0.128 at two seconds, and it reaches 1 at about
        // three seconds, where Lerp clamps.
        float growth = Mathf.Pow(constant, 3 * stopwatch);
        result = growth / denominator;
    }

    public virtual IEnumerator Wait()
    {
        readyNow = false;
        randSecs = UnityEngine.Random.Range(3f,6f);
        yield return new WaitForSeconds(randSecs);
        exponent = 1;
        if (transform.localScale.z > maxLaserScale - 1)
        {
            resetWatch = true;
            yield return new WaitForSeconds(1);
            max = true;
        }
        else if ((transform.localScale.z < minLaserScale + 1) && max)
        {
            resetWatch = true;
            yield return new WaitForSeconds(1);
            max = false;
        }
        readyNow = true;
    }

    public virtual void Main()
    {
    }

}
