/*
 * Singleton that lists every checkpoint passed to Collect, in order, keeping duplicates.
 */
using UnityEngine;
using System.Collections.Generic;

public class DriftBurnerManager : SingletonBehaviour<DriftBurnerManager>
{
	public List<Spoot> collected = new List<Spoot>();

	public void Collect(Spoot spoot)
	{
		collected.Add(spoot);
	}
}
