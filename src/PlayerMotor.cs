/*
 * Each Update moves the object along z by Speed × deltaTime: 10 × 0.1 = 1 unit.
 */
using UnityEngine;

public class PlayerMotor : MonoBehaviour
{
    public float Speed = 10;
    void Update()
    {
        Vector3 position = transform.position;
        position.z = position.z + Speed * Time.deltaTime;
        transform.position = position;
    }
}
