using UnityEngine;

/// <summary>
/// Builds the dungeon cave.
/// </summary>
public class Test : MonoBehaviour
{
	public int CaveWalls = 24;

	// A ring of wall blocks round the origin: Simplexify 0 keeps it round, 1 lets the seed push
	// each wall up to 40% in or out. Every wall wears the texture and the tint.
	public virtual GameObject GenerateCave(float Simplexify, float Seed, Texture CaveTexture, Color Tint)
	{
		var Cave = new GameObject("Cave");
		for (var i = 0; i < CaveWalls; i++)
		{
			var Wall = new GameObject("CaveWall" + i);
			Wall.transform.parent = Cave.transform;
			Wall.transform.localRotation = Quaternion.Euler(0, i * 360f / CaveWalls, 0);
			Wall.transform.localPosition = Wall.transform.localRotation * Vector3.forward * 10 * (1 + Simplexify * 0.4f * Mathf.Sin(i * 2.3f + Seed * 17));
			Wall.renderer.material.mainTexture = CaveTexture;
			Wall.renderer.material.color = Tint;
		}
		return Cave;
	}
}
