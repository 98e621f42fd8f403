// Stand-in for the Unity engine's Animator (not Unity itself): parameters kept by
// Animator.StringToHash id, triggers read back as bools, and the state machine behaviours of the
// controller told when Play moves it into another state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        private readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        private AnimatorStateInfo current;

        /// <summary>FNV-1a, so an id is the same in every run.</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char ch in name) hash = (hash ^ ch) * 16777619;
                return (int)hash;
            }
        }

        public void SetBool(int id, bool value) { parameters[id] = value; }
        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetInteger(int id, int value) { parameters[id] = value; }
        public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
        public void SetFloat(int id, float value) { parameters[id] = value; }
        public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
        /// <summary>
        /// In Unity a transition that fires consumes the trigger. Here it stays true until
        /// ResetTrigger.
        /// </summary>
        public void SetTrigger(int id) { parameters[id] = true; }
        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void ResetTrigger(int id) { parameters[id] = false; }
        public void ResetTrigger(string name) { ResetTrigger(StringToHash(name)); }

        public bool GetBool(int id) { return parameters.TryGetValue(id, out object v) && (bool)v; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public int GetInteger(int id) { return parameters.TryGetValue(id, out object v) ? (int)v : 0; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public float GetFloat(int id) { return parameters.TryGetValue(id, out object v) ? (float)v : 0f; }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }

        /// <summary>The controller's behaviour of that type, made on first use.</summary>
        public T GetBehaviour<T>() where T : StateMachineBehaviour, new()
        {
            // Unity returns null when the controller has no behaviour of that type. This stub
            // makes and keeps one instead.
            T found = behaviours.OfType<T>().FirstOrDefault();
            if (found == null) { found = new T(); behaviours.Add(found); }
            return found;
        }

        /// <summary>
        /// Unity applies Play at the next animator update and calls OnStateEnter then. Here the
        /// exit and enter callbacks run at once, always with layer 0.
        /// </summary>
        public void Play(string stateName)
        {
            if (current.shortNameHash != 0)
                foreach (StateMachineBehaviour b in behaviours.ToList()) b.OnStateExit(this, current, 0);
            current = new AnimatorStateInfo { shortNameHash = StringToHash(stateName) };
            foreach (StateMachineBehaviour b in behaviours.ToList()) b.OnStateEnter(this, current, 0);
        }
    }

    public struct AnimatorStateInfo
    {
        public int shortNameHash;
        public bool IsName(string name) { return shortNameHash == Animator.StringToHash(name); }
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
