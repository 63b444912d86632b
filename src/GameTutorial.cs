using UnityEngine;
using System;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public virtual IEnumerator Tutorial() { yield break; }
	public virtual IEnumerator ContinueTutorial3() { yield break; }
}
