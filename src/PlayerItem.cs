/*
 * Serializable data of a buyable item: its price, ownership and sale state. Car adds the car's
 * GameObject.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerItem {

	public int price;
	public bool possesion;
	public bool is_on_sale;
	public bool is_promoted_to_be_on_sale;
	public DateTime end_promotion_time;
}

[Serializable]
public class Car : PlayerItem {

	public GameObject carControl;
}
