/*
 * Spins the attached object about the world up axis at one degree per second.
 */
using UnityEngine;

[System.Serializable]
public class testRotation : MonoBehaviour
{
    public testRotation()
    {
    }

    public void Start()
    {
    }

    public void Update() => transform.Rotate(Vector3.up * Time.deltaTime, Space.World);

    public void Main()
    {
    }
}
