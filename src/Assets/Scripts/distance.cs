/*
 * Each frame measures the distance between enemy and aim, prints it to the console and stores it
 * in the public dis field.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class distance : MonoBehaviour
{
    public GameObject laser;
    public GameObject aim;
    public float dis;
    public Transform enemy;

    public virtual void Update()
    {
        float _distance = Vector3.Distance(enemy.transform.position, aim.transform.position);
        print("Distance to other: " + _distance);
        dis = _distance;
    }

    public virtual void Main()
    {
    }

}
