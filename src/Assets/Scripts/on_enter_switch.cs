/*
 * When a collider tagged Player enters this trigger, activates on_target and deactivates
 * off_target; every later entry repeats the same swap.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class on_enter_switch : MonoBehaviour
{
    public GameObject on_target;
    public GameObject off_target;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            on_target.SetActive(true);
            off_target.SetActive(false);
        }
    }

    public virtual void Main()
    {
    }

}
