/*
 * Marks a checkpoint that the current car collects by coming within range. Collection happens
 * once: it tints the sign and flag, plays a sound and reports itself to the manager for the
 * current level type. After that, Update hides the flag and counts down about one second before
 * destroying the object. CompareTo sorts instances by id.
 */
using UnityEngine;
using System;

public class Spoot : MonoBehaviour, IComparable<Spoot>
{
	public GameObject choragiew;
	public SpootType type;
	public int id;
	public GameObject sign;
	private bool achieved;
	public bool positive = true;
	public float size = 4.5f;
	private float time = 1f;

	private void Start()
	{
		if(!positive)
		{
			sign.renderer.material.SetColor("_TintColor", new Color(0f, 0.29411766f, 1f, 1f));
			choragiew.renderer.material.SetColor("_TintColor", new Color(0f, 0.29411766f, 1f, 1f));
		}
	}

	private void Update()
	{
		// The trigger radius scales with size: the default 4.5 gives 5.8 units, and a size of 9
		// gives 11.6.
		if(!achieved && Vector3.Distance(CurrentCar.transform.position, transform.position) < size * 5.8f / 4.5f)
		{
			achieved = true;
			SoundManager.Play.Checkpoint();
			sign.renderer.material.SetColor("_TintColor", new Color(0.1f, 1f, 0.33f, 1f));
			if(choragiew) choragiew.renderer.material.SetColor("_TintColor", new Color(0.1f, 1f, 0.33f, 1f));
			if(LevelsManager.CurrentLevel.type == LevelType.DriftBurner) SingletonBehaviour<DriftBurnerManager>.Instance.Collect(this);
			if(LevelsManager.CurrentLevel.type == LevelType.Tutorial) SingletonBehaviour<TutorialManager>.Instance.Collect(this);
		}
		if(achieved)
		{
			sign.GetComponent<MeshSpoot>().achieved = true;
			if(choragiew) choragiew.gameObject.SetActive(false);
			// The countdown starts from the one-second time field and runs only after collection,
			// so destruction follows about one second later.
			time -= Time.deltaTime;
			if(time < 0f) Destroy(gameObject);
		}
	}

	public int CompareTo(Spoot other)
	{
		return id.CompareTo(other.id);
	}
}
