/*
 * Animates a title-screen duel between a character and a monster. Start sets each clip's layer and
 * wrap mode, and Update keeps both idles blending in. animateme reschedules itself and plays
 * either a random sword strike with a hit reaction, or a monster attack with a sidestep.
 */
using UnityEngine;

public class titleAttack : MonoBehaviour {
	public Animation character;
	public Animation monster;
	
	// Use this for initialization
	void Start () {
				// Idles sit on layer 0 and loop, so one-shot clips on higher layers override them
				// while playing.
				character ["idleSword"].layer = 0;
				character ["idleSword"].wrapMode = WrapMode.Loop;
		
				character ["swordStrike4"].layer = 2;
				character ["swordStrike4"].wrapMode = WrapMode.Once;
				character ["swordStrike1"].layer = 2;
				character ["swordStrike1"].wrapMode = WrapMode.Once;
				character ["swordStrike2"].layer = 2;
				character ["swordStrike2"].wrapMode = WrapMode.Once; 
				character ["swordStrike3"].layer = 2;
				character ["swordStrike3"].wrapMode = WrapMode.Once; 
				character ["strafeLeftSword"].layer = 2;
				character ["strafeLeftSword"].wrapMode = WrapMode.Once; 
				
				
	
				monster ["idle"].layer = 0;
				monster ["idle"].wrapMode = WrapMode.Loop;
				
				monster ["attack"].layer = 2;
				monster ["attack"].wrapMode = WrapMode.Once; 
				monster ["attack_b"].layer = 2;
				monster ["attack_b"].wrapMode = WrapMode.Once; 
				// The hit reaction is on layer 1, below the attacks on layer 2.
				monster ["gethit"].layer = 1;
				monster ["gethit"].wrapMode = WrapMode.Once; 
		
				character.Play ("idleSword");
				monster.Play ("idle");
					
				Invoke("animateme",0.5f);
	}
	
	
	void Update() {
				character.Blend ("idleSword", 1, 0.1f);
				monster.Blend ("idle", 1, 0.1f);
	}
	
	void animateme() {		
			// Integer Range excludes its maximum, so this yields 0 or 1.
			int attacking=Random.Range(0,2);
			if (attacking==1) {
				
					// strike is 1, 2 or 3, and the blend target weight is strike+1. For example,
					// swordStrike2 gets weight 3.
					int strike=Random.Range(1,4);
					character.Blend ("swordStrike"+strike, (strike+1), 0.1f);
					monster.Blend ("gethit", 2, 0.5f);
				
			} else {
				
					int monsterAttacking=Random.Range(0,2);
					if (monsterAttacking==0) {
						monster.Blend("attack", 2, 0.1f);
					} else {
						monster.Blend("attack_b", 2, 0.1f);
					}
					
				character.Blend("strafeLeftSword",2,0.5f);
			}
		// The next call comes 0.5 to 1.5 seconds later, since Random.value lies between 0 and 1.
		Invoke("animateme", Random.value+0.5f);
	}
}
