/*
 * Snaps this object's position to the Target's position every frame.
 */
using UnityEngine;

public class Camera : MonoBehaviour
{
	private void Update()
	{
		base.transform.position = this.Target.transform.position;
	}

	public Transform Target;
}
