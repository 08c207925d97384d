/// <summary>
/// Builds one item with fixed values: name 0, wood, cube, mass 5.
/// </summary>
public class ItemGenerator{

	public static Item CreateItem(){
	
		Item item = new Item{Name=0, MadeOf=MaterialTypes.Wood, Shape=Shapes.Cube, Mass=5};
		return item;
	}
}
