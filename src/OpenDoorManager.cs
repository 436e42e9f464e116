/*
 * Unlock table: DropZone sets door[id - 1] to 1, which lets DoorScript open door id.
 */
using UnityEngine;


public class OpenDoorManager : MonoBehaviour
{
    public int[] door;
}
