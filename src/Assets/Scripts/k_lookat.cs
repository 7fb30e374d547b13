/*
 * Every frame, turns this object's forward axis toward target using Transform.LookAt.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class k_lookat : MonoBehaviour
{
    public Transform target;

    public virtual void Update()
    {
        transform.LookAt(target);
    }

    public virtual void Main()
    {
    }

}
