/*
 * Defines Start, Update and DeathSequnce with empty bodies, so calling them has no effect.
 */
using UnityEngine;

public class GManagerScrpt : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void DeathSequnce()
	{
	}
}
