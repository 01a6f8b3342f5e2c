/*
 * Spawns prefabInstance, prefabInstance1 and prefabInstance2 at the three given positions in that
 * order, unrotated.
 */
using UnityEngine;

public class TilesInstantiator1 : MonoBehaviour
{
    [Header("Instantiating stuff")]
     [SerializeField] GameObject prefabInstance;
    [SerializeField] GameObject prefabInstance1;
    [SerializeField] GameObject prefabInstance2;
    [SerializeField] float tilesToInstantiate = 2f;

    public void InstantiateTiles(Vector3 position1, Vector3 position2, Vector3 position3) 
    {
        // If a prefab is unassigned, Instantiate throws and the later spawns do not happen.
        Instantiate(prefabInstance,position1, Quaternion.identity);
        Instantiate(prefabInstance1,position2, Quaternion.identity);
        Instantiate(prefabInstance2,position3, Quaternion.identity);
    }
}
