/*
 * Stores id under name in PlayerPrefs to mark an event as seen. In the first session, firstTime
 * consumes the event and returns false; later it returns true until the stored value equals id.
 */
using UnityEngine;

public class SingleEvent
{
	private string name;
	private string id;

	public SingleEvent(string name, string id)
	{
		this.name = name;
		this.id = id;
	}

	public bool firstTime
	{
		get
		{
			if(GameSettings.NUMBER_OF_SESSIONS > 1)
			{
				return PlayerPrefs.GetString(name) != id;
			}
			Consume();
			return false;
		}
	}

	public void Consume()
	{
		PlayerPrefs.SetString(name, id);
	}
}
