/*
 * When this object's trigger meets a collider tagged Ground, removes this object and spawns the
 * particle prefab where it was.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class HitGround : MonoBehaviour
{
    public GameObject particle;
    private bool hitGround;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Ground")
        {
            Debug.Log("fuckoff");
            // Destroy takes effect at the end of the frame, so transform.position is still
            // readable by the Instantiate below.
            Destroy(gameObject);
            Instantiate(particle, transform.position, Quaternion.identity);
        }
    }

    public virtual void Main()
    {
    }

}
