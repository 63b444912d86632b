using UnityEngine;

/// <summary>
/// Builds the dungeon cave.
/// </summary>
public class Test : MonoBehaviour
{
	public virtual GameObject GenerateCave(float Simplexify, float Seed, Texture CaveTexture, Color Tint) { return new GameObject("Cave"); }
}
