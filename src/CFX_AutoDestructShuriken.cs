using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {
	public bool OnlyDeactivate; // Pokud je true, za da se panakonfiguarce s setactiva na false
	
	void OnEnable() {
		StartCoroutine("CheckIfAlive"); // Spusti se co spusti se vypich
	}
	
	IEnumerator CheckIfAlive () {
		while(true) {
			yield return new WaitForSeconds(0.5f); //, kazdych 0.5 sekund se zkontroluje zda je zivi
			
			if(!particleSystem.IsAlive (true)) { //kdyz je vypicht mrtvej...
				if(OnlyDeactivate) { //kdyz je nastavena cinnost.....nastaveni na neaktivni
					#if UNITY_3_5
						gameObject.SetActiveRecursively(false);
					#else
						gameObject.SetActive(false);
					#endif
				}
				else{
					GameObject.Destroy(gameObject); //jinak se znivi
				}
				break;
			}
		}
	}
}
