/*
 * Holds the item name tables and the show and hide logic that the cat controllers share. Each
 * method takes a container Transform, picks a child by name from a table using an index read from
 * UserPrefs.catData, and switches MeshRenderer.enabled on it; nothing is created or destroyed. The
 * current* fields remember the last object each lookup found, and hideOutfitNormal relies on them,
 * so it only undoes what this instance last touched. An index of -1 in catData means nothing is
 * selected, which is what resetOutfit writes.
 */
using UnityEngine;

public class OutfitManager : MonoBehaviour {

    /// <summary>
    /// Every hat lookup overwrites this, whether it is showing or hiding.
    /// </summary>
    private Transform currentHat;
    private Transform currentGlasses;

    private Transform currentRLShoe;
    private Transform currentRRShoe;
    private Transform currentFLShoe;
    private Transform currentFRShoe;

    /// <summary>
    /// An item's position in each table is the index stored in catData; hats and glasses both have
    /// five entries, which hideOutfit relies on when it walks both tables with one counter.
    /// </summary>
    private readonly string[] hatArray = { "Hat1", "Hat2", "Hat3", "Hat4", "Hat5"};
    private readonly string[] glassesArray = { "Glasses1", "Glasses2", "Glasses3", "Glasses4", "Glasses5"};

    /// <summary>
    /// The four shoe tables are parallel, so one index picks the same style on every foot, e.g. 2
    /// gives LeatherRL, LeatherRR, LeatherFL and LeatherFR.
    /// </summary>
    private readonly string[] shoesRLArray = { "CanvasRL", "CloneRL", "LeatherRL", "MozaRL", "SantaRL"};
    private readonly string[] shoesRRArray = { "CanvasRR", "CloneRR", "LeatherRR", "MozaRR", "SantaRR" };
    private readonly string[] shoesFLArray = { "CanvasFL", "CloneFL", "LeatherFL", "MozaFL", "SantaFL" };
    private readonly string[] shoesFRArray = { "CanvasFR", "CloneFR", "LeatherFR", "MozaFR", "SantaFR" };

