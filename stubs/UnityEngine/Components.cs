// Stand-in for the Unity engine, not Unity's code: assets as blank placeholders, and the
// built-in components the game's scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object { }

    public class AudioClip : Object { }

    public class AnimationClip : Object { }

    public class Font : Object { }

    public class Camera : Component
    {
        public float orthographicSize = 39;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>
    /// The speaker's stand-in: a clip that plays is written to the console.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("♪ " + clip.name);
        }
    }

    /// <summary>
    /// Keeps the state it was told to play and its parameters.
    /// </summary>
    public class Animator : Component
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        public string playing { get; private set; }

        public void Play(string stateName)
        {
            playing = stateName;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        internal override Component CopyFor(GameObject owner)
        {
            Animator copy = (Animator)base.CopyFor(owner);
            copy.parameters = new Dictionary<string, object>(parameters);
            return copy;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Walks its transform straight toward the destination at its speed while not stopped.
    /// </summary>
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        bool hasPath;
        Vector3 target;
        bool stopped;

        public Vector3 destination
        {
            get { return hasPath ? target : transform.position; }
        }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasPath = true;
            return true;
        }

        public void Stop()
        {
            stopped = true;
        }

        public void Resume()
        {
            stopped = false;
        }

        internal void Move(float seconds)
        {
            if (hasPath && !stopped)
                transform.position = Vector3.MoveTowards(transform.position, target, speed * seconds);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public int fontSize = 14;
        public Font font;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Component { }
}
