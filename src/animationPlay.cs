/*
 * Plays idle and occasional random attack or hit animations, using the legacy Animation component
 * when charAnimator is unset, otherwise Animator float parameters. Update rolls an action, then
 * waits a random interval.
 */
using UnityEngine;
using System.Collections;

public class animationPlay : MonoBehaviour
{
	
	public Animator charAnimator;
	
	public int required;
	
	float timing=0;
	
	void Awake(){
		// Destroys the object unless PlayerPrefs holds a nonzero value for "fight_"+required;
		// required of 0 or less skips this check.
		if(required>0 && PlayerPrefs.GetInt("fight_"+required)==0){
            Object.Destroy(gameObject);
        }
	}
	
	void Start(){
		if(charAnimator==null){
			// Layer 2 clips play over the looped idle and run clips.
			animation["idle"].layer = 0;
			animation["idle"].wrapMode = WrapMode.Loop;
			animation["run"].layer = 1;
			animation["run"].wrapMode = WrapMode.Loop;
			animation["attack"].layer = 2;
			animation["attack"].wrapMode = WrapMode.Once;
			animation["attack2"].layer = 2;
			animation["attack2"].wrapMode = WrapMode.Once;		
			animation["gethit"].layer = 2;
			animation["gethit"].wrapMode = WrapMode.Once;
			animation["die"].layer = 2;
			animation["die"].wrapMode = WrapMode.Once;	
			animation.Play("idle");
		}else{
			charAnimator.SetFloat("move",0);
			charAnimator.SetFloat("attack",0);
			charAnimator.SetFloat("hit",0);
			charAnimator.SetFloat("dead",0);
		}
	}
	
	void Update(){
		if(timing>0){
			timing -= Time.deltaTime;
			return;
		}
		// 0–4 plays hit, 5–14 attack, 15–24 attack2; 25–99 plays nothing.
		int roll = Random.Range(0,100);
		
		if(charAnimator==null){
			if(roll<5){
				animation.CrossFade("gethit",0.2f);
			}else if(roll<15){
				animation.CrossFade("attack",0.2f);
			}else if(roll<25){
				animation.CrossFade("attack2",0.2f);
			}
		}else{
			if(roll<5){
				charAnimator.SetFloat("hit",1);
			}else if(roll<15){
				charAnimator.SetFloat("attack",1);
			}else if(roll<25){
				charAnimator.SetFloat("attack",2);
			}
			// Runs on every roll, even when nothing was set.
			StartCoroutine(resetAnimator());
		}
		
		// Random.value lies in 0–1, giving a 2–5 second wait.
		timing = Random.value * 3 + 2;
	}
	
	IEnumerator resetAnimator(){
		yield return new WaitForSeconds(0.5f);
		charAnimator.SetFloat("hit",0);
		charAnimator.SetFloat("attack",0);
		charAnimator.SetFloat("attack",0);
	}
	
	
	
}
