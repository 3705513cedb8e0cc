/*
 * Runs a colour-sequence game. All notes start hidden and are then revealed one by one after
 * timeToDelay, each with a narrator clip naming its colour. Bell taps arrive as OnSelectColor
 * events and are compared with currentColor. A match animates the note and queues
 * OnSelectCorrectNote, then either reveals the next note or, after the last one, reports
 * completion and stops listening. A mismatch queues OnSelectIncorrectNote, then after 0.5 s hides
 * everything and restarts from the first note.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Ingame;
using UnityEngine;

namespace Forestry.Scenes
{
    public class NotesController : MonoBehaviour
    {
        [Serializable]
        public class Note
        {
            public GameObject instance;
            public Color color;
            public string colorNarratorId;
        }
        public List<Note> notes;
        public float timeToDelay;

        /// <summary>
        /// Stays null until the first ShowNote call, so taps made before any note is due are
        /// ignored.
        /// </summary>
        Color? currentColor = null;

        int indexActivNote = 0;

        /// <summary>
        /// True during ResetDelay's half-second pause, and taps arriving in that time are dropped.
        /// </summary>
        bool reset;

        static Action<Note> hideNote = (Note x) => 
        {
            x.instance.SetActive(false);
        };

        void Start()
        {
            notes.ForEach(hideNote);

            // In autoplay, listening starts at once; otherwise it waits for OnGameBegine, plus 2 s
            // when the narrator is enabled.
            if(GlobalSettings.autoplay)
            {
                Singleton<GameEventManager>.Instance.AddListener<OnSelectColor>(OnSelectColorHandler, gameObject);
                StartCoroutine(ShowStartNote());
            }
            else
            {
                Singleton<GameEventManager>.Instance.AddListener<OnGameBegine>((OnGameBegine e) => 
                    {
                        Singleton<GameEventManager>.Instance.AddListener<OnSelectColor>(OnSelectColorHandler, gameObject);
                        if (Singleton<NarratorManager>.Instance.enableNarator) {
                            Singleton<TaskManager>.Instance.AddTask (2.0f, (task) => {
                                StartCoroutine (ShowStartNote ());
                            });
                        }
                        else 
                        {
                            StartCoroutine(ShowStartNote());
                        }
                    }, gameObject);
            }
        }
            
        IEnumerator ShowStartNote()
        {
            // Waits frame by frame so the first note does not appear over narration that is still
            // playing.
            while (NarratorManager.isPlaying)
            {
                yield return null;
            }

            StartCoroutine(ShowNote(0));
        }

        IEnumerator ShowNote(int index)
        {
            // The colour is set before the delay, so the expected colour already applies during
            // the timeToDelay wait.
            currentColor = notes[index].color;

            yield return new WaitForSeconds(timeToDelay);

            if(index < notes.Count)
            {
                notes[index].instance.SetActive(true);

                // If another clip is playing, the note appears without its colour being spoken.
                if (!NarratorManager.isPlaying)
                {
                    Singleton<NarratorManager>.Instance.PlayNarratorWithId(notes[index].colorNarratorId);
                }
            }
        }

        IEnumerator ResetDelay()
        {
            reset = true;
            yield return new WaitForSeconds(0.5f);
            reset = false;
            notes.ForEach(hideNote);
            StartCoroutine(ShowNote(0));
        }

        void OnSelectColorHandler(OnSelectColor e)
        {
            if (currentColor == null || reset)
                return;

            if (e.color == currentColor)
            {
                Debug.Log("Action Note");

                // Example: with three notes, the first match moves the index 0→1, animates
                // notes[0] and shows note 1; the third match reaches 3, which equals Count.
                indexActivNote++;

                // The note just matched animates, also when an earlier note has the same colour.
                notes[indexActivNote - 1].instance.GetComponent<Animator>().SetTrigger("Action");

                Singleton<GameEventManager>.Instance.QueueEvent(new OnSelectCorrectNote());

                if (indexActivNote == notes.Count)
                {
                    Singleton<LevelController>.Instance.IncrimentComplete();
                    // Removing the listener means later bell taps no longer reach this controller.
                    Singleton<GameEventManager>.Instance.RemoveListener<OnSelectColor>(gameObject);
                }
                else
                {
                    StartCoroutine(ShowNote(indexActivNote));
                }
            }
            else
            {
                Singleton<GameEventManager>.Instance.QueueEvent(new OnSelectIncorrectNote());
                // The index goes back to zero at once, while currentColor keeps its old value
                // until ResetDelay calls ShowNote(0).
                indexActivNote = 0;
                // A note still waiting for its delay is not shown after the reset.
                StopAllCoroutines();
                StartCoroutine(ResetDelay());
            }
        }

        /// <summary>
        /// The events exchanged between bells, this controller and the nightingale.
        /// </summary>
        public class OnSelectColor : EventArgs 
        {
            public Color color;

            public OnSelectColor(Color color)
            {
                this.color = color;
            }
        }

        public class OnSelectIncorrectNote : EventArgs
        {
            public OnSelectIncorrectNote()
            {
                
            }
        }

        public class OnSelectCorrectNote : EventArgs
        {
            public OnSelectCorrectNote()
            {
                
            }
        }

        [Serializable]
        public enum Color
        {
            violet, purple, blue, orange, yellow, pink, lightBlue
        }
    }
}
