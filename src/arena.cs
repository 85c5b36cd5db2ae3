/*
 * Runs an arena encounter as a chain of coroutines: an intro message, a countdown before each
 * wave, the spawning, polling until no monster is left, then either the next wave or the reward.
 * Each coroutine ends by starting the next one, so only one step runs at a time, and wave and
 * timer carry the state between them. Normal waves go to every spawner in spawners, and the last
 * wave (wave == phases) goes to bossSpawner alone. The arena object and the chest stay far
 * offscreen until the last wave is cleared.
 */
using System.Collections; 
using UnityEngine;

public class arena : MonoBehaviour
{
    private calculatrice myCalc;
	//utilize other scripts
  	public arenaSpawner[] spawners;
  	public potiongenerator[] potions;
  	public arenaBossSpawner bossSpawner;

	public string levelName = string.Empty;		
	public int difficulty = 1;
	public int phases = 10;

    public UILabel myMessage;

    private Vector3 thisPosition;
    public GameObject chest;
    private Vector3 chestPosition;
    public int timer = 5;
	public int wave = 1;

    void Awake() {
        myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
        myCalc.CurrentLevel = 0; //not be able to use respawn scroll
        myCalc.arena = true;
        StartCoroutine(demarrage());

        // The real positions are stored before the arena and chest move to (-1000,-1000,-1000);
        // won() puts them back.
        thisPosition = transform.localPosition;
        transform.localPosition = new Vector3(-1000f, -1000f, -1000f);

        chestPosition = chest.transform.localPosition;
        chest.transform.localPosition = new Vector3(-1000f, -1000f, -1000f);
        chest.GetComponent<chestLoot>().myCalc = myCalc;
    }

    IEnumerator demarrage()
    {
		myMessage.text = "You entered\n" + levelName + "\n[EFEFEF]difficulty : [4169E1]" + difficulty;
        yield return new WaitForSeconds(5f);
		StartCoroutine(compteArebourd());
    }

    /// <summary>
    /// Restarts itself once a second, so with timer 5 it shows 5, 4, 3, 2, 1, then GO at 0, and it
    /// resets timer for the next wave.
    /// </summary>
    IEnumerator compteArebourd()
    {
		if (timer > 0)
		{
			if(wave != phases)
			{
				myMessage.text = "Wave " + wave + " / " + phases + "\n\n[4169E1]" + timer;
			}else{
				myMessage.text = "[FFD700]Final wave !\n\n[4169E1]" + timer;
			}
			timer--;
			yield return new WaitForSeconds(1f);
			StartCoroutine(compteArebourd());
		}

		else
		{
			myMessage.text = "GO !!!";
			timer = 5;
			yield return new WaitForSeconds(1f);
            StartCoroutine(RunWave());
        }
    }

    IEnumerator RunWave()
    {
        yield return new WaitForSeconds(1f);
        myMessage.text = string.Empty;

		if(wave == phases)
		{
			// The boss level is the player level plus the wave number, capped at ten above the
			// player, so with phases 10 the boss is exactly PlayerLevel + 10.
			int monstreLevel = myCalc.PlayerLevel + wave ;
			int nombre = 1 ;
			if(monstreLevel > myCalc.PlayerLevel + 10 )
			{
				monstreLevel = myCalc.PlayerLevel + 10;
			}
		
            bossSpawner.monsterLevel = monstreLevel;
            bossSpawner.toSpawn = nombre;
            bossSpawner.spawnMonsters(monstreLevel);

			yield return new WaitForSeconds(5f);
			StartCoroutine(checkEndWave());
		}
		else{
			// Wave 3 sends monsters three levels above the player, four per spawner; from wave 7
			// the level stays at +7, and from wave 9 the count stays at 10.
			int monsterLevel = myCalc.PlayerLevel + wave;
			int number = wave + 1;
		
			if(number > 10)
			{
				number = 10;
			}
		
			if(monsterLevel > myCalc.PlayerLevel + 7 )
			{
				monsterLevel = myCalc.PlayerLevel + 7;
			}		

			int i;
			for (i = 0; i < spawners.Length ; i++)
			{
				spawners[i].monsterLevel = monsterLevel;
				spawners[i].toSpawn = number;
				spawners[i].spawnMonsters(monsterLevel, wave);
			}

			yield return new WaitForSeconds(5f);
	    	StartCoroutine(checkEndWave());
		}
    }

    IEnumerator checkEndWave()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject monster;
		// The wave counts as cleared only when no object named "monster" exists, and the boss
		// spawner gives each of its monsters that name.
		monster = GameObject.Find("monster");

		if(!monster)
		{
			if(wave < phases)
			{
				myMessage.text = "Wave over !";
			
				foreach(potiongenerator potion in potions) potion.Loot();

			myCalc.voidSavePlayer();
			
            yield return new WaitForSeconds(3f);
            wave++;
            timer = 5;
            StartCoroutine(compteArebourd());
        }
        else
        	{
                StartCoroutine(won());
            }
        }
        else{
            // While monsters remain, it checks again after another half second.
            StartCoroutine(checkEndWave());
        }
    }

    IEnumerator won()
    {

		myMessage.text = "[4169E1]Congratulations !\n\n[EFEFEF]Get the [FFD700]Chest[EFEFEF] and run\nout here to the [FFD700]Obelisk[EFEFEF] !\n";
        chest.transform.localPosition = chestPosition;
        transform.localPosition = thisPosition;
        yield return new WaitForSeconds(5f);
        myMessage.text = "";
    }

}
