/*
 * Runs a fixed-length, non-interactive 3D demo in one Raylib window. A ship flies over a neon city
 * while rings, traffic, enemies, lasers and explosion debris are all driven by elapsed time, and a
 * chiptune is synthesized sample by sample into an audio stream. Main keeps all state in local
 * arrays that act as fixed pools. Each frame it updates timers, refills the audio stream when
 * Raylib asks, moves the camera and every object, then draws a 2D sun, the 3D scene and the HUD in
 * that order. GetShipPositionAtTime is the shared path formula that the camera, the ring schedule
 * and the lasers all read. The synthesizer reads shakeTimer and muzzleFlashTimer, which the
 * gameplay sets, to add explosion and laser sounds.
 */
using System;
using System.Numerics;
using Raylib_cs;

namespace VibeDemo
{
    partial class Program
    {
        // Game constants
        private static readonly float[] Notes = { 220.0f, 261.63f, 293.66f, 329.63f, 392.0f, 440.0f, 523.25f, 659.25f };
        /// <summary>
        /// Each entry indexes Notes, so every value must stay within 0 to 7; both patterns have 16
        /// entries to match the 16-step sequencer, which picks step as (int)(currentTime /
        /// stepTime) % 16.
        /// </summary>
        private static readonly int[] MelodyPattern = { 0, 2, 3, 5, 4, 3, 2, 0, 5, 6, 7, 6, 5, 3, 2, 1 };
        private static readonly int[] BassPattern = { 0, 0, 0, 0, 3, 3, 3, 3, 4, 4, 4, 4, 2, 2, 2, 2 };

        // Semi-truck constants
        private const float ShipWingSpan = 4.2f;

        // Neon ring constants
        private const float RingInnerRadius = 2.4f;
        /// <summary>
        /// The tube thickness used by DrawNeonRing3D is the difference of the two radii, 2.75 - 2.4
        /// = 0.35.
        /// </summary>
        private const float RingOuterRadius = 2.75f;
        
        // Demo and transition constants
        private const float DemoDuration = 110.0f; 
        /// <summary>
        /// Fade in over the first 3 seconds and out over the last 3 seconds of DemoDuration; the
        /// same overlayAlpha scales the audio mix as well as the picture.
        /// </summary>
        private const float FadeInDuration = 3.0f;
        private const float FadeOutDuration = 3.0f;

        /// <summary>
        /// The first ring is scheduled to meet the ship at 20 seconds, and the main loop only
        /// starts looking for the end of the rings after this time.
        /// </summary>
        private const float RingsStartTime = 20.0f;
        private const float RingsEndTime = 30.0f;
        /// <summary>
        /// Until this time buildings and cars wrap back to the far end; afterwards they keep moving
        /// toward the camera and leave the scene.
        /// </summary>
        private const float CityAndCarsEndTime = 78.0f;
        /// <summary>
        /// From this time the camera stops following, and the ship's Z starts decreasing so it
        /// flies off into the distance.
        /// </summary>
        private const float CameraStopTime = 105.0f;

        // Lane X-positions for cars
        private static readonly float[] LanePositionsX = { 5.2f, 1.8f, -1.8f, -5.2f }; 

        // Calculates the ship's X/Y position for time 't'.
        private static Vector2 GetShipPositionAtTime(float t)
        {
            // The path depends only on t, so any future position can be computed ahead of time. X
            // stays within ±5 (3.5 + 1.5) and Y within 4.5 ± 3.7, about 0.8 to 8.2. At t = 0 this
            // gives X = 0 and Y = 4.5 + 1.5 = 6.0.
            float shipX = MathF.Sin(t * 1.2f) * 3.5f + MathF.Sin(t * 0.7f) * 1.5f;
            float shipY = 4.5f + MathF.Sin(t * 0.9f) * 2.2f + MathF.Cos(t * 0.4f) * 1.5f;
            return new Vector2(shipX, shipY);
        }

        // Render multi-segmented neon 3D hoops with glowing edges using 3D Raylib
        private static void DrawNeonRing3D(Vector3 pos, Color color, float alpha)
        {
            // The ring lies in the XY plane facing the camera. It is built from 24 straight
            // cylinders, each spanning 15 degrees between consecutive points on the inner-radius
            // circle; alpha fades both the tube and the thin white core.
            int segments = 24;
            float angleStep = (2.0f * MathF.PI) / segments;
            Color tubeColor = Raylib.ColorAlpha(color, alpha);
            Color glowColor = Raylib.ColorAlpha(Color.RayWhite, alpha);

            for (int i = 0; i < segments; i++)
            {
                float a1 = i * angleStep;
                float a2 = (i + 1) * angleStep;

                // For i = 23, a2 equals 2π, so the last segment closes back onto the first point.
                Vector3 p1 = pos + new Vector3(MathF.Cos(a1) * RingInnerRadius, MathF.Sin(a1) * RingInnerRadius, 0.0f);
                Vector3 p2 = pos + new Vector3(MathF.Cos(a2) * RingInnerRadius, MathF.Sin(a2) * RingInnerRadius, 0.0f);

                // Draw thick donut tube
                Raylib.DrawCylinderEx(p1, p2, RingOuterRadius - RingInnerRadius, RingOuterRadius - RingInnerRadius, 6, tubeColor);
                // Draw central core glow
                Raylib.DrawCylinderEx(p1, p2, 0.06f, 0.06f, 6, glowColor);
            }
        }

