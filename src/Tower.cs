/*
 * Keeps one static list of tower block objects shared by every Tower instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tower : MonoBehaviour {
    //Static Tower
    private static List<GameObject> _tower = new List<GameObject>();
    public static List<GameObject> TowerBlocks
	{
        get
        {
            return _tower;
        }
    }

    /// <summary>
    /// Each Start swaps in a new empty list.
    /// </summary>
    void Start(){
            _tower = new List<GameObject>();
    }

}
