/*
 * Restarts this object's PlayableDirector when a Player-tagged 3D collider enters, and sets its
 * playback time to 27 seconds when one leaves.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Cinemachine.Examples
{
    public class GenericTrigger : MonoBehaviour
    {
        public PlayableDirector timeline;

        // Start is called before the first frame update
        void Start()
        {
            // Replaces any director assigned in the Inspector with this object's own.
            timeline = GetComponent<PlayableDirector>();
        }

        void OnTriggerExit(Collider c)
        {
            if (c.gameObject.CompareTag("Player"))
            {
                timeline.time = 27;
            }
        }
        void OnTriggerEnter(Collider c)
        {
            if (c.gameObject.CompareTag("Player"))
            {
                // Stopping before Play makes playback start over instead of continuing.
                timeline.Stop();
                timeline.Play();
            }
        }
    }
}
