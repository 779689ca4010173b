/*
 * Spins the object at per-axis speeds in degrees per second, around either its own axes or the
 * world axes.
 */
using UnityEngine;

public class MyObjRotate : MonoBehaviour
{
    public float RotateSpeedX = 90f;
    public float RotateSpeedY = 0f;
    public float RotateSpeedZ = 0f;
    public bool RotateLocal = true;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (RotateLocal)
        {
            // Scaling by deltaTime makes the speeds frame-rate independent, so 90 on X gives a
            // quarter turn each second.
            transform.Rotate(new Vector3(RotateSpeedX, RotateSpeedY, RotateSpeedZ) * Time.deltaTime, Space.Self);
        }
        else
        {
            transform.Rotate(new Vector3(RotateSpeedX, RotateSpeedY, RotateSpeedZ) * Time.deltaTime, Space.World);
        }
    }
}
