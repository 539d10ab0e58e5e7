// Stand-in for Cinemachine: virtual camera priority and the two helpers the sphere walk uses.
using System;
using System.Linq;
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCameraBase : MonoBehaviour
    {
        static int contador;
        int turno = ++contador;
        public int Priority = 10;

        // The live camera: the highest priority, and among equals the one moved to the top last.
        public static CinemachineVirtualCameraBase EnVivo() => Motor.Componentes<CinemachineVirtualCameraBase>().Where(c => c.enabled)
            .OrderByDescending(c => c.Priority).ThenByDescending(c => c.turno).FirstOrDefault();

        public void MoveToTopOfPrioritySubqueue()
        {
            turno = ++contador;
            if (EnVivo() == this) Motor.Escribir("camara en vivo: " + name);
        }
    }
}

namespace Cinemachine.Utility
{
    public static class Damper
    {
        // The part of initial to cover in deltaTime, easing exponentially so that 99% is covered
        // in dampTime, whatever the frame rate.
        public static float Damp(float initial, float dampTime, float deltaTime) =>
            dampTime < 1e-4f ? initial : initial * (1 - MathF.Exp(-4.605f * deltaTime / dampTime));
    }

    public static class UnityVectorExtensions
    {
        public static Vector3 ProjectOntoPlane(this Vector3 v, Vector3 normal) =>
            v - normal * (Vector3.Dot(v, normal) / Vector3.Dot(normal, normal));
    }
}
