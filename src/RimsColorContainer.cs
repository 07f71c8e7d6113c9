/// <summary>
/// Memberless ItemsContainer that the tests step through with the rim material selector.
/// </summary>
public class RimsColorContainer : ItemsContainer {

}