    public void setHat(Transform hatContainer, int indexOfPlayer)
    {
        // Only 0 up to totalHats - 1 is accepted, so -1 (no hat) does nothing; the name table
        // needs at least totalHats entries or the lookup goes out of range.
        if(UserPrefs.catData[indexOfPlayer].currHat > -1 && UserPrefs.catData[indexOfPlayer].currHat < Variables.totalHats)
        {
            currentHat = hatContainer.FindChild(hatArray[UserPrefs.catData[indexOfPlayer].currHat]);
            currentHat.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    public void resetHat(Transform hatContainer, int preHat)
    {
        // The guard tests the player's current hat, not preHat, and lets -1 through, so the caller
        // must pass a preHat that is a valid table index.
        if (UserPrefs.catData[UserPrefs.playerID].currHat > -2 && UserPrefs.catData[UserPrefs.playerID].currHat < Variables.totalHats)
        {
            currentHat = hatContainer.FindChild(hatArray[preHat]);
            currentHat.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    public void setGlasses(Transform glassesContainer, int indexOfPlayer)
    {
        if(UserPrefs.catData[indexOfPlayer].currGlasses > -1 && UserPrefs.catData[indexOfPlayer].currGlasses < Variables.totalGlasses)
        {
            currentGlasses = glassesContainer.FindChild(glassesArray[UserPrefs.catData[indexOfPlayer].currGlasses]);
            // Glasses at index 0 carry their MeshRenderer on the named object itself; every other
            // style keeps its renderers on child objects, so all of those children are enabled.
            if (UserPrefs.catData[indexOfPlayer].currGlasses != 0)
            {
                for (int i = 0; i < currentGlasses.childCount; i++)
                {
                    currentGlasses.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
                }
            }
            else
            {
                currentGlasses.GetComponent<MeshRenderer>().enabled = true;
            }
        }
    }

    public void resetGlasses(Transform glassesContainer, int preGlasses)
    {
        if (UserPrefs.catData[UserPrefs.playerID].currGlasses > -2 && UserPrefs.catData[UserPrefs.playerID].currGlasses < Variables.totalGlasses)
        {
            currentGlasses = glassesContainer.FindChild(glassesArray[preGlasses]);
            if (preGlasses != 0)
            {
                for (int i = 0; i < currentGlasses.childCount; i++)
                {
                    currentGlasses.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
                }
            }
            else
            {
                currentGlasses.GetComponent<MeshRenderer>().enabled = false;
            }
        }
    }

    public void setHair(Transform hairContainer, int index)
    {
        // The gate uses the current shoes value, not a hair value, and lets -1 pass; index goes
        // straight to the HairTextureHandler on the container.
        if(UserPrefs.catData[UserPrefs.playerID].currShoes > -2 && UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes)
        {
            hairContainer.GetComponent<HairTextureHandler>().setHairTexture(index);
        }
    }

    public void setShoes(Transform rearLeftShoeContainer,Transform rearRightShoeContainer,
                        Transform frontLeftShoeContainer,Transform frontRightShoeContainer)
    {
        // Only the current player's shoe choice picks the style, whatever containers are passed
        // in.
        if (UserPrefs.catData[UserPrefs.playerID].currShoes > -1 && UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes)
        {
            currentRLShoe = rearLeftShoeContainer.FindChild(shoesRLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentRRShoe = rearRightShoeContainer.FindChild(shoesRRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentFLShoe = frontLeftShoeContainer.FindChild(shoesFLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentFRShoe = frontRightShoeContainer.FindChild(shoesFRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentRLShoe.GetComponent<MeshRenderer>().enabled = true;
            currentRRShoe.GetComponent<MeshRenderer>().enabled = true;
            currentFLShoe.GetComponent<MeshRenderer>().enabled = true;
            currentFRShoe.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    public void resetShoes(Transform rearLeftShoeContainer, Transform rearRightShoeContainer,
                        Transform frontLeftShoeContainer, Transform frontRightShoeContainer)
    {
        // This hides the style currently stored in catData, so it must run before that value
        // changes or the old shoes stay visible.
        if (UserPrefs.catData[UserPrefs.playerID].currShoes > -1 && UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes)
        {
            currentRLShoe = rearLeftShoeContainer.FindChild(shoesRLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentRRShoe = rearRightShoeContainer.FindChild(shoesRRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentFLShoe = frontLeftShoeContainer.FindChild(shoesFLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentFRShoe = frontRightShoeContainer.FindChild(shoesFRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentRLShoe.GetComponent<MeshRenderer>().enabled = false;
            currentRRShoe.GetComponent<MeshRenderer>().enabled = false;
            currentFLShoe.GetComponent<MeshRenderer>().enabled = false;
            currentFRShoe.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    public void resetOutfit()
    {
        // Only the saved choices are cleared; renderers stay as they are until a hide method runs.
        UserPrefs.catData[UserPrefs.playerID].currHat = -1;
        UserPrefs.catData[UserPrefs.playerID].currGlasses = -1;
        UserPrefs.catData[UserPrefs.playerID].currShoes = -1;
    }

    public void hideOutfit(int index, Transform hatContainer, Transform glassesContainer, Transform hairContainer)
    {
        // Missing children are tolerated: FindChild returns null and that slot is skipped, so a
        // container may hold fewer than five items.
        for (int i=0;i<hatArray.Length;i++)
        {
            currentHat = hatContainer.FindChild(hatArray[i]);
            currentGlasses = glassesContainer.FindChild(glassesArray[i]);
            if (currentHat != null)
            {
                currentHat.GetComponent<MeshRenderer>().enabled = false;
            }
            if (currentGlasses != null)
            {
                if (i != 0)
                {
                    for (int j = 0; j < currentGlasses.childCount; j++)
                    {
                        currentGlasses.GetChild(j).GetComponent<MeshRenderer>().enabled = false;
                    }
                }
                else
                {
                    currentGlasses.GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
        
        // Shoes are cleared for the given catData entry, and that same index is passed on to
        // re-apply the hair texture.
        UserPrefs.catData[index].currShoes = -1;
        hairContainer.GetComponent<HairTextureHandler>().setHairTexture(index);
    }

    public void hideOutfitNormal()
    {
        // Hides just the last pieces this instance looked up; for glasses other than index 0 the
        // renderers sit on children.
        if (currentHat != null)
        {
            currentHat.GetComponent<MeshRenderer>().enabled = false;
        }
        if (currentGlasses != null)
        {
            if (currentGlasses.name != glassesArray[0])
            {
                for (int j = 0; j < currentGlasses.childCount; j++)
                {
                    currentGlasses.GetChild(j).GetComponent<MeshRenderer>().enabled = false;
                }
            }
            else
            {
                currentGlasses.GetComponent<MeshRenderer>().enabled = false;
            }
        }
    }

    public void meow() { }
}
