/*
 * Singleton that lists each checkpoint passed to Collect, in order, keeping duplicates.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialManager : SingletonBehaviour<TutorialManager>
{
	public List<Spoot> collected = new List<Spoot>();

	public void Collect(Spoot spoot)
	{
		collected.Add(spoot);
	}
}
