/*
 * Removes this game object five seconds after it starts, using a delayed Destroy scheduled once in
 * Start.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class AutoDestroy : MonoBehaviour
{
    public virtual void Start()
    {
        Destroy(gameObject, 5);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }

}
