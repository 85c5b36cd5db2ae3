/*
 * Plays reaction animations for NPC-like objects, choosing the behaviour by this GameObject's own
 * name. Start puts the idle clip on layer 0 and one-shot reactions on layer 1, so that a reaction
 * can play over the idle. Trigger enter and exit respond only to a collider whose object is named
 * "Hero". The wizard casts, the stash opens and closes with a sound played through the hero's
 * characterControl, and the others salute on enter and talk on exit.
 */
using UnityEngine;

public class npcReaction : MonoBehaviour {
    private characterControl hero;

    // Use this for initialization
    private void Start() {
        // The hero is looked up once here. Only the stash uses it, to call PlaySound.
        hero = GameObject.Find("Hero").GetComponent<characterControl>();

        if (gameObject.name == "NPC_wizard") {
            this.animation["Idle"].layer = 0;
            this.animation["Idle"].wrapMode = WrapMode.Loop;
            this.animation["Staff Spell Circle"].layer = 1;
            this.animation["Staff Spell Circle"].wrapMode = WrapMode.Once;
            this.animation.Play("Idle");
        }
        else if (gameObject.name == "Stash") {
            this.animation["idle"].layer = 0;
            // Unlike the other idles, the stash's idle plays once instead of looping.
            this.animation["idle"].wrapMode = WrapMode.Once;
            this.animation["open"].layer = 1;
            this.animation["open"].wrapMode = WrapMode.Once;
            this.animation["close"].layer = 1;
            this.animation["close"].wrapMode = WrapMode.Once;
            this.animation.Play("idle");
        }
        else {
            this.animation["idle"].layer = 0;
            this.animation["idle"].wrapMode = WrapMode.Loop;
            this.animation["salute"].layer = 1;
            this.animation["salute"].wrapMode = WrapMode.Once;
            this.animation["talk"].layer = 1;
            this.animation["talk"].wrapMode = WrapMode.Once;
            this.animation.Play("idle");
        }
    }

    private void OnTriggerEnter(Collider collision) {
        if (collision.gameObject.name == "Hero") {
            if (gameObject.name == "NPC_wizard") {
                this.animation.CrossFade("Staff Spell Circle");
            }
            else if (gameObject.name == "Stash") {
                // Stop halts every clip, including the idle or a running close, before open
                // starts.
                this.animation.Stop();
                this.animation.Play("open");
                hero.PlaySound(43);
            }
            else if (gameObject.name == "ARMOR") {
                this.animation.CrossFade("salute");
            }
            else if (gameObject.name == "POTIONS") {
                this.animation.CrossFade("salute");
            }
            else if (gameObject.name == "RANDOM") {
                this.animation.CrossFade("salute");
            }
        }
    }

    private void OnTriggerExit(Collider collision) {
        if (collision.gameObject.name == "Hero") {
            if (gameObject.name == "Stash") {
                this.animation.Stop();
                this.animation.Play("close");
                hero.PlaySound(43);
            }
            else if (gameObject.name != "NPC_wizard") {
                this.animation.CrossFade("talk");
            }
        }
    }
}
