/*
 * Each frame, this eases its own transform toward the target on x, on y and in rotation with
 * Mathf.SmoothDamp, and PlayerPrefs integer flags pick each mode. Start resets CameraShift to 0,
 * so the x-axis begins in plain follow mode. One velocity vector carries separate damping speeds
 * for x, y and the rotation's z component.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
    public Transform target;
    public float truckXvalue;
    public float shiftVAlue;
    public float smoothTime = 0.3f;
    /// <summary>
    /// SmoothDamp reads and updates these speeds by reference, so they must persist between frames
    /// for motion to stay smooth.
    /// </summary>
    private Vector3 velocity;
    private Transform thisTransform;

    public void Start()
    {
        thisTransform = this.transform;
        PlayerPrefs.SetInt("CameraShift", 0);
    }
    public void Update()
    {
        if (PlayerPrefs.GetInt("CameraShift") == 0)
        {
            // While the target's x is at or below truckXvalue, the camera's x is left unchanged.
            if (!(target.transform.position.x <= truckXvalue))    // <20da olunca takibi kapat
            {
                // Önde gideni al
                var newPosition = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
                var newPosition2 = thisTransform.position;
                newPosition2.x = newPosition;
                thisTransform.position = newPosition2;
            }

        }
        else if (PlayerPrefs.GetInt("CameraShift") == 1)
        {
            // Bakacagin tarafi artir
            var newPosition = Mathf.SmoothDamp(thisTransform.position.x, target.position.x + shiftVAlue, ref velocity.x, smoothTime);
            // In shift mode, x follows the target plus shiftVAlue, with no truckXvalue limit.
            var newPosition2 = thisTransform.position;
            newPosition2.x = newPosition;
            thisTransform.position = newPosition2;
        }

        // When ACIMC is 1, y aims 15 units below the target; otherwise it aims 1 unit above.
        if (PlayerPrefs.GetInt("ACIMC") == 1)
        {
            var newPositiony = Mathf.SmoothDamp(thisTransform.position.y, target.position.y - 15, ref velocity.y, smoothTime);
            var newPosition2 = thisTransform.position;
            newPosition2.y = newPositiony;
            thisTransform.position = newPosition2;
        }

        else
        {
            var newPositiony = Mathf.SmoothDamp(thisTransform.position.y, target.position.y + 1, ref velocity.y, smoothTime);
            var newPosition2 = thisTransform.position;
            newPosition2.y = newPositiony;
            thisTransform.position = newPosition2;
        }


        if (PlayerPrefs.GetInt("BikeDestroyedNow") == 1)
        {
            // While the flag stays 1, the target is searched for by name again on every frame.
            target = GameObject.Find("destroyed bike copy(Clone)").transform;
        }
               
        if (PlayerPrefs.GetInt("camerarotate") == 1)
        {
            // This damps the quaternion's raw z component, not an Euler angle.
            var newPositionrotation = Mathf.SmoothDamp(thisTransform.rotation.z, target.rotation.z, ref velocity.z, smoothTime);
            var newRotation = thisTransform.rotation;
            newRotation.z = newPositionrotation;
            thisTransform.rotation = newRotation;
        }
        else
        {
            // Without camerarotate, that component eases back to 0.
            var newPositionrotation = Mathf.SmoothDamp(thisTransform.rotation.z, 0, ref velocity.z, smoothTime);
            var newRotation = thisTransform.rotation;
            newRotation.z = newPositionrotation;
            thisTransform.rotation = newRotation;
        }

    }

}
