/*
 * Slowly spins the object about the world vertical axis.
 */
using UnityEngine;

[System.Serializable]
public class testRotation : MonoBehaviour
{
    public void Start()
    {
    }

    /// <summary>
    /// Scaling by deltaTime gives one degree per second, so one turn takes 360 seconds.
    /// </summary>
    public void Update() => transform.Rotate(Vector3.up * Time.deltaTime, Space.World);
}
