/// <summary>
/// An ItemsContainer subclass with no members; everything it does is inherited.
/// </summary>
public class ChangeCarpaint : ItemsContainer {

}
