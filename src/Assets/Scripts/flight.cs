/*
 * Moves this object to one fixed world position when it starts and does nothing in later frames.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class flight : MonoBehaviour
{
    public Transform SHIPF;
    public Transform PATHMOVEF;
    public float SHIPX;
    public float SHIPY;
    public float SHIPZ;

    public virtual void Start()
    {
        transform.position = new Vector3(0, 183.1f, -162);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }

}
