/*
 * Each press of Space spawns a copy of rocketPrefab at barrelEnd's position and rotation, with no
 * force or velocity applied here.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class wreak : MonoBehaviour
{
    public Transform rocketPrefab;
    public Transform barrelEnd;

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Instantiate(rocketPrefab, barrelEnd.position, barrelEnd.rotation);
        }
    }

    public virtual void Main()
    {
    }

}
