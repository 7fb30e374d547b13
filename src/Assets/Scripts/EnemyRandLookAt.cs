/*
 * Turns this object toward one of nine target transforms and picks a new random target every few
 * seconds. Start copies the nine inspector fields into an array. Whenever readyNow is set, Update
 * starts RandomLookAt, which picks a target, clears the flag and sets it again after seconds.
 * Every frame, Update eases the rotation toward the current target.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Audio;

[Serializable]
public class EnemyRandLookAt : MonoBehaviour
{
    public Transform bottomRightCube;
    public Transform topRightCube;
    public Transform middleRightCube;
    public Transform middleCube;
    public Transform topMiddleCube;
    public Transform bottomMiddleCube;
    public Transform bottomLeftCube;
    public Transform topLeftCube;
    public Transform middleLeftCube;

    /// <summary>
    /// Starts true, so the first Update starts RandomLookAt; the coroutine sets randCube before its
    /// first yield, which happens before Update reads randCube.
    /// </summary>
    private bool readyNow = true;
    public int seconds = 5;
    public int precisionSpeed = 10;

    private Transform randCube;
    private Vector3 dir;
    private Quaternion rot;

    private Transform[] cubes = new Transform[9];

    public virtual void Start()
    {
        cubes[0] = bottomRightCube;
        cubes[1] = topRightCube;
        cubes[2] = middleRightCube;
        cubes[3] = middleCube;
        cubes[4] = topMiddleCube;
        cubes[5] = bottomMiddleCube;
        cubes[6] = bottomLeftCube;
        cubes[7] = topLeftCube;
        cubes[8] = middleLeftCube;
    }

    public virtual void Update()
    {
        if (readyNow) StartCoroutine(RandomLookAt());
        dir = randCube.position - transform.position;
        rot = Quaternion.LookRotation(dir);
        // The Slerp factor is deltaTime times precisionSpeed; at 60 frames per second and a value
        // of 10, each frame covers about a sixth of the remaining angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * precisionSpeed);
        Debug.Log(randCube);
    }

    public virtual IEnumerator RandomLookAt()
    {
        readyNow = false;
        randCube = cubes[UnityEngine.Random.Range(0, cubes.Length)];
        yield return new WaitForSeconds(seconds);
        readyNow = true;
    }

    public virtual void Main()
    {
    }

}
