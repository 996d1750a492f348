/*
 * Spins the object about its local vertical axis, setting yaw each frame from elapsed game time.
 */
using System;
using UnityEngine;

[Serializable]
public class rota_UFO : MonoBehaviour
{
    public float velo = 0.01f;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Derived from total time rather than summed deltas; with velo 0.01, yaw reaches 1 degree
        // at 100 seconds.
        float angle = Time.time * velo;
        Vector3 euler = new Vector3(0f, angle, 0f);
        Quaternion rotation = transform.localRotation;
        rotation.eulerAngles = euler;
        transform.localRotation = rotation;
    }

    public virtual void Main()
    {
    }
}
