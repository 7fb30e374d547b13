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
        {
            float pathX = SHIPX * 1.5f;
            Vector3 pathPosition = PATHMOVE.localPosition;
            pathPosition.x = pathX;
            PATHMOVE.localPosition = pathPosition;
            float pathY = SHIPY * 1.5f;
            pathPosition = PATHMOVE.localPosition;
            pathPosition.y = pathY;
            PATHMOVE.localPosition = pathPosition;
            float pathZ = SHIPZ * 2;
            pathPosition = PATHMOVE.localPosition;
            pathPosition.z = pathZ;
            PATHMOVE.localPosition = pathPosition;
            float rotationZ = SHIPX * -0.02f;
            Quaternion pathRotation = PATHMOVE.localRotation;
            pathRotation.z = rotationZ;
            PATHMOVE.localRotation = pathRotation;
        }
    }

    public virtual void Main()
    {
    }

}