        /// <summary>
        /// unsafe is needed only for the fixed pointer handed to UpdateAudioStream.
        /// </summary>
        static unsafe void Main()
        {
            // Config flags must be set before InitWindow to take effect.
            Raylib.SetConfigFlags(ConfigFlags.FullscreenMode | ConfigFlags.ResizableWindow);
            Raylib.InitWindow(1280, 720, "Neon City Blocks [DETERMINISTIC] by DRAMEVEX");
            Raylib.SetTargetFPS(60);

            Raylib.InitAudioDevice();
            uint sampleRate = 44100;
            // Setting the default buffer size before LoadAudioStream makes each stream buffer 4096
            // frames, the same length as audioBuffer, so every refill below fills exactly one
            // buffer.
            Raylib.SetAudioStreamBufferSizeDefault(4096);
            // 16-bit mono at 44.1 kHz matches the short samples the synthesizer writes into
            // audioBuffer.
            AudioStream stream = Raylib.LoadAudioStream(sampleRate, 16, 1);
            Raylib.PlayAudioStream(stream);

            // Both timers count down once per frame and are also read by the synthesizer:
            // shakeTimer is set to 0.35 for explosions and muzzleFlashTimer to 0.12 for player
            // shots.
            float shakeTimer = 0.0f;
            float muzzleFlashTimer = 0.0f; 
            
            // Only X and Y of the camera and its target change while it follows the ship. Z stays
            // at 13, looking toward -20, so the scene streams toward the camera along +Z.
            Camera3D camera = new Camera3D {
                Position = new Vector3(0.0f, 6.0f, 13.0f),
                Target = new Vector3(0.0f, 3.0f, -20.0f),
                Up = new Vector3(0.0f, 1.0f, 0.0f),
                FovY = 60.0f,
                Projection = CameraProjection.Perspective
            };

            // Starry sky
            Vector3[] stars = new Vector3[200];
            for (int i = 0; i < 200; i++)
            {
                // Positions are a formula of i, so the star field is the same on every run. X lies
                // within ±120, Y cycles 10 to 79 every 70 stars, and Z steps from -10 down to
                // -189.1.
                stars[i] = new Vector3(
                    MathF.Sin(i * 12.34f) * 120.0f, 
                    (i % 70) + 10.0f,                             
                    -10.0f - i * 0.9f                             
                );
            }

            // City buildings
            float travelSpeed = 25.0f;
            // 80 buildings spaced 7.5 units apart cover exactly the 600 units subtracted when one
            // wraps, so spacing is kept after wrapping; even indices go left of the road and odd
            // ones right.
            Building[] buildings = new Building[80];
            Color[] winColors1 = { Color.White, Color.Yellow, Color.Black };
            Color[] neonPalette = { Color.SkyBlue, Color.Magenta, Color.Purple };
            Color[] signColors = { Color.Gold, Color.Lime, Color.Red };
            int winColorsCount = winColors1.Length;

            for (int i = 0; i < 80; i++)
            {
                float xSide = (i % 2 == 0) ? -1.0f : 1.0f;
                // Distance from the road center cycles 14, 16.5, 19, 21.5, 24 with i % 5; for i =
                // 3 this gives 21.5 on the right side.
                float xDist = (14.0f + (i % 5) * 2.5f) * xSide;
                float zPos = -250.0f - (i * 7.5f);
                // Height ranges from 10 to 24; for i = 4, 28 % 15 = 13 gives 23. Position Y is
                // half the height, so each cube sits on the ground.
                float height = 10.0f + (((i * 7) % 15)); 
                float width = 6.0f;

                int floors = 30;
                Color[] wins = new Color[floors];
                // Window colors rotate through white, yellow and black, offset by the building
                // index; black entries are skipped when drawing, which leaves dark gaps.
                for(int f = 0; f < floors; f++) { wins[f] = winColors1[(i + f) % winColorsCount]; }

                buildings[i] = new Building {
                    Position = new Vector3(xDist, height / 2.0f, zPos),
                    Size = new Vector3(width, height, width),
                    FillColor = new Color(10, 6, 22, 255), 
                    WireColor = neonPalette[i % neonPalette.Length],
                    SignColor = signColors[i % signColors.Length],
                    HasSign = (i % 3 == 0),
                    WindowColors = wins
                };
            }

            // Traffic in all four lanes
            Car[] cars = new Car[20];
            // carIdx runs through all 20 slots: 5 cars in each of the 4 lanes.
            int carIdx = 0;
            for (int lane = 0; lane < 4; lane++)
            {
                // Lanes 0 and 1 (X 5.2 and 1.8) carry traffic moving away from the camera; lanes 2
                // and 3 carry oncoming traffic.
                bool headingForward = (lane < 2); 
                float lx = LanePositionsX[lane];
                
                for (int c = 0; c < 5; c++)
                {
                    // Cars in a lane start 45 units apart, and each lane is shifted a further 8
                    // units; for lane 1, car 2 this is -20 - 90 - 8 = -118.
                    float startZ = -20.0f - c * 45.0f - lane * 8.0f;
                    float laneSpeed = headingForward ? 35.0f : 20.0f; 
                    cars[carIdx] = new Car {
                        Position = new Vector3(lx, 0.2f, startZ),
                        Speed = laneSpeed,
                        IsHeadingForward = headingForward,
                        LaneIndex = lane
                    };
                    carIdx++;
                }
            }

            // Schedule of the four rings
            float ringSpacing = 60.0f; 
            NeonRing[] neonRings = new NeonRing[4];
            Color[] ringColors = { Color.Magenta, Color.Lime, Color.SkyBlue, Color.Gold };

            for (int i = 0; i < 4; i++)
            {
                // Rings are 60 / 25 = 2.4 seconds apart, so the four meet the ship at 20, 22.4,
                // 24.8 and 27.2 seconds. Starting Z is that time times travelSpeed, -500 for the
                // first, so moving at +25 per second it reaches Z = 0 exactly on time.
                float targetHitTime = RingsStartTime + i * (ringSpacing / travelSpeed); 
                float startZ = -targetHitTime * travelSpeed;

                // Placing the ring at the ship's X and Y for that future time makes the ship fly
                // through its center.
                Vector2 startPosAtTime = GetShipPositionAtTime(targetHitTime);
                neonRings[i] = new NeonRing {
                    Position = new Vector3(startPosAtTime.X, startPosAtTime.Y, startZ),
                    Color = ringColors[i % ringColors.Length],
                    TargetTime = targetHitTime,
                    IsActive = true
                };
            }

            // Particle system pool
            const int MaxExplosionParticles = 150;
            // A slot is free whenever its Lifetime is zero or less. Spawn code scans for such
            // slots and stops at the end of the pool, so an explosion spawns fewer particles when
            // too few slots are free.
            Particle[] particles = new Particle[MaxExplosionParticles];

            // Enemy and laser pools
            EnemyShip[] enemies = new EnemyShip[10];
            // Enemies and lasers use IsActive as the free-slot marker; spawn code takes the first
            // inactive slot and spawns nothing if none is free.
            for (int i = 0; i < 10; i++) enemies[i].IsActive = false;

            const int MaxLasers = 40;
            Laser[] lasers = new Laser[MaxLasers];
            for (int i = 0; i < MaxLasers; i++) lasers[i].IsActive = false;

            // hostileEngagementTimer counts up during the chase and combat sections and is reset
            // to zero at each enemy spawn. shipShootCooldown counts up only in combat.
            float hostileEngagementTimer = 0.0f;
            float shipShootCooldown = 0.0f;
            float demoTimer = 0.0f;

            // Audio Synthesis Generator State
            double currentTime = 0.0;
            // Holds one stream buffer of samples. currentTime advances by 1/44100 per sample in
            // double precision and is never reset, so the music carries on across buffers
            // regardless of frame timing.
            short[] audioBuffer = new short[4096];
            // Stays -1 until the frame after the last ring is deactivated. The chase and combat
            // windows are offsets from it, and arrivalTime > 0 is the test for whether it has been
            // set.
            float arrivalTime = -1.0f; // Time at which the ring sequence ended
            float skyZOffset = 0.0f;   // Ship Z offset after the camera stops

            // The loop ends when the window is asked to close (Escape by default in Raylib) or
            // once demoTimer reaches DemoDuration.
            while (!Raylib.WindowShouldClose() && demoTimer < DemoDuration)
            {
                if (Raylib.IsKeyPressed(KeyboardKey.F11)) { Raylib.ToggleFullscreen(); }
                
                // All motion is scaled by frame time, so speeds are in units per second, and
                // demoTimer is the single clock for every scripted event.
                float dt = Raylib.GetFrameTime();
                demoTimer += dt;

                // Animate impact flashes
                if (shakeTimer > 0.0f) shakeTimer -= dt;     
                if (muzzleFlashTimer > 0.0f) muzzleFlashTimer -= dt; 

                // Render size is read every frame because the window is resizable and can toggle
                // fullscreen; the sun and the fade overlay depend on it.
                int screenW = Raylib.GetRenderWidth();
                int screenH = Raylib.GetRenderHeight();

                // Calculate 3 sec fade in/out overlay alpha
                float overlayAlpha = 1.0f;
                if (demoTimer < FadeInDuration)
                {
                    // Example: at 1.5 seconds alpha is 0.5. During the last 3 seconds, from 107 to
                    // 110, it falls from 1 to 0.
                    overlayAlpha = Math.Clamp(demoTimer / FadeInDuration, 0.0f, 1.0f);
                }
                else if (demoTimer > DemoDuration - FadeOutDuration)
                {
                    overlayAlpha = Math.Clamp((DemoDuration - demoTimer) / FadeOutDuration, 0.0f, 1.0f);
                }

                // ==========================================
                // SOUNDTRACK SYNTHESIZER
                // ==========================================
                if (Raylib.IsAudioStreamProcessed(stream))
                {
                    // The stream is refilled only when Raylib reports a buffer consumed, so audio
                    // generation is paced by playback, not by the frame rate.
                    for (int i = 0; i < audioBuffer.Length; i++)
                    {
                        currentTime += 1.0 / sampleRate;
                        
                        // Driving Chiptune Sequencer (125 BPM)
                        float bpm = 125.0f;
                        // At 125 BPM a 16th note lasts (60 / 125) / 4 = 0.12 seconds. Example:
                        // currentTime = 0.18 gives step 1 and stepFrac 0.5.
                        float stepTime = (60.0f / bpm) / 4.0f; // 16th notes
                        int step = (int)(currentTime / stepTime) % 16;
                        float stepFrac = (float)(currentTime % stepTime) / stepTime;

                        // Melody Sine Wave
                        float noteMel = Notes[MelodyPattern[step]];
                        // The melody is a pure sine at the step's note, weighted 0.35 in the final
                        // mix.
                        double phaseMel = (2.0 * Math.PI * noteMel * currentTime);
                        float sigMel = (float)Math.Sin(phaseMel);
                        // The envelope falls from 1 to 0 within each step and restarts every 0.12
                        // seconds; at stepFrac 0.5 it is 0.25.
                        float envMel = MathF.Pow(1.0f - stepFrac, 2.0f);

                        // Bass Sawtooth / Synthesizer wave
                        float noteBas = Notes[BassPattern[step]] * 0.5f; // Sub bass
                        // Sawtooth: the fractional part of frequency × time ramps from 0 to 1 and
                        // is mapped to -1..1. Halving the note drops the bass an octave, so 220 Hz
                        // becomes 110 Hz.
                        float phaseBas = (float)((noteBas * currentTime) % 1.0);
                        float sigBas = (2.0f * phaseBas - 1.0f);
                        float envBas = MathF.Pow(1.0f - stepFrac, 1.5f);

                        // Dynamic Laser Gun lasers (high chirp sounds)
                        float sigLaser = 0.0f;
                        // The timers change only once per frame, so within one buffer the chirp
                        // keeps a single frequency. Across frames it drops from 1500 Hz on a fresh
                        // shot (lFrac 0) toward 300 Hz while its amplitude fades.
                        if (muzzleFlashTimer > 0.0f)
                        {
                            float lFrac = 1.0f - (muzzleFlashTimer / 0.12f);
                            float chirpFreq = 1200.0f * (1.0f - lFrac) + 300.0f;
                            sigLaser = ((float)Math.Sin(2.0 * Math.PI * chirpFreq * currentTime) * (1.0f - lFrac)) * 0.3f;
                        }

                        // Dynamic Crash Explosions
                        float sigExp = 0.0f;
                        if (shakeTimer > 0.0f)
                        {
                            // This follows the laser's shape: eFrac runs from 0 to 1 over 0.35
                            // seconds and the tone slides from 1050 Hz to 150 Hz. A product of two
                            // fixed sinusoids adds a rough texture, and everything is scaled down
                            // by (1 - eFrac)^1.5.
                            float eFrac = 1.0f - (shakeTimer / 0.35f);
                            float expFreq = 900.0f * (1.0f - eFrac) + 150.0f;
                            float noise = (float)(Math.Sin(currentTime * 4000.0) * Math.Cos(currentTime * 6000.0));
                            sigExp = (((float)Math.Sin(2.0 * Math.PI * expFreq * currentTime) * 0.6f) + (noise * 0.4f)) * MathF.Pow(1.0f - eFrac, 1.5f) * 0.55f;
                        }

                        // Combined final mix
                        float mix = (sigMel * envMel * 0.35f) + (sigBas * envBas * 0.40f) + sigLaser + sigExp;
                        
                        // Apply the fade-in/out to the audio as well
                        mix *= overlayAlpha;
                        
                        // Clamping before scaling keeps samples within ±15000, inside the 16-bit
                        // range; a louder mix is flattened at the limits.
                        audioBuffer[i] = (short)(Math.Clamp(mix, -1.0f, 1.0f) * 15000.0f);
                    }
                    // fixed pins the managed array so its address stays valid while Raylib copies
                    // the samples.
                    fixed (short* pBuffer = audioBuffer)
                    {
                        Raylib.UpdateAudioStream(stream, pBuffer, audioBuffer.Length);
                    }
                }

                // ==========================================
                // CAMERA FOLLOWING THE SHIP
                // ==========================================
                Vector2 shipPos2D = GetShipPositionAtTime(demoTimer);
                float shipX = shipPos2D.X;
                float shipY = shipPos2D.Y; 

                // Accumulate cruising Z smoothly after the camera stops
                if (demoTimer >= CameraStopTime)
                {
                    // After 105 seconds the ship's Z recedes at 2.5 × travelSpeed = 62.5 units per
                    // second. Before that it stays at 0, where rings are tested against it.
                    skyZOffset -= travelSpeed * 2.5f * dt;
                }

                Vector3 shipPos = new Vector3(shipX, shipY, skyZOffset);

                if (demoTimer < CameraStopTime)
                {
                    // Smoothed camera tracking of the ship
                    float camTargetX = shipX * 0.6f; 
                    // The camera follows 60% of the ship's sideways motion and sits 3 units above
                    // 70% of its height, so the ship drifts within the frame instead of staying
                    // centered.
                    float camTargetY = 3.0f + shipY * 0.7f; 
                    // Frame-rate-independent exponential smoothing: at 60 FPS (dt ≈ 0.0167)
                    // cameraLag ≈ 0.064, so the camera closes about 6% of the remaining gap each
                    // frame.
                    float cameraLag = 1.0f - MathF.Exp(-4.0f * dt); 
                    
                    camera.Position.X += (camTargetX - camera.Position.X) * cameraLag;
                    camera.Position.Y += (camTargetY - camera.Position.Y) * cameraLag;
                    // Setting target X to camera X keeps the view pointing straight down the -Z
                    // axis rather than turning toward the ship.
                    camera.Target.X = camera.Position.X; // exact vertical viewport locked
                    // Target Y eases toward half a unit below the ship at the same rate.
                    camera.Target.Y += ((shipY - 0.5f) - camera.Target.Y) * cameraLag; // Tether-locked tether tracking
                }

                // ==========================================
                // CYCLING CITY AND TRAFFIC
                // ==========================================
                for (int i = 0; i < 80; i++) {
                    // Buildings move toward the camera at travelSpeed. Once past Z = 20 they jump
                    // 600 units back to the far end of the row, but only before
                    // CityAndCarsEndTime.
                    buildings[i].Position.Z += travelSpeed * dt;
                    if (demoTimer < CityAndCarsEndTime && buildings[i].Position.Z > 20.0f) {
                        buildings[i].Position.Z -= 600.0f; 
                    }
                }

                for (int i = 0; i < 20; i++)
                {
                    // dirMul is -1 for receding cars, so distZ below is positive when car j is
                    // ahead of car i in its direction of travel.
                    float dirMul = cars[i].IsHeadingForward ? -1.0f : 1.0f; 
                    float adjustedSpeed = cars[i].Speed;
                    for (int j = 0; j < 20; j++) {
                        if (i != j && cars[i].LaneIndex == cars[j].LaneIndex) {
                            float distZ = (cars[j].Position.Z - cars[i].Position.Z) * dirMul;
                            if (distZ > 0.0f && distZ < 12.0f) {
                                // A car within 12 units behind another in its lane takes the
                                // slower of the two speeds for this frame.
                                adjustedSpeed = MathF.Min(adjustedSpeed, cars[j].Speed); 
                            }
                        }
                    }
                    // Net motion is world motion plus the car's own. A receding car at 35 moves 25
                    // - 35 = -10 per second, and an oncoming car at 20 moves 25 + 20 = 45 toward
                    // the camera.
                    cars[i].Position.Z += (travelSpeed + adjustedSpeed * dirMul) * dt;

                    if (demoTimer < CityAndCarsEndTime) {
                        // Cars wrap within a 250-unit band from -230 to 20, in both directions,
                        // until CityAndCarsEndTime.
                        if (cars[i].Position.Z > 20.0f) {
                            cars[i].Position.Z -= 250.0f;
                        } else if (cars[i].Position.Z < -230.0f) {
                            cars[i].Position.Z += 250.0f;
                        }
                    }
                }

                // ==========================================
                // RING PASSES
                // ==========================================
                bool ringsActive = false;
                for (int i = 0; i < 4; i++)
                {
                    // Rings keep moving every frame even while inactive, so their relocation check
                    // below still runs.
                    neonRings[i].Position.Z += travelSpeed * dt;

                    if (neonRings[i].IsActive)
                    {
                        // ringsActive is read before this frame's deactivation, so the end of the
                        // rings is only noticed on the following frame.
                        ringsActive = true;
                    }

                    // Trigger when the ring passes the ship's Z range between -0.5 and 1.0
                    if (neonRings[i].IsActive && neonRings[i].Position.Z > -0.5f && neonRings[i].Position.Z < 1.0f)
                    {
                        // The ship sits at Z = 0 until CameraStopTime, so a ring between -0.5 and
                        // 1.0 counts as passed. At 25 units per second it stays in that 1.5-unit
                        // window for about 0.06 seconds, several frames at 60 FPS; deactivating it
                        // keeps the burst to once per pass.
                        neonRings[i].IsActive = false;
                        shakeTimer = 0.35f;

                        // Explode particles in the ring's color
                        int pSpawned = 0;
                        int particlesToSpawn = 24;
                        for (int j = 0; j < MaxExplosionParticles && pSpawned < particlesToSpawn; j++)
                        {
                            if (particles[j].Lifetime <= 0.0f)
                            {
                                pSpawned++;
                                // pSpawned is incremented first, so the 24 angles run evenly from
                                // 1/24 of a turn to a full turn. Each particle starts on the inner
                                // radius, flies outward at 12 units per second and drifts away
                                // from the camera at 12.5.
                                float ang = (float)pSpawned / particlesToSpawn * 2.0f * MathF.PI;
                                particles[j] = new Particle {
                                    Position = neonRings[i].Position + new Vector3(MathF.Cos(ang) * RingInnerRadius, MathF.Sin(ang) * RingInnerRadius, 0.0f),
                                    Velocity = new Vector3(MathF.Cos(ang) * 12.0f, MathF.Sin(ang) * 12.0f, -travelSpeed * 0.5f),
                                    Color = neonRings[i].Color,
                                    Lifetime = 0.6f,
                                    MaxLifetime = 0.6f
                                };
                            }
                        }
                    }
                    
                    // When past the camera, relocate to where the ship will be when the ring arrives
                    if (neonRings[i].Position.Z > 15.0f)
                    {
                        // Before 29 seconds, a ring past Z = 15 goes back 4 × 60 = 240 units and
                        // is reactivated. After that it stays inactive, which is what lets
                        // ringsActive finally become false.
                        if (demoTimer < 29.0f)
                        {
                            neonRings[i].Position.Z -= (4.0f * ringSpacing);
                            neonRings[i].IsActive = true;
                            
                            // The time to reach Z = 0 is -Z / travelSpeed. A ring wrapped from
                            // 15.2 to -224.8 arrives 8.99 seconds later, so it is placed where the
                            // ship will be at that moment.
                            Vector2 nextPos = GetShipPositionAtTime(demoTimer + (0.0f - neonRings[i].Position.Z) / travelSpeed);
                            neonRings[i].Position.X = nextPos.X;
                            neonRings[i].Position.Y = nextPos.Y;
                            // A relocated ring takes the color of the next index, so ring 3
                            // becomes magenta.
                            neonRings[i].Color = ringColors[(i + 1) % ringColors.Length]; 
                        }
                        else
                        {
                            neonRings[i].IsActive = false;
                        }
                    }
                }

                // ==========================================
                // CHASE AND COMBAT
                // ==========================================

                // The rings are over once none is active; the chase and combat are timed from then
                if (!ringsActive && arrivalTime < 0.0f && demoTimer > RingsStartTime)
                {
                    // Recorded once, on the first frame after 20 seconds in which no ring was
                    // active.
                    arrivalTime = demoTimer;
                }

                // Once arrivalTime is set, the chase with blue ships runs from 10 to 28 seconds
                // after it, and combat with red ships from just after 28 up to 48 seconds after
                // it.
                bool inChaseSection = arrivalTime > 0.0f && demoTimer >= (arrivalTime + 10.0f) && demoTimer <= (arrivalTime + 28.0f);
                bool inCombatSection = arrivalTime > 0.0f && demoTimer > (arrivalTime + 28.0f) && demoTimer <= (arrivalTime + 48.0f);

                if (inChaseSection)
                {
                    hostileEngagementTimer += dt;
                    // One blue enemy spawns every 1.5 seconds into the first free slot; the break
                    // after a spawn keeps it to one per interval.
                    if (hostileEngagementTimer > 1.5f)
                    {
                        hostileEngagementTimer = 0.0f;
                        // Spawn blue enemy bogeys from sky
                        for (int i = 0; i < 10; i++)
                        {
                            if (!enemies[i].IsActive)
                            {
                                // Spawn X alternates ±4 by slot and Y cycles 3.5, 4.5, 5.5, so the
                                // position depends on which slot was free.
                                float spawnX = (i % 2 == 0) ? -4.0f : 4.0f;
                                float spawnY = 3.5f + (i % 3) * 1.0f;
                                // Blue enemies approach at 22 + 25 = 47 units per second, crossing
                                // from -280 to the removal point at 20 in about 6.4 seconds.
                                enemies[i] = new EnemyShip {
                                    Position = new Vector3(spawnX, spawnY, -280.0f),
                                    Color = Color.SkyBlue,
                                    Speed = 22.0f,
                                    IsActive = true,
                                    IsRedHostile = false
                                };
                                break;
                            }
                        }
                    }
                }

                if (inCombatSection)
                {
                    hostileEngagementTimer += dt;
                    if (hostileEngagementTimer > 1.2f)
                    {
                        hostileEngagementTimer = 0.0f;
                        // Spawn RED hostile pursuing ships
                        for (int i = 0; i < 10; i++)
                        {
                            if (!enemies[i].IsActive)
                            {
                                float spawnX = (i % 2 == 0) ? -3.0f : 3.0f;
                                float spawnY = 4.0f;
                                // Red enemies approach at 28 + 25 = 53 units per second, taking
                                // about 5.7 seconds from spawn to removal.
                                enemies[i] = new EnemyShip {
                                    Position = new Vector3(spawnX, spawnY, -280.0f),
                                    Color = Color.Red,
                                    Speed = 28.0f,      // Faster closing in for combat
                                    IsActive = true,
                                    IsRedHostile = true // Combat villains fire back!
                                };
                                break;
                            }
                        }
                    }

                    // Triggered Laser Fire (only when red enemy is close in front of ship at Z=-10..-100)
                    shipShootCooldown += dt;
                    // The cooldown keeps counting while no target exists and is reset only when a
                    // shot is fired. Once 0.7 seconds have passed, the ship fires as soon as a red
                    // enemy enters range.
                    if (shipShootCooldown > 0.7f)
                    {
                        int targetIdx = -1;
                        // -300 is below the -100 limit, so any enemy in range replaces it; the
                        // largest Z, meaning the enemy nearest the ship, wins.
                        float closestZ = -300.0f;
                        for (int i = 0; i < 10; i++)
                        {
                            if (enemies[i].IsActive && enemies[i].IsRedHostile && enemies[i].Position.Z < -10.0f && enemies[i].Position.Z > -100.0f)
                            {
                                if (enemies[i].Position.Z > closestZ)
                                {
                                    closestZ = enemies[i].Position.Z;
                                    targetIdx = i;
                                }
                            }
                        }

                        if (targetIdx >= 0)
                        {
                            shipShootCooldown = 0.0f;
                            for (int i = 0; i < MaxLasers; i++)
                            {
                                if (!lasers[i].IsActive)
                                {
                                    // The shot aims from the ship at the chosen enemy's position
                                    // at firing time and travels at 170 units per second.
                                    Vector3 fireDir = Vector3.Normalize(enemies[targetIdx].Position - shipPos);
                                    lasers[i] = new Laser {
                                        Position = shipPos + new Vector3(0, -0.1f, -2.0f),
                                        Velocity = fireDir * 170.0f,
                                        Color = Color.Red,
                                        IsEnemy = false,
                                        IsActive = true
                                    };
                                    // Restarts the 0.12-second muzzle flash, which the synthesizer
                                    // turns into the laser chirp.
                                    muzzleFlashTimer = 0.12f;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Update baddies
                for (int i = 0; i < 10; i++)
                {
                    if (enemies[i].IsActive)
                    {
                        // Enemies move along +Z only, at world speed plus their own; their X and Y
                        // stay as spawned.
                        enemies[i].Position.Z += (travelSpeed + enemies[i].Speed) * dt;

                        // Closer hostile enemies fire back at camera zooms
                        if (enemies[i].IsRedHostile && enemies[i].Position.Z > -180.0f && enemies[i].Position.Z < -160.0f && (int)(demoTimer * 10) % 7 == 0)
                        {
                            // A red enemy may fire only between Z -180 and -160, about 0.38
                            // seconds at 53 units per second. It also needs (int)(demoTimer × 10)
                            // % 7 to be 0, which holds for 0.1 seconds out of every 0.7, and it
                            // can fire one laser in each such frame.
                            for (int j = 0; j < MaxLasers; j++)
                            {
                                if (!lasers[j].IsActive)
                                {
                                    // Enemy shots aim 3.5 units to the right of the ship.
                                    Vector3 targetPos = shipPos + new Vector3(3.5f, 0.0f, 0.0f); 
                                    Vector3 fireDir = Vector3.Normalize(targetPos - enemies[i].Position);
                                    lasers[j] = new Laser {
                                        Position = enemies[i].Position + new Vector3(0, 0, 1.5f),
                                        Velocity = fireDir * 110.0f,
                                        Color = Color.Red,
                                        IsEnemy = true,
                                        IsActive = true
                                    };
                                    break;
                                }  
                            }
                        }

                        // Prune out of frame baddies
                        if (enemies[i].Position.Z > 20.0f)
                        {
                            // Deactivating the slot frees it for the next spawn.
                            enemies[i].IsActive = false;
                        }
                    }
                }

                // Update projectiles
                for (int i = 0; i < MaxLasers; i++)
                {
                    if (lasers[i].IsActive)
                    {
                        lasers[i].Position += lasers[i].Velocity * dt;

                        // Lasers are dropped outside the Z band from -350 to 30; enemy shots are
                        // never tested for hits.
                        if (lasers[i].Position.Z < -350.0f || lasers[i].Position.Z > 30.0f)
                        {
                            lasers[i].IsActive = false;
                        }
                        else if (!lasers[i].IsEnemy)
                        {
                            for (int j = 0; j < 10; j++)
                            {
                                // Only red enemies can be hit. A hit needs the laser within 3.5
                                // units of the enemy's center, and the laser is spent on the first
                                // hit.
                                if (enemies[j].IsActive && enemies[j].IsRedHostile && Vector3.Distance(lasers[i].Position, enemies[j].Position) < 3.5f)
                                {
                                    enemies[j].IsActive = false;
                                    lasers[i].IsActive = false;
                                    // Setting the same timer as the ring burst also triggers the
                                    // explosion sound.
                                    shakeTimer = 0.35f; 

                                    int pSpawned = 0;
                                    for (int k = 0; k < MaxExplosionParticles && pSpawned < 20; k++)
                                    {
                                        if (particles[k].Lifetime <= 0.0f)
                                        {
                                            pSpawned++;
                                            // 20 particles spread evenly in angle, all starting at
                                            // the enemy's center and fading out over 0.5 seconds.
                                            float ang = (float)pSpawned / 20.0f * 2.0f * MathF.PI;
                                            particles[k] = new Particle {
                                                Position = enemies[j].Position,
                                                Velocity = new Vector3(MathF.Cos(ang) * 10.0f, MathF.Sin(ang) * 10.0f, -travelSpeed * 0.5f),
                                                Color = Color.Red,
                                                Lifetime = 0.5f,
                                                MaxLifetime = 0.5f
                                            };
                                        }
                                    }
                                    // Stops checking further enemies once this laser has been
                                    // used.
                                    break;
                                }
                            }
                        }
                    }
                }

                // Update explosion debris lifetime
                for (int i = 0; i < MaxExplosionParticles; i++) {
                    if (particles[i].Lifetime > 0.0f) {
                        // Particles move in straight lines, plus a downward pull of 12 units per
                        // second squared on Y.
                        particles[i].Lifetime -= dt;
                        particles[i].Position += particles[i].Velocity * dt;
                        particles[i].Velocity.Y -= 12.0f * dt; 
                    }
                }

                // ==========================================
                // RENDERING
                // ==========================================
                Raylib.BeginDrawing();
                // The sun slats below reuse this dark blue, so they read as gaps showing the sky.
                Raylib.ClearBackground(new Color(5, 5, 30, 255));

                // Background setting sun locked to horizon
                Vector2 sunScreenPos = Raylib.GetWorldToScreen(new Vector3(camera.Position.X, 10.0f, camera.Position.Z - 500.0f), camera);
                sunScreenPos.X = screenW / 2.0f;
                // The sun's radius is 14% of the render height.
                float sunRadius = screenH * 0.14f;
                Raylib.DrawCircleV(sunScreenPos, sunRadius, Color.Gold);
                Raylib.DrawCircleV(sunScreenPos, sunRadius * 0.85f, Color.Orange);

                // PS1 horizontal slats on Sun disc
                for (float posY = -sunRadius; posY < sunRadius; posY += sunRadius * 0.12f) {
                    float drawY = sunScreenPos.Y + posY;
                    // Slats 0.05 radius tall at 0.12-radius steps are drawn only from just above
                    // the center down to the bottom edge, across the full disc width.
                    if (drawY > sunScreenPos.Y - sunRadius * 0.1f && drawY < sunScreenPos.Y + sunRadius) {
                        Raylib.DrawRectangle((int)(sunScreenPos.X - sunRadius), (int)drawY, (int)(sunRadius * 2.0f), (int)(sunRadius * 0.05f), new Color(5, 5, 30, 255));
                    }
                }

                Raylib.BeginMode3D(camera);

                // Sweeping horizontal star background parallax
                for (int i = 0; i < 200; i++) {
                    // Each star's phase is offset by its index, and its alpha ranges from 0.2 to
                    // 1.0.
                    float shimmer = (MathF.Sin(demoTimer * 4.0f + i) + 1.0f) / 2.0f;
                    Raylib.DrawSphere(stars[i], 0.25f, Raylib.ColorAlpha(Color.White, (shimmer * 0.8f) + 0.2f));
                }

                // Ground plane and road
                Raylib.DrawPlane(new Vector3(0,0,-50), new Vector2(200,200), new Color(10, 6, 24, 255));
                // roadDash cycles from 0 to 10 every 0.4 seconds. Dashes repeat every 10 units, so
                // shifting them by this amount makes them seem to scroll without end.
                float roadDash = ((demoTimer * travelSpeed) % 10.0f);
                Raylib.DrawLine3D(new Vector3(-7.5f, 0.08f, -250.0f), new Vector3(-7.5f, 0.08f, 20.0f), Color.Magenta);
                Raylib.DrawLine3D(new Vector3(7.5f, 0.08f, -250.0f), new Vector3(7.5f, 0.08f, 20.0f), Color.Magenta);
                Raylib.DrawLine3D(new Vector3(0.0f, 0.08f, -250.0f), new Vector3(0.0f, 0.08f, 20.0f), Color.RayWhite); 

                for (float dz = -250.0f; dz < 20.0f; dz += 10.0f)
                {
                    float actualZ = dz + roadDash;
                    Raylib.DrawLine3D(new Vector3(-3.5f, 0.08f, actualZ), new Vector3(-3.5f, 0.08f, actualZ + 5.0f), Color.Yellow);
                    Raylib.DrawLine3D(new Vector3(3.5f, 0.08f, actualZ), new Vector3(3.5f, 0.08f, actualZ + 5.0f), Color.Yellow);
                    
                    // These cross lines beside the road scroll with the dashes and form a moving
                    // grid together with the fixed lengthwise lines below.
                    Raylib.DrawLine3D(new Vector3(-100.0f, 0.05f, actualZ), new Vector3(-7.5f, 0.05f, actualZ), Color.DarkPurple);
                    Raylib.DrawLine3D(new Vector3(7.5f, 0.05f, actualZ), new Vector3(100.0f, 0.05f, actualZ), Color.DarkPurple);
                }

                for (float x = -100.0f; x <= 100.0f; x += 12.0f)
                {
                    // Lengthwise grid lines within 8 units of the center are skipped so they don't
                    // cross the road.
                    if (x < -8.0f || x > 8.0f)
                        Raylib.DrawLine3D(new Vector3(x, 0.05f, -250.0f), new Vector3(x, 0.05f, 20.0f), Color.DarkPurple);
                }

                // Buildings
                for (int i = 0; i < 80; i++) {
                    Building b = buildings[i];
                    // Only buildings between Z -300 and 25 are drawn.
                    if (b.Position.Z > -300.0f && b.Position.Z < 25.0f) {
                        Raylib.DrawCube(b.Position, b.Size.X, b.Size.Y, b.Size.Z, b.FillColor);
                        Raylib.DrawCubeWires(b.Position, b.Size.X, b.Size.Y, b.Size.Z, b.WireColor);

                        // Windows sit every 1.8 units, starting at r = 1 so none is at ground
                        // level, in floor(6 / 1.5) = 4 columns 1.2 apart. A 23-unit building gives
                        // numRows 12, of which rows 1 to 11 are drawn.
                        int numRows = (int)(b.Size.Y / 1.8f);
                        int numCols = (int)(b.Size.Z / 1.5f);
                        // Windows go on the face toward the road: right-side buildings use their
                        // left face and vice versa, 0.05 units outside it.
                        float winX = b.Position.X > 0.0f ? b.Position.X - b.Size.X / 2.0f - 0.05f : b.Position.X + b.Size.X / 2.0f + 0.05f;
                        int winIdx = 0;
                        for (int r = 1; r < numRows; r++) {
                            float winY = b.Position.Y - b.Size.Y / 2.0f + r * 1.8f;
                            for (int cidx = 0; cidx < numCols; cidx++)
                            {
                                float winZ = b.Position.Z - b.Size.Z / 2.5f + cidx * 1.2f;
                                Color wColor = b.WindowColors[winIdx % b.WindowColors.Length];
                                winIdx++;
                                // Black entries are not drawn; the check looks at RGB only and
                                // ignores alpha.
                                if (wColor.R != 0 || wColor.G != 0 || wColor.B != 0)
                                {
                                    Raylib.DrawCube(new Vector3(winX, winY, winZ), 0.1f, 0.5f, 0.5f, wColor);
                                }
                            }
                        }

                        if (b.HasSign) {
                            // Signs blink between full and 0.2 alpha, with the phase offset by
                            // index so they don't flash together.
                            float flash = MathF.Sin(demoTimer * 8.0f + i) > 0.0f ? 1.0f : 0.2f;
                            Color signGlowCol = Raylib.ColorAlpha(b.SignColor, flash);
                            Vector3 signPos = new Vector3(b.Position.X, b.Position.Y + b.Size.Y / 2.0f + 0.8f, b.Position.Z);
                            Raylib.DrawCube(signPos, b.Size.X * 0.8f, 0.8f, 0.4f, signGlowCol);
                            Raylib.DrawCubeWires(signPos, b.Size.X * 0.8f, 0.8f, 0.4f, Color.White);
                        }
                    }
                }

                // Cars
                for (int i = 0; i < 20; i++) {
                    if (cars[i].Position.Z > -300.0f && cars[i].Position.Z < 25.0f) {
                        // Receding traffic is white and oncoming traffic red.
                        Color carCol = cars[i].IsHeadingForward ? Color.RayWhite : Color.Red; 
                        Raylib.DrawCube(cars[i].Position, 0.8f, 0.4f, 2.2f, carCol);
                        Raylib.DrawSphere(cars[i].Position, 0.5f, carCol);
                    }
                }

                // Rings
                for (int i = 0; i < 4; i++) {
                    if (neonRings[i].IsActive && neonRings[i].Position.Z > -350.0f) {
                        // Rings fade in between Z -350 and -200; at -275, for example, alpha is
                        // 0.5.
                        float alpha = Math.Clamp((neonRings[i].Position.Z + 350.0f) / 150.0f, 0.0f, 1.0f);
                        DrawNeonRing3D(neonRings[i].Position, neonRings[i].Color, alpha);
                    }
                }

                // Enemy ships (blue in the chase, red in combat)
                for (int i = 0; i < 10; i++) {
                    if (enemies[i].IsActive) {
                        Vector3 ePos = enemies[i].Position;
                        Color armorCol = enemies[i].Color;
                        // Red enemies get a dark red hull and blue ones a dark violet; detailCol
                        // is the armor color forced fully opaque.
                        Color hullCol = enemies[i].IsRedHostile ? new Color(40, 5, 10, 255) : new Color(20, 15, 35, 255); 
                        Color detailCol = new Color(armorCol.R, armorCol.G, armorCol.B, (byte)255); 

                        Vector3 fuse = new Vector3(1.2f, 0.5f, 2.8f);
                        Raylib.DrawCube(ePos, fuse.X, fuse.Y, fuse.Z, hullCol);
                        Raylib.DrawCubeWires(ePos, fuse.X, fuse.Y, fuse.Z, detailCol);

                        Vector3 cockpit = ePos + new Vector3(0, 0.35f, 0.3f);
                        Raylib.DrawCube(cockpit, 0.7f, 0.35f, 1.2f, detailCol);
                        Raylib.DrawCubeWires(cockpit, 0.7f, 0.35f, 1.2f, Color.White);

                        Vector3 eWingSize = new Vector3(1.6f, 0.12f, 1.4f);
                        Vector3 eLeftWing = ePos + new Vector3(-1.3f, -0.05f, -0.2f);
                        Vector3 eRightWing = ePos + new Vector3(1.3f, -0.05f, -0.2f);
                        Raylib.DrawCube(eLeftWing, eWingSize.X, eWingSize.Y, eWingSize.Z, hullCol);
                        Raylib.DrawCubeWires(eLeftWing, eWingSize.X, eWingSize.Y, eWingSize.Z, detailCol);
                        Raylib.DrawCube(eRightWing, eWingSize.X, eWingSize.Y, eWingSize.Z, hullCol);
                        Raylib.DrawCubeWires(eRightWing, eWingSize.X, eWingSize.Y, eWingSize.Z, detailCol);

                        Raylib.DrawSphere(ePos + new Vector3(0.0f, 0.0f, 1.4f), 0.35f, detailCol);
                        Raylib.DrawSphere(ePos + new Vector3(0.0f, 0.0f, 1.4f), 0.15f, Color.White);
                    }
                }

                // Lasers
                for (int i = 0; i < MaxLasers; i++) {
                    if (lasers[i].IsActive) {
                        Vector3 headPos = lasers[i].Position;
                        // The beam trails 3.5 units behind its head along the direction of travel.
                        Vector3 tailPos = headPos - Vector3.Normalize(lasers[i].Velocity) * 3.5f;
                        Raylib.DrawCylinderEx(headPos, tailPos, 0.18f, 0.18f, 6, lasers[i].Color);
                        Raylib.DrawSphere(headPos, 0.25f, Color.White);
                    }
                }

                // Explosion particles
                for (int i = 0; i < MaxExplosionParticles; i++) {
                    if (particles[i].Lifetime > 0.0f) {
                        float frac = particles[i].Lifetime / particles[i].MaxLifetime;
                        // As frac goes from 1 to 0, size grows from 1 to 3^1.5 ≈ 5.2 times, and
                        // alpha drops as frac^1.5.
                        float scale = MathF.Pow(1.0f + (1.0f - frac) * 2.0f, 1.5f); 
                        Color fade = Raylib.ColorAlpha(particles[i].Color, MathF.Pow(frac, 1.5f));
                        Raylib.DrawCube(particles[i].Position, 0.15f * scale, 0.15f * scale, 0.15f * scale, fade);
                        Raylib.DrawCube(particles[i].Position, 0.06f * scale, 0.06f * scale, 0.06f * scale, Color.RayWhite);
                    }
                }

                // Player ship
                Color shipPlate = new Color(190, 195, 205, 255);
                Color shipBorder = new Color(240, 245, 255, 255);

                Vector3 shipCab = new Vector3(1.2f, 0.6f, 3.5f);
                // The ship is drawn last in the 3D pass, at shipPos taken from the path formula.
                Raylib.DrawCube(shipPos, shipCab.X, shipCab.Y, shipCab.Z, shipPlate);
                Raylib.DrawCubeWires(shipPos, shipCab.X, shipCab.Y, shipCab.Z, shipBorder);

                Vector3 shipHood = shipPos + new Vector3(0.0f, 0.4f, -0.4f);
                Vector3 hoodSize = new Vector3(0.7f, 0.4f, 1.4f);
                Color hoodCol = new Color(220, 225, 235, 255);
                Raylib.DrawCube(shipHood, hoodSize.X, hoodSize.Y, hoodSize.Z, hoodCol);
                Raylib.DrawCubeWires(shipHood, hoodSize.X, hoodSize.Y, hoodSize.Z, Color.White);

                Vector3 shipLeftWing = shipPos + new Vector3(-1.8f, -0.1f, 0.2f);
                Vector3 shipRightWing = shipPos + new Vector3(1.8f, -0.1f, 0.2f);
                Vector3 wingSize = new Vector3(2.4f, 0.15f, 1.8f);
                Raylib.DrawCube(shipLeftWing, wingSize.X, wingSize.Y, wingSize.Z, shipPlate);
                Raylib.DrawCubeWires(shipLeftWing, wingSize.X, wingSize.Y, wingSize.Z, shipBorder);
                Raylib.DrawCube(shipRightWing, wingSize.X, wingSize.Y, wingSize.Z, shipPlate);
                Raylib.DrawCubeWires(shipRightWing, wingSize.X, wingSize.Y, wingSize.Z, shipBorder);

                // The engine glow switches between yellow and red on a fast sine of demoTimer.
                Color glowCol = (MathF.Sin(demoTimer * 30.0f) + 1.0f) / 2.0f > 0.4f ? Color.Yellow : Color.Red;
                Vector3[] wingTipOffsets = { new Vector3(-0.4f, 0.0f, 1.75f), new Vector3(0.4f, 0.0f, 1.75f) };
                foreach (Vector3 offset in wingTipOffsets)
                {
                    Vector3 engineBlockPos = shipPos + offset;
                    Raylib.DrawCube(engineBlockPos, 0.6f, 0.6f, 0.5f, new Color(15, 15, 20, 255));
                    Raylib.DrawCubeWires(engineBlockPos, 0.6f, 0.6f, 0.5f, Color.DarkGray);
                    
                    Vector3 engineLight = engineBlockPos + new Vector3(0.0f, 0.0f, 0.35f);
                    Raylib.DrawSphere(engineLight, 0.25f, glowCol);
                    Raylib.DrawSphere(engineLight + new Vector3(0.0f, 0.0f, 0.15f), 0.15f, Color.Yellow);
                }

                Raylib.EndMode3D();

                // ==========================================
                // HUD
                // ==========================================
                Raylib.DrawText("Neon City Blocks", 30, 30, 36, Color.Magenta);
                Raylib.DrawText("by DRAMEVEX", 30, 70, 24, Color.RayWhite);
                Raylib.DrawText("[F11] Fullscreen  |  [ESC] Exit", 30, 105, 18, Color.SkyBlue);

                // 3-second Fade-in/out black overlay render
                if (overlayAlpha < 1.0f)
                {
                    // Drawn last, so it darkens everything including the HUD; blackAlpha is the
                    // complement of overlayAlpha.
                    float blackAlpha = 1.0f - overlayAlpha;
                    Raylib.DrawRectangle(0, 0, screenW, screenH, Raylib.ColorAlpha(Color.Black, blackAlpha));
                }

                Raylib.EndDrawing();
            }

            // The stream is unloaded before the audio device is closed, and the window is closed
            // last.
            Raylib.UnloadAudioStream(stream);
            Raylib.CloseAudioDevice();
            Raylib.CloseWindow();
        }
    }
}
