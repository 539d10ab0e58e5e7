/*
 * Chases target along A* paths. A Seeker asks for a new path every half second, and each physics
 * step pushes the Rigidbody2D toward the current waypoint, moving on to the next once it is close
 * enough.
 */
using UnityEngine;
using Pathfinding;

public class EnemiesIA : MonoBehaviour
{
	public Transform target;

	public float speed = 200f;         
	public float nextWaypointDistance = 3f;

	private Path path;
	private int currentWaypoint = 0;         
	private bool reachedEndOfPath = false;

	public Transform enemyGFX;
	Seeker seeker;
	Rigidbody2D rb;

	// Start is called before the first frame update
	void Start()
	{
		seeker = GetComponent<Seeker>();
		rb = GetComponent<Rigidbody2D>();

		InvokeRepeating("UpdatePath", 0f, 0.5f);
	}

	void UpdatePath()
	{
		// Skips the request while the previous search is still running.
		if (seeker.IsDone())
			seeker.StartPath(rb.position, target.position, OnPathComplete);
	}

	void OnPathComplete(Path p)
	{
		// A failed search keeps the old path and waypoint index.
		if (!p.error)
		{
			path = p;
			currentWaypoint = 0;
		}
	}

	private void FixedUpdate()
	{

		if (path == null)
			return;

		// Past the last waypoint the enemy stops pushing until a new path resets the index.
		if (currentWaypoint >= path.vectorPath.Count)
		{
			reachedEndOfPath = true;
			return;
		}
		else
		{
			reachedEndOfPath = false;
		}

		Vector2 direction = ((Vector2)path.vectorPath[currentWaypoint] - rb.position).normalized;
		// In FixedUpdate deltaTime equals the physics step, so speed 200 with a 0.02 s step gives
		// a force of 4 per step.
		Vector2 force = direction * speed * Time.deltaTime;

		rb.AddForce(force);

		float distance = Vector2.Distance(rb.position, path.vectorPath[currentWaypoint]);

		if (distance < nextWaypointDistance)
		{
			currentWaypoint++;
		}

		// Positive horizontal velocity sets the X scale to -1; within ±0.01 the facing stays as it
		// was.
		if (rb.velocity.x >= 0.01f)
		{
			transform.localScale = new Vector3(-1f, 1f, 1f);
		}
		else if (rb.velocity.x <= -0.01f)
		{
			transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
}
