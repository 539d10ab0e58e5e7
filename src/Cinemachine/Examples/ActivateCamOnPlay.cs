/*
 * On start, moves the assigned virtual camera to the front of its priority subqueue, if one is
 * assigned.
 */
using UnityEngine;

namespace Cinemachine.Examples
{
    [AddComponentMenu("")]
    public class ActivateCamOnPlay : MonoBehaviour
    {
        public CinemachineVirtualCameraBase vcam;

        void Start()
        {
            if (vcam)
                vcam.MoveToTopOfPrioritySubqueue();
        }
    }
}
