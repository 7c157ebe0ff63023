// A small working replacement for Koreographer (SonicBloom.Koreo). What stands for the
// Koreography asset is the AudioSource whose music it follows and, per event id, the times in
// that music (seconds) at which the event falls, both set by the scene.
using System.Collections.Generic;
using UnityEngine;

namespace SonicBloom.Koreo
{
    public class KoreographyEvent
    {
    }

    public delegate void KoreographyEventCallback(KoreographyEvent koreoEvent);

    public class Koreographer : MonoBehaviour
    {
        public static Koreographer Instance;

        public AudioSource Music;
        public Dictionary<string, float[]> Events = new Dictionary<string, float[]>();

        readonly Dictionary<string, KoreographyEventCallback> Callbacks = new Dictionary<string, KoreographyEventCallback>();
        float LastTime = -1;

        private void Awake()
        {
            Instance = this;
        }

        public void RegisterForEvents(string _EventId, KoreographyEventCallback _Callback)
        {
            Callbacks.TryGetValue(_EventId, out KoreographyEventCallback old);
            Callbacks[_EventId] = old + _Callback;
        }

        // Fires every event the playing music has just passed
        private void Update()
        {
            if (!Music || !Music.enabled || !Music.isPlaying)
            {
                return;
            }
            if (Music.time < LastTime)
            {
                LastTime = -1;
            }
            foreach (KeyValuePair<string, float[]> track in Events)
            {
                foreach (float t in track.Value)
                {
                    if (t > LastTime && t <= Music.time && Callbacks.TryGetValue(track.Key, out KoreographyEventCallback callback))
                    {
                        callback(new KoreographyEvent());
                    }
                }
            }
            LastTime = Music.time;
        }
    }
}
