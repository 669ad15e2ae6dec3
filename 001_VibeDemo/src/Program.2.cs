using System.Numerics;
using Raylib_cs;

namespace VibeDemo
{
    struct Particle
    {
        public Vector3 Position;
        public Vector3 Velocity;
        public Color Color;
        /// <summary>
        /// Remaining lifetime; together with MaxLifetime it gives the fraction of life left.
        /// </summary>
        public float Lifetime;
        public float MaxLifetime;
    }

    struct Building
    {
        public Vector3 Position;
        public Vector3 Size;
        public Color FillColor;
        public Color WireColor;
        public Color SignColor;
        public bool HasSign;
        /// <summary>
        /// Each element is a color for one lit window; being an array, copying the struct shares
        /// these colors with the copy.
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

    struct Laser
    {
        public Vector3 Position;
        public Vector3 Velocity;
        public Color Color;
        public bool IsEnemy;
        /// <summary>
        /// Inactive shots stay in storage and can be reused.
        /// </summary>
        public bool IsActive;
    }

    struct EnemyShip
    {
        public Vector3 Position;
        public Color Color;
        public float Speed;
        public bool IsActive;
        public bool IsRedHostile;
    }

    struct NeonRing
    {
        public Vector3 Position;
        public Color Color;
        public float TargetTime;
        public bool IsActive;
    }
}
