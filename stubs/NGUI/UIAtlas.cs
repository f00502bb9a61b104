// Stand-in for NGUI's UIAtlas: the sprite sheet a UISprite draws from. Without art it is only a
// named component that sprites point at.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
