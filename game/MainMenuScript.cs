/*
 * Drives a scrolling menu of three items: Menu1, Menu2 and Settings. Start looks up the scene
 * objects by name once. Update stretches the background sprite with the Settings item's height and
 * shrinks each item by its vertical position. MenuChange records which item was picked and swaps
 * the sprite names on all three.
 */
using UnityEngine;
public class MainMenuScript : MonoBehaviour {

    public enum Menu
    {
        Menu1,
        Menu2,
        Settings
    }

    public Menu CurrentMenu;

    private UISprite ScroolBg;
    private Transform SettingsGO;
    private Transform Menu1GO;
    private Transform Menu2GO;

    Vector3 settingsTop;

    void Start()
    {
        // All four objects must exist and be active when Start runs, or GameObject.Find returns
        // null and the lookup throws.
        ScroolBg = GameObject.Find("ScroolBg").GetComponent<UISprite>();
        SettingsGO = GameObject.Find("Settings").transform;
        Menu1GO = GameObject.Find("Menu1").transform;
        Menu2GO = GameObject.Find("Menu2").transform;

        // Reference point 15 units above where Settings starts, used by Update to measure
        // scrolling.
        settingsTop = SettingsGO.transform.position + (Vector3.up * 15.0f);
    }

    void Update()
    {
        // At start, Settings sits 15 below settingsTop, so height = 5000 + (-15 × 150) = 2750;
        // each unit Settings rises adds 150.
        ScroolBg.height = 5000 + ((int)((SettingsGO.position.y - settingsTop.y) * 150));

        // Scale is 1 - |-0.0389 - y/2|. At y = -0.0778 the item is full size, and at y = 0 it is
        // about 0.961.
        float shrink = Mathf.Abs(-0.03888889f - (Menu1GO.position.y / 2.0f));
        Menu1GO.localScale = Vector3.one - Vector3.one * shrink;
        shrink = Mathf.Abs(-0.03888889f - (Menu2GO.position.y / 2.0f));
        Menu2GO.localScale = Vector3.one - Vector3.one * shrink;
        shrink = Mathf.Abs(-0.03888889f - (SettingsGO.position.y / 2.0f));
        SettingsGO.localScale = Vector3.one - Vector3.one * shrink;
    }
    void OnCenter()
    {
        Debug.Log("koko");
    }
    /// <summary>
    /// Only the names Menu1, Menu2 and Settings change anything; any other name leaves the state
    /// and sprites as they are.
    /// </summary>
    public void MenuChange(GameObject menuItem)
    {
        if (menuItem.name == "Menu1")
        {
            CurrentMenu = Menu.Menu1;
            menuItem.GetComponent<UISprite>().spriteName = "Cup1_Selected";
            GameObject.Find("Menu2").GetComponent<UISprite>().spriteName = "shielddeactive";
            GameObject.Find("Settings").GetComponent<UISprite>().spriteName = "Settings_normal";
        }
        if (menuItem.name == "Menu2")
        {

            CurrentMenu = Menu.Menu2;
            menuItem.GetComponent<UISprite>().spriteName = "ShieldSelected";
            GameObject.Find("Menu1").GetComponent<UISprite>().spriteName = "Cup1_normal";
            GameObject.Find("Settings").GetComponent<UISprite>().spriteName = "Settings_normal";
        }
        if (menuItem.name == "Settings")
        {

            CurrentMenu = Menu.Settings;
            menuItem.GetComponent<UISprite>().spriteName = "Settings_selected";
            GameObject.Find("Menu1").GetComponent<UISprite>().spriteName = "Cup1_normal";
            GameObject.Find("Menu2").GetComponent<UISprite>().spriteName = "shielddeactive";
        }


    }

}
