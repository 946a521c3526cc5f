// Plain stand-in for the NGUI UI2DSpriteAnimation component: Play only records that it was called.
using UnityEngine;

public class UI2DSpriteAnimation : MonoBehaviour
{
    public int playCount;

    public void Play()
    {
        playCount++;
    }
}
