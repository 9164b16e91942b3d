// Stands in for the War FX effects pack's demo-scene controller.
using UnityEngine;

public class WFX_Demo : MonoBehaviour
{
	/// <summary>The example effects; spawnParticle makes one of the current one.</summary>
	public GameObject[] ParticleExamples;
	public int exampleIndex;

	public GameObject spawnParticle()
	{
		return (GameObject)Instantiate(ParticleExamples[exampleIndex]);
	}
}
