/*
 * Turns an enemy sprite toward the direction its AIPath wants to move by mirroring the X scale.
 */
using UnityEngine;
using Pathfinding;

public class EnemieGFX : MonoBehaviour
{
	public AIPath aiPath;

	// Start is called before the first frame update
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		// A dead zone of 0.01 keeps the last facing while the desired horizontal speed is near
		// zero.
		if (aiPath.desiredVelocity.x >= 0.01f)
		{
			transform.localScale = new Vector3(-1f, 1f, 1f);
		}
		else if (aiPath.desiredVelocity.x <= -0.01f)
		{
			transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
}
