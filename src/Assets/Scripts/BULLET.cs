/*
 * Each frame the Fire1 button goes down, spawns a copy of the projectile Rigidbody at this
 * object's position and rotation.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class BULLET : MonoBehaviour
{
    public Rigidbody projectile;

    public virtual void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Rigidbody clone = Instantiate(projectile, transform.position, transform.rotation);
            // Vector3.forward times one is turned into world space, so each clone moves at one
            // unit per second along this object's facing.
            clone.velocity = transform.TransformDirection(Vector3.forward * 1);
        }
    }

    public virtual void Main()
    {
    }

}
