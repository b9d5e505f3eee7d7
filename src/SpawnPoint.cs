/*
 * Flags whether this object's renderer is currently seen by any camera.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour 
{
    public bool becameVisible = false;
    
    private void OnBecameVisible()
    {
        becameVisible=true;
    }

    private void OnBecameInvisible()
    {
        becameVisible=false;
    }
}
