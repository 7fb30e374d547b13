/*
 * Defines a component with no behaviour except an empty Main method.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[Serializable]
public class Random_animationN : MonoBehaviour
{
    public virtual void Main()
    {
    }

}
