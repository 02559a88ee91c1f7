/*
 * Tags a pickup object with which ItemType it is.
 */
using UnityEngine;

public class Items : MonoBehaviour {
	public ItemType type;
}
