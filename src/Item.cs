/*
 * Holds an item's integer name, mass, material and shape as read-write properties that put no
 * checks on assigned values.
 */
using UnityEngine;
public class Item
{
	private int _name;
	private float _mass;
	private MaterialTypes _material;
	private Shapes _shape;


	public int Name{
		get{return _name;}
		set{_name = value;}
	}
	public float Mass{
		get{return _mass;}
		set{_mass = value;}
	}
	public MaterialTypes MadeOf{
		get{return _material;}
		set{_material = value;}
	}
	public Shapes Shape{
		get{return _shape;}
		set{_shape = value;}
	}
}
