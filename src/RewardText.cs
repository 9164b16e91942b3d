using UnityEngine;

/// <summary>
/// The "+N" popup of a shot crate: Crate fills textMesh and spriteRenderer; it rises by Speed a
/// second and is removed after LifeTime seconds.
/// </summary>
public class RewardText : MonoBehaviour
{
	public TextMesh textMesh;
	public SpriteRenderer spriteRenderer;
	public float Speed = 1f;
	public float LifeTime = 1.5f;

	void Start()
	{
		DestroyObject(gameObject, LifeTime);
	}

	void Update()
	{
		transform.localPosition = transform.localPosition + new Vector3(0, Speed * Time.deltaTime, 0);
	}
}
