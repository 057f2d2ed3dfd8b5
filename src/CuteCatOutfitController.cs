/*
 * Dresses a cat model from the current player's saved data, using hat, glasses and hair containers
 * assigned on the component rather than looked up in the hierarchy. Start calls showOutfitOnStart.
 * On an object named "MainMenuMermaid" that method shows each item only when its unlock flag is
 * set; on any other object it shows every item. The range checks and renderer switching happen in
 * the inherited OutfitManager methods.
 */
using UnityEngine;

public class CuteCatOutfitController : OutfitManager
{
    public Transform hatContainer;
    public Transform glassesContainer;
    public Transform hairContainer;

    private Transform rearLeftShoeContainer;
    private Transform rearRightShoeContainer;
    private Transform frontLeftShoeContainer;
    private Transform frontRightShoeContainer;

    private void Start()
    {
        showOutfitOnStart();
    }

    public void showOutfitOnStart()
    {
        // Both the catData entry and the unlock array are indexed with playerID, and the hair step
        // below is gated on the unlockedShoes flag.
        if (this.name == "MainMenuMermaid")
        {
            if (UserPrefs.catData[UserPrefs.playerID].unlockedHats[UserPrefs.playerID])
            {
                showHat(UserPrefs.playerID);
            }
        }
        else
        {
            showHat(UserPrefs.playerID);
        }
        if (this.name == "MainMenuMermaid")
        {
            if (UserPrefs.catData[UserPrefs.playerID].unlockedGlasses[UserPrefs.playerID])
            {
                showGlasses(UserPrefs.playerID);
            }
        }
        else
        {
            showGlasses(UserPrefs.playerID);
        }
        if (this.name == "MainMenuMermaid")
        {
            if (UserPrefs.catData[UserPrefs.playerID].unlockedShoes[UserPrefs.playerID])
            {
                showHair(UserPrefs.playerID);
            }
        }
        else
        {
            showHair(UserPrefs.playerID);
        }
    }
    public void hideOutfit(int index)
    {
        hideOutfit(index,hatContainer,glassesContainer,hairContainer);
    }

    public void showHat(int index)
    {
        setHat(hatContainer,index);
    }
    public void hideHat(int preHat)
    {
        // -1 means there is no previous hat; resetHat indexes hatArray with preHat directly, so
        // letting -1 through would go out of range.
        if (preHat == -1) return;
        resetHat(hatContainer,preHat);
    }
    public void showHair(int index)
    {
        setHair(hairContainer, index);
    }
    public void showGlasses(int index)
    {
        setGlasses(glassesContainer,index);
    }
    public void hideGlasses(int preGlasses)
    {
        if (preGlasses == -1) return;
        resetGlasses(glassesContainer,preGlasses);
    }


    public void showShoes()
    { }

    public void hideShoes()
    { }
}
