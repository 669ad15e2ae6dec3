/*
 * Plain value structs for the scene's buildings, cars, enemy ships, lasers, neon rings and
 * particles, each a 3D position with Raylib colors, speeds or flags.
 */
using System.Numerics;
using Raylib_cs;

namespace VibeDemo
{
    /// <summary>
    /// As a struct, a Building copied out of a collection is a separate value, so field edits to
    /// that copy do not reach the stored element.
    /// </summary>
    struct Building
    {
        public Vector3 Position;
        public Vector3 Size;
        public Color FillColor;
        public Color WireColor;
        public Color SignColor;
        public bool HasSign;
        /// <summary>
        /// The array is a reference, so copies of one Building share the same window colors.
        /// </summary>
        public Color[] WindowColors;
    }

    struct Car
    {
        public Vector3 Position;
        public float Speed;
        public bool IsHeadingForward;
        public int LaneIndex;
    }

    struct EnemyShip
    {
        public Vector3 Position;
        public Color Color;
        public float Speed;
        public bool IsActive;
        public bool IsRedHostile;
    }

    struct Laser
    {
        public Vector3 Position;
        public Vector3 Velocity;
        public Color Color;
        public bool IsEnemy;
        public bool IsActive;
    }

    struct NeonRing
    {
        public Vector3 Position;
        public Color Color;
        public float TargetTime;
        public bool IsActive;
    }

    struct Particle
    {
        public Vector3 Position;
        public Vector3 Velocity;
        public Color Color;
        public float Lifetime;
        public float MaxLifetime;
    }

    partial class Program
    {
    }
}
