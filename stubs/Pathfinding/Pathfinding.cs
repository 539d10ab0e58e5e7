// Stand-in for the A* Pathfinding package: straight paths with no obstacle search, and an AIPath
// that walks its object toward the target the scene gives it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public delegate void OnPathDelegate(Path p);

    public class Path
    {
        public bool error;
        public List<Vector3> vectorPath = new List<Vector3>();
    }

    public class Seeker : MonoBehaviour
    {
        public bool IsDone() => true;

        // Waypoints about 2 units apart from start to end, handed to the callback at once.
        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
        {
            var p = new Path();
            int n = Math.Max(1, (int)Math.Ceiling(Vector3.Distance(start, end) / 2f));
            for (int i = 0; i <= n; i++) p.vectorPath.Add(start + (end - start) * ((float)i / n));
            callback?.Invoke(p);
            return p;
        }
    }

    public class AIPath : MonoBehaviour
    {
        public float maxSpeed = 1f;
        public Transform target;
        public Vector3 desiredVelocity { get; private set; }

        void Update()
        {
            if (!target) return;
            Vector3 d = target.position - transform.position;
            desiredVelocity = d.magnitude < 0.1f ? Vector3.zero : d.normalized * maxSpeed;
            transform.position += desiredVelocity * Time.deltaTime;
        }
    }
}
