/*
 * When a collider tagged Player enters this trigger, deactivates the four assigned target objects.
 * Other tags are ignored, and nothing here turns the targets back on.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class all_off_switch : MonoBehaviour
{
    public GameObject off_targetA;
    public GameObject off_targetB;
    public GameObject off_targetC;
    public GameObject off_targetD;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            off_targetA.SetActive(false);
            off_targetB.SetActive(false);
            off_targetC.SetActive(false);
            off_targetD.SetActive(false);
        }
    }

    public virtual void Main()
    {
    }

}
