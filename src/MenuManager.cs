using UnityEngine;

/// <summary>
/// Opens the menus in the order of menuPaths, set in the scene.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
	public string[] menuPaths;
	public int currentMenu;
	// The open menu; the scene sets it to its opening menu.
	public GameObject openMenu;

	public void SwitchNextMenu()
	{
		if (openMenu != null)
			Destroy(openMenu);
		currentMenu++;
		openMenu = (GameObject)Instantiate(Resources.Load(menuPaths[currentMenu]));
	}
}
