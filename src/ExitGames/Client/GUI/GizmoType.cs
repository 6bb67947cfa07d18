/*
 * Shape choices for drawing gizmos: sphere or cube, wireframe or solid.
 */
namespace ExitGames.Client.GUI
{
    using UnityEngine;

    public enum GizmoType
    {
        WireSphere,

        Sphere,

        WireCube,

        Cube
    }
}
