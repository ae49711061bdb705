// Stand-in for the Unity engine's value types, assets, components and services that the game uses
// (Vector3, Color, Mathf, Random, Time, Debug, Application, Input, Sprite, AudioClip, TextAsset,
// ParticleSystem, SpriteRenderer, Animator): only what the game calls.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Random
    {
        private static readonly System.Random Generator = new System.Random();

        /// <summary>
        /// A whole number from min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return Generator.Next(min, max);
        }

        /// <summary>
        /// Gives 0 up to but not including 1, whereas Unity's can also give 1.
        /// </summary>
        public static float value
        {
            get { return (float)Generator.NextDouble(); }
        }
    }

    /// <summary>
    /// These are plain fields that any code can set, whereas Unity's are read-only properties that
    /// the engine advances.
    /// </summary>
    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float fixedTime;
    }

    public static class Debug
    {
        /// <summary>
        /// Lines go to Engine._log, which tests read back, rather than to Unity's console.
        /// </summary>
        public static void Log(object message)
        {
            Engine._log.Add(message.ToString());
        }

        public static void LogError(object message)
        {
            Engine._log.Add("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Engine._log.Add("Exception: " + exception);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static string persistentDataPath;

        /// <summary>
        /// Set by a test to stand for a device without network; null reads the machine's real state.
        /// </summary>
        public static NetworkReachability? SimulatedReachability;

        public static NetworkReachability internetReachability
        {
            get
            {
                return SimulatedReachability ?? (NetworkInterface.GetIsNetworkAvailable()
                    ? NetworkReachability.ReachableViaLocalAreaNetwork
                    : NetworkReachability.NotReachable);
            }
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return _keysDown.Contains(key);
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class ParticleSystem : Component
    {
        public float playbackSpeed = 1f;
        public Color startColor = new Color(1f, 1f, 1f);
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Animator : Component
    {
        private static readonly Dictionary<int, string> Names = new Dictionary<int, string>();

        public static int StringToHash(string name)
        {
            int hash = StringComparer.Ordinal.GetHashCode(name);
            Names[hash] = name;
            return hash;
        }

        /// <summary>
        /// Only logs the name that StringToHash recorded for the id, whereas Unity's drives the
        /// animation state machine; the id here is .NET's ordinal string hash, not Unity's.
        /// </summary>
        public void SetTrigger(int id)
        {
            Debug.Log("Animator: trigger " + Names[id]);
        }
    }
}
