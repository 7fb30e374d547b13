/*
 * Each press of K logs a message and spawns rocketPrefab at barrelEnd's position and rotation,
 * then pushes it along barrelEnd's forward axis.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class auto_laser_fire_k : MonoBehaviour
{
    public Rigidbody rocketPrefab;
    public Transform barrelEnd;

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.K))
        {
            Debug.Log("Hello", gameObject);

            Rigidbody rocketInstance = Instantiate(rocketPrefab, barrelEnd.position, barrelEnd.rotation);
            // The default force mode applies 50 as a force for one physics step, so the resulting
            // speed depends on the prefab's mass.
            rocketInstance.AddForce(barrelEnd.forward * 50);
        }
    }

    public virtual void Main()
    {
    }

}
