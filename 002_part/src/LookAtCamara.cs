/*
 * Copies the main camera's rotation onto this object each physics step, so it always faces the way
 * the camera faces.
 */
using UnityEngine;

/// <summary>   
/// 游戏物体锁定摄像机方向   
/// </summary>   
public class LookAtCamara : MonoBehaviour
{
    public bool Lock = false;
    Transform TheCamera; //摄像机   
  
    void Start()
    {
        TheCamera = Camera.mainCamera.transform;
    }
    void FixedUpdate()
    {
        transform.rotation = TheCamera.transform.rotation;

        if (Lock)
        {
            // Keeping only the y and w quaternion parts leaves a turn about the vertical axis, so
            // the object yaws with the camera but does not tilt.
            transform.rotation = new Quaternion(0, transform.rotation.y, 0, transform.rotation.w);
        }
    }
}
