/*
 * Holds references to a background object and a profile picture.
 */
using UnityEngine;

public class FBTileDetails : MonoBehaviour
{
    public GameObject BG;
    public GameObject ProfilePic;
                         
}
