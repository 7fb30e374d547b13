/*
 * Drifts this object between nine random points, then after a fixed time pulls it toward a base
 * position and keeps it there. Start fills an array from the nine point fields. Update starts
 * BaseCountdown, which sets moveToBase after secsToBase seconds. Until then, whenever readyNow is
 * set, Update starts RandomMoveTo, which picks a point and holds it for secsToMove seconds, and it
 * eases the object toward that point. After moveToBase is set, no new points are picked and the
 * object eases toward basePosition at speedToBase.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Audio;

[Serializable]
public class EnemyRandMove : MonoBehaviour
{
    public Transform randMovePoint1;
    public Transform randMovePoint2;
    public Transform randMovePoint3;
    public Transform randMovePoint4;
    public Transform randMovePoint5;
    public Transform randMovePoint6;
    public Transform randMovePoint7;
    public Transform randMovePoint8;
    public Transform randMovePoint9;

    private bool readyNow = true;
    private bool readyNowBase = true;
    private bool moveToBase = false;
    public int secsToMove = 5;
    public int secsToBase = 20;
    public float speed = 6;
    public float speedToBase = 1;

    public Transform startPosition;
    public Transform basePosition;

    private Vector3 randomCubePos;
    private Vector3 updatedPosition;

    private Transform[] cubes = new Transform[9];

    public virtual void Start()
    {
        cubes[0] = randMovePoint1;
        cubes[1] = randMovePoint2;
        cubes[2] = randMovePoint3;
        cubes[3] = randMovePoint4;
        cubes[4] = randMovePoint5;
        cubes[5] = randMovePoint6;
        cubes[6] = randMovePoint7;
        cubes[7] = randMovePoint8;
        cubes[8] = randMovePoint9;
    }

    public virtual void Update()
    {
        // readyNowBase is cleared inside the coroutine and never set back, so the countdown runs
        // only once.
        if (readyNowBase) StartCoroutine(BaseCountdown());

        if (moveToBase == false)
        {
            if (readyNow) StartCoroutine(RandomMoveTo());
            // Only the x and y of the chosen point are used; z always comes from the first point.
            updatedPosition = new Vector3(randomCubePos.x, randomCubePos.y, randMovePoint1.transform.position.z);
            transform.position = Vector3.Slerp(transform.position, updatedPosition, Time.deltaTime * speed);
        }
        else transform.position = Vector3.Slerp(transform.position, basePosition.position, Time.deltaTime * speedToBase);
    }

    public virtual IEnumerator RandomMoveTo()
    {
        readyNow = false;
        randomCubePos = cubes[UnityEngine.Random.Range(0, cubes.Length)].position;
        yield return new WaitForSeconds(secsToMove);
        readyNow = true;
    }

    public virtual IEnumerator BaseCountdown()
    {
        readyNowBase = false;
        yield return new WaitForSeconds(secsToBase);
        moveToBase = true;
    }

    public virtual void Main()
    {
    }

}
