/*
 * Destroys each object tagged EnemyProjectile that enters this trigger and ignores all other
 * colliders.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class SHEILD_KILL : MonoBehaviour
{
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "EnemyProjectile") Destroy(other.gameObject);
    }

    public virtual void Main()
    {
    }

}
