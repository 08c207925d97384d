/*
 * Holds player state in static fields that every script reaches without an instance: the inventory
 * list, the item in use, the instantiated piece in hand, its inventory index and two piece flags.
 */
using UnityEngine;
using System.Collections.Generic;
public class PlayerCharacter : MonoBehaviour {

	private static int _indexOfPiece;
	private static GameObject _inHand;
	private static Item _inUse;

	/// <summary>
	/// The list is created once and has no setter, so callers add and remove items directly.
	/// </summary>
	private static List<Item> _inventory = new List<Item>();
	private static bool _needOnePiece = true;
	private static bool _haveOnePiece = false;

	public static List<Item> Inventory {
		get {return _inventory;}
	}

	public static bool NeedOnePiece {
		get {return _needOnePiece;}
		set {_needOnePiece = value;}
	}

	public static bool HaveOnePiece {
		get {return _haveOnePiece;}
		set {_haveOnePiece = value;}
	}

	public static GameObject InHand{
		get {return _inHand;}
		set {_inHand = value;}
	}

	public static int IndexOfPiece{
		get {return _indexOfPiece;}
		set {_indexOfPiece = value;}
	}
	public static Item InUse{
		get {return _inUse;}
		set {_inUse = value;}
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
