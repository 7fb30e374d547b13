/*
 * Each frame copies SHIP's local position onto PATHMOVE, scaled by 1.5 on x and y and by 2 on z,
 * and sets PATHMOVE's rotation from SHIP's x.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class MATCH : MonoBehaviour
{
    public Transform SHIP;
    public Transform PATHMOVE;
    public float SHIPX;
    public float SHIPY;
    public float SHIPZ;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        SHIPX = SHIP.localPosition.x;
        SHIPY = SHIP.localPosition.y;
        SHIPZ = SHIP.localPosition.z;
        PATHMOVE.localPosition = new Vector3(SHIPX * 1.5f, SHIPY * 1.5f, SHIPZ * 2);
        Quaternion pathRotation = PATHMOVE.localRotation;
        // Writes the raw quaternion z component rather than an angle; for example, a SHIPX of 10
        // gives a z of -0.2.
        pathRotation.z = SHIPX * -0.02f;
        PATHMOVE.localRotation = pathRotation;
    }

    public virtual void Main()
    {
    }

}
