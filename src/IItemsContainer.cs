/// <summary>
/// Steps forward or back through items and fetches the current one.
/// </summary>
public interface IItemsContainer {

	void Next();
	void Previous();
	PlayerItem GetPlayerItem();
}
