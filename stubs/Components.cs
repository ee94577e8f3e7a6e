// Stand-in for the game engine's components and physics, not the engine itself: plain data and
// the few workings that the scripts in src/ rest on, written from their callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World, Self }

    // No hierarchy maths: a parent only keeps its children for activation and loads.
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = localEulerAngles };
            set => localEulerAngles = value.eulerAngles;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Rotate(Vector3 eulerAngles, Space relativeTo) => localEulerAngles += eulerAngles;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    // A plain orthographic view along +z: an 800 x 600 screen spans x -8..8 and y -6..6 around the camera.
    public class Camera : Component
    {
        const float pixelsPerUnit = 50f;

        public Vector3 ScreenToWorldPoint(Vector3 screen) =>
            transform.position + new Vector3((screen.x - 400) / pixelsPerUnit, (screen.y - 300) / pixelsPerUnit, screen.z);

        public Ray ScreenPointToRay(Vector3 screen) =>
            new Ray { origin = ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0)), direction = new Vector3(0, 0, 1) };
    }

    public class Collider : Component
    {
    }

    public static class Physics
    {
        // The pairs that collide no more.
        public static readonly List<Collider[]> ignored = new List<Collider[]>();

        public static void IgnoreCollision(Collider collider1, Collider collider2) => ignored.Add(new[] { collider1, collider2 });

        // Hits the nearest collider on the ray, each taken as a sphere as wide as its object's scale.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float nearest = maxDistance;
            foreach (Collider collider in Engine.Live().OfType<Collider>())
            {
                float radius = collider.transform.localScale.x / 2;
                Vector3 toCentre = collider.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float offSquared = Vector3.Dot(toCentre, toCentre) - along * along;
                if (offSquared > radius * radius)
                {
                    continue;
                }
                float half = (float)Math.Sqrt(radius * radius - offSquared);
                float distance = along - half >= 0 ? along - half : along + half;
                if (distance >= 0 && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.point = ray.origin + ray.direction * distance;
                }
            }
            return nearest < maxDistance;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class GUIText : Component
    {
        public string text;
        public Material material = new Material();
    }

    public class GUITexture : Component
    {
        public Color color;
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        // Every clip played, in order, as a player would have heard them.
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            isPlaying = true;
            PlayOneShot(clip);
        }

        public void Pause() => isPlaying = false;

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
            Console.WriteLine("Sound: " + clip?.name);
        }
    }
}
