/*
 * Each frame spins the transform about every enabled axis, scaled by speed and frame time. With
 * isWord set it uses RotateAround; otherwise it uses Rotate about local axes. StartShow sets speed
 * for ShowTime seconds, then sets it back to zero and restores the rotation captured at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZRotation : MonoBehaviour
{
    public bool x;
    public bool y;
    public bool z;
    public float speed;
    protected Quaternion startRotation;
    public bool isWord = false;

    // Use this for initialization
    void Start()
    {
        startRotation = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        if (isWord)
        {
            if (x)
            {
                // The x axis uses Vector3.left, so a positive speed turns the opposite way to
                // Vector3.right.
                transform.RotateAround(Vector3.left, Time.deltaTime * speed);
            }
            if (y)
            {
                transform.RotateAround(Vector3.up, Time.deltaTime * speed);
            }
            if (z)
            {
                transform.RotateAround(Vector3.forward, Time.deltaTime * speed);
            }
        }
        else
        {
            if (x)
            {
                transform.Rotate(Vector3.left, Time.deltaTime * speed);
            }
            if (y)
            {
                transform.Rotate(Vector3.up, Time.deltaTime * speed);
            }
            if (z)
            {
                transform.Rotate(Vector3.forward, Time.deltaTime * speed);
            }
        }


    }
    public void StartState()
    {
        transform.rotation = startRotation;
    }
    public void StartShow(float ShowTime, float Speed)
    {
        // Without this, an earlier wait could set speed to zero and reset the rotation in the
        // middle of a newer show.
        StopAllCoroutines();
        StartCoroutine(WaitTimeShow(ShowTime, Speed));
    }
    IEnumerator WaitTimeShow(float ShowTime, float Speed)
    {
        speed = Speed;
        yield return new WaitForSeconds(ShowTime);
        speed = 0;
        StartState();
    }
}
