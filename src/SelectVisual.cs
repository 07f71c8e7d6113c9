/*
 * Drives one item selector in the menu. A touch moves the camera, picks which item container to
 * use, and then steps that container forward or back or makes this selector the open one. The
 * static CloseOthersAction broadcast carries the touched selector's instance id. Each subscribed
 * selector shows its toShow objects only when that id matches its own, and hides its toHideAlways
 * objects every time. After each step, whether the player owns the current item decides if the buy
 * panel is shown and OnLocked fires, or the panel is hidden and OnUnlocked fires.
 */
using UnityEngine;
using System;

public class SelectVisual : MenuButton {

	public BuyListener buyListener;
	public Action OnLocked,OnUnlocked;

	public ChangeCameraTransformTo changeCameraTransform;
	public ItemType type;
	public SelectType selectType;

	// controll

	public ButtonWithDelegate NextButton,PreviousButton;

	GameObject containerGameObject;

	public int id;

	public GameObject[] toShow;
	public GameObject[] toHideAlways;

	/// <summary>
	/// It starts as an empty delegate, so invoking it never fails for lack of subscribers.
	/// </summary>
	public static Action<int> CloseOthersAction = delegate(int a) {
	};
		


	void Awake()
	{
		id = GetInstanceID ();
		ShowHideObjects (false);
		// Selectors subscribe in Awake and leave in OnDestroy, so a disabled selector still
		// receives broadcasts and toggles its objects.
		CloseOthersAction += CloseOthers;
	}

	void OnDestroy()
	{
		CloseOthersAction -= CloseOthers;
	}

	void OnEnable()
	{
		ShowHideObjects (false);

		if (PreviousButton != null) {
			// Assigning with = replaces any earlier handler, so enabling the object again never
			// stacks duplicate calls.
			PreviousButton.OnTouchAction = Previous;
		}
		if (NextButton != null) {
			NextButton.OnTouchAction = Next;
		}
	}
	
	void CloseOthers(int _id)
	{
		ShowHideObjects (id==_id);
	}

	void ShowHideObjects(bool active)
	{
		foreach (GameObject g in toShow) {
			g.SetActive (active);
		}

		foreach (GameObject g in toHideAlways) {
			g.SetActive (false);
		}
	}


	/// <summary>
	/// Upgrades and spoilers come from components on the current car, and cars come from the
	/// CarsContainer singleton. Any other type reads the container from containerGameObject, which
	/// only OnTouch sets, for RIMS and RIM_MATERIAL. For those types, Next or Previous must come
	/// after a touch.
	/// </summary>
	IItemsContainer container
	{
		get {

			if (type == ItemType.CAR_UPGRADE) {
				return CurrentCar.gameObject.GetComponent<CarUpgrades> ();
			}

			if (type == ItemType.SPOILERS) {
				return CurrentCar.gameObject.GetComponent<ChangeCarpaint> ();
			}
			
			if (type == ItemType.CAR) {
				return SingletonBehaviour<CarsContainer>.Instance;
			}

			return (IItemsContainer) containerGameObject.GetComponent (typeof(IItemsContainer));
		}
	}


	public void Next()
	{
		// Rim size skips the container and the buy panel and steps the size on RimsContainer
		// directly.
		if (type == ItemType.RIM_SIZE) 
		{
			SingletonBehaviour<RimsContainer>.Instance.NextSize();
		} else
		{
			container.Next ();

			SetUpBuyListener ();
		}
	}

	public void Previous()
	{
		if (type == ItemType.RIM_SIZE) 
		{
			SingletonBehaviour<RimsContainer>.Instance.PreviousSize();
		} else 
		{
			container.Previous ();
			
			SetUpBuyListener ();
		}
	}


	void SetUpBuyListener()
	{
		// Nothing happens unless a buy listener is assigned. An unowned item is handed to the
		// listener before the panel is shown and refreshed, so the panel displays that item.
		if (buyListener) {
			PlayerItem item = container.GetPlayerItem ();

			if (item.possesion) {
				buyListener.gameObject.SetActive (false);
				if (OnUnlocked != null)
					OnUnlocked ();
			} else {
				buyListener.item = item;
				buyListener.gameObject.SetActive (true);
				buyListener.Refresh ();

				if (OnLocked != null)
					OnLocked ();
			}
		}
	}
	
	public override void OnTouch ()
	{
		changeCameraTransform.Change ();

		if (type == ItemType.RIMS) {
			containerGameObject = SingletonBehaviour<RimsContainer>.Instance.gameObject;
		}

		if (type == ItemType.RIM_MATERIAL) {
			containerGameObject = SingletonBehaviour<RimsColorContainer>.Instance.gameObject;
		}
		
		// SET_CURRENT_SELECTOR reloads the cars and then broadcasts this id, so this selector
		// opens its objects and every other selector closes its own.
		if (selectType == SelectType.NEXT) {
			Next();
		}
		
		if (selectType == SelectType.PREVIOUS) {
			Previous();
		}

		if (selectType == SelectType.SET_CURRENT_SELECTOR) {
			SingletonBehaviour<CarsContainer>.Instance.Load();
			CloseOthersAction(id);
		}
	}

}
